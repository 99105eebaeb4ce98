/*
 * Runs the special-bubble ("gimmick") rules on a hexagonal bubble grid stored as rows in
 * bubbleList, where even rows hold mapSizeX cells and odd rows hold mapSizeX - 1. Each neighbour
 * walk picks a set of six offsets by row parity, so the same column index points at different
 * neighbours on odd and even rows. Gimmicks that get removed set gimmickDeleteCheckFlg on their
 * cell and spawn a clone of eraseOriginal into eraseBubbleList. Other gimmicks recolour
 * neighbours, lose hit points, or rotate the six cells around them. Flags written here
 * (hitPointCheck, hitBreakDropFlg, dropCheckFlg, gimmickDeleteCheckFlg) are shared state that
 * later checks in the same pass read, so the order of calls matters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class BubbleManager : MonoBehaviour
{
    /// <summary>
    /// Every erase effect spawned by these gimmick checks is appended here: one per removed gimmick
    /// cell, or one per bubble a Needle removes.
    /// </summary>
    List<EraseBubble> eraseBubbleList = new List<EraseBubble>();

    /// <summary>
    /// Flood-fills from (x, y) over connected, non-empty cells. Each newly reached neighbour gets
    /// dropFlg cleared by NewDropRangeCheck and is then recursed into. Cells that are never reached
    /// keep whatever dropFlg they already had.
    /// </summary>
    void NewDropBubbleCheck(int x, int y) {

        // The visited mark is set before any recursion, so NewDropRangeCheck turns down this cell
        // when a neighbour later looks back at it. Without it the fill would bounce between two
        // adjacent cells forever.
        bubbleList[y][x].dropCheckFlg = true;

        // Odd rows are one cell shorter and shifted, so their row-y neighbours are limited to
        // mapSizeX - 1 while the even rows above and below allow mapSizeX. For example, with
        // mapSizeX = 8 the cell (7, y+1) is valid but (7, y) is not.
        if (y % 2 == 1)
        {
            if (NewDropRangeCheck (x, y - 1, mapSizeX)) {
                NewDropBubbleCheck (x, y - 1);
            }
            if (NewDropRangeCheck (x + 1, y - 1, mapSizeX))
            {
                NewDropBubbleCheck(x + 1, y - 1);
            }

            if (NewDropRangeCheck (x + 1, y, mapSizeX - 1))
            {
                NewDropBubbleCheck(x + 1, y);
            }

            if (NewDropRangeCheck (x + 1, y + 1, mapSizeX))
            {
                NewDropBubbleCheck(x + 1, y + 1);
            }

            if (NewDropRangeCheck (x, y + 1, mapSizeX))
            {
                NewDropBubbleCheck(x, y + 1);
            }

            if (NewDropRangeCheck (x - 1, y, mapSizeX - 1))
            {
                NewDropBubbleCheck(x - 1, y);
            }

        }
        else
        {
            // On even rows the diagonal neighbours sit at x-1 and x in the shorter odd rows, so
            // those checks use mapSizeX - 1, and the same-row checks use mapSizeX.
            if (NewDropRangeCheck (x - 1, y - 1, mapSizeX - 1))
            {
                NewDropBubbleCheck (x - 1, y - 1);
            }

            if (NewDropRangeCheck (x, y - 1, mapSizeX - 1))
            {
                NewDropBubbleCheck(x, y - 1);
            }

            if (NewDropRangeCheck (x + 1, y, mapSizeX))
            {
                NewDropBubbleCheck(x + 1, y);
            }

            if (NewDropRangeCheck (x, y + 1, mapSizeX - 1))
            {
                NewDropBubbleCheck (x, y + 1);
            }

            if (NewDropRangeCheck (x - 1, y + 1, mapSizeX - 1))
            {
                NewDropBubbleCheck (x - 1, y + 1);
            }

            if (NewDropRangeCheck (x - 1, y, mapSizeX))
            {
                NewDropBubbleCheck (x - 1, y);
            }
        }
    }

    /// <summary>
    /// Returns true only for an in-bounds, non-empty cell not yet visited, and clears that cell's
    /// dropFlg as a side effect. xMaxS is the width of row y, which the caller supplies by parity.
    /// </summary>
    bool NewDropRangeCheck(int x, int y, int xMaxS)
    {
        if (x >= 0 &&
            y >= 0 &&
            x < xMaxS &&
            y < bubbleList.Count &&
            !bubbleList[y][x].noneFlg &&
            !bubbleList[y][x].dropCheckFlg) 
        {
            // Once a HitBreak bubble has been hit in this pass (hitBreakDropFlg), the cell at
            // (generateX, generateY) is never admitted. It then keeps its dropFlg, and the fill
            // does not pass through it to reach further cells.
            if (!hitBreakDropFlg || y != generateY || x != generateX) {
                bubbleList [y] [x].dropFlg = false;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For each in-range neighbour of (x, y), triggers every contact gimmick that the neighbour may
    /// be. The calls run in a fixed order: area and row breaks, recolour, hit-point loss,
    /// infection, needle, then ClearGrowthDelete. HitBreakCheck skips a cell that an earlier call
    /// in the same pass has already flagged for deletion.
    /// </summary>
    void GimmickCheckHitAfter(int x, int y)
    {
        if (y % 2 == 1)
        {
            if (RangeCheck (x, y - 1, mapSizeX))
            {
                RoundBreakCheck (x, y - 1);
                BreakSideAllCheck (x, y - 1);
                ChangeColorRoundCheck (x, y - 1);
                HitBreakCheck (x, y - 1);
                // An Infection neighbour acts on the bubble at (x, y) itself, not on the
                // neighbour, so it is passed bubbleList[y][x].
                if (bubbleList [y - 1] [x].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x, y - 1);
                ClearGrowthDelete (x, y - 1);
            }

            if (RangeCheck (x + 1, y - 1, mapSizeX))
            {
                RoundBreakCheck (x + 1, y - 1);
                BreakSideAllCheck (x + 1, y - 1);
                ChangeColorRoundCheck (x + 1, y - 1);
                HitBreakCheck (x + 1, y - 1);
                if (bubbleList [y - 1] [x +1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x + 1, y - 1);
                ClearGrowthDelete (x + 1, y - 1);
            }

            if (RangeCheck (x + 1, y, mapSizeX - 1))
            {
                RoundBreakCheck (x + 1, y);
                BreakSideAllCheck (x + 1, y);
                ChangeColorRoundCheck (x + 1, y);
                HitBreakCheck (x + 1, y);
                if (bubbleList [y] [x + 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x + 1, y);
                ClearGrowthDelete (x + 1, y);
            }

            if (RangeCheck (x + 1, y + 1, mapSizeX))
            {
                RoundBreakCheck (x + 1, y + 1);
                BreakSideAllCheck (x + 1, y + 1);
                ChangeColorRoundCheck (x + 1, y + 1);
                HitBreakCheck (x + 1, y + 1);
                if (bubbleList [y + 1] [x + 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x + 1, y + 1);
                ClearGrowthDelete (x + 1, y + 1);
            }

            if (RangeCheck (x, y + 1, mapSizeX))
            {
                RoundBreakCheck (x, y + 1);
                BreakSideAllCheck (x, y + 1);
                ChangeColorRoundCheck (x, y + 1);
                HitBreakCheck (x, y + 1);
                if (bubbleList [y + 1] [x].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x, y + 1);
                ClearGrowthDelete (x, y + 1);
            }

            if (RangeCheck (x - 1, y, mapSizeX - 1))
            {
                RoundBreakCheck (x - 1, y);
                BreakSideAllCheck (x - 1, y);
                ChangeColorRoundCheck (x - 1, y);
                HitBreakCheck (x - 1, y);
                if (bubbleList [y] [x - 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x - 1, y);
                ClearGrowthDelete (x - 1, y);
            }

        }
        else
        {
            // Even-row offsets, as in NewDropBubbleCheck; the row bounds passed to RangeCheck
            // follow the same width rule.
            if (RangeCheck (x - 1, y - 1, mapSizeX - 1))
            {
                RoundBreakCheck (x - 1, y - 1);
                BreakSideAllCheck (x - 1, y - 1);
                ChangeColorRoundCheck (x - 1, y - 1);
                HitBreakCheck (x - 1, y - 1);
                if (bubbleList [y - 1] [x - 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x - 1, y - 1);
                ClearGrowthDelete (x - 1, y - 1);
            }

            if (RangeCheck (x, y - 1, mapSizeX - 1))
            {
                RoundBreakCheck (x, y - 1);
                BreakSideAllCheck (x, y - 1);
                ChangeColorRoundCheck (x, y - 1);
                HitBreakCheck (x, y - 1);
                if (bubbleList [y - 1] [x].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x, y - 1);
                ClearGrowthDelete (x, y - 1);
            }

            if (RangeCheck (x + 1, y, mapSizeX))
            {
                RoundBreakCheck (x + 1, y);
                BreakSideAllCheck (x + 1, y);
                ChangeColorRoundCheck (x + 1, y);
                HitBreakCheck (x + 1, y);
                if (bubbleList [y] [x + 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x + 1, y);
                ClearGrowthDelete (x + 1, y);
            }

            if (RangeCheck (x, y + 1, mapSizeX - 1))
            {
                RoundBreakCheck (x, y + 1);
                BreakSideAllCheck (x, y + 1);
                ChangeColorRoundCheck (x, y + 1);
                HitBreakCheck (x, y + 1);
                if (bubbleList [y + 1] [x].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x, y + 1);
                ClearGrowthDelete (x, y + 1);
            }

            if (RangeCheck (x - 1, y + 1, mapSizeX - 1))
            {
                RoundBreakCheck (x - 1, y + 1);
                BreakSideAllCheck (x - 1, y + 1);
                ChangeColorRoundCheck (x - 1, y + 1);
                HitBreakCheck (x - 1, y + 1);
                if (bubbleList [y + 1] [x - 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x - 1, y + 1);
                ClearGrowthDelete (x - 1, y + 1);
            }

            if (RangeCheck (x - 1, y, mapSizeX))
            {
                RoundBreakCheck (x - 1, y);
                BreakSideAllCheck (x - 1, y);
                ChangeColorRoundCheck (x - 1, y);
                HitBreakCheck (x - 1, y);
                if (bubbleList [y] [x - 1].BubType == Bubble.BubbleType.Infection) {
                    InfectionCheckSub(bubbleList [y] [x]);
                }
                NeedleCheck (x - 1, y);
                ClearGrowthDelete (x - 1, y);
            }
        }
    }

    /// <summary>
    /// A BreakRound bubble marks itself for deletion, runs DeleteRangeCheck2 on all six neighbours
    /// and spawns one erase effect for itself. Nothing happens for any other bubble type.
    /// </summary>
    void RoundBreakCheck(int x, int y)
    {
        if (bubbleList [y] [x].BubType == Bubble.BubbleType.BreakRound) {
            // The flag is set before the neighbours are processed, so checks that test
            // gimmickDeleteCheckFlg already see this cell as being removed.
            bubbleList [y] [x].gimmickDeleteCheckFlg = true;

            if (y % 2 == 1)
            {
                // Only the side effect of DeleteRangeCheck2 is used; the returned value is ignored
                // in every branch here.
                if (DeleteRangeCheck2 (x, y - 1, mapSizeX)) {
                }

                if (DeleteRangeCheck2 (x + 1, y - 1, mapSizeX))
                {
                }

                if (DeleteRangeCheck2 (x + 1, y, mapSizeX - 1))
                {
                }

                if (DeleteRangeCheck2 (x + 1, y + 1, mapSizeX))
                {
                }

                if (DeleteRangeCheck2 (x, y + 1, mapSizeX))
                {
                }

                if (DeleteRangeCheck2 (x - 1, y, mapSizeX - 1))
                {
                }
            }
            else
            {
                if (DeleteRangeCheck2 (x - 1, y - 1, mapSizeX - 1))
                {
                }

                if (DeleteRangeCheck2 (x, y - 1, mapSizeX - 1))
                {
                }

                if (DeleteRangeCheck2 (x + 1, y, mapSizeX))
                {
                }

                if (DeleteRangeCheck2 (x, y + 1, mapSizeX - 1))
                {
                }

                if (DeleteRangeCheck2 (x - 1, y + 1, mapSizeX - 1))
                {
                }

                if (DeleteRangeCheck2 (x - 1, y, mapSizeX))
                {
                }
            }

            // Each erase effect is a clone of eraseOriginal under the same parent with the same
            // scale. Initialize receives the cell's grid coordinates, Type, colorSubType and its
            // world position, so the effect can show the removed bubble where it stood.
            EraseBubble e = Instantiate(eraseOriginal);
            e.transform.SetParent(eraseOriginal.transform.parent);
            e.transform.localScale = eraseOriginal.transform.localScale;
            e.transform.position = eraseOriginal.transform.position;

            e.Initialize(x, y, bubbleList[y][x].Type, bubbleList[y][x].colorSubType, bubbleList[y][x].transform.position);


            eraseBubbleList.Add(e);

            // A round break sets moStartTime to 1; a row break sets it to 1.3 instead. Whichever
            // of these gimmicks runs last in a pass decides the value.
            moStartTime = 1f;
        }
    }

    /// <summary>
    /// A BreakSideAll bubble runs DeleteRangeCheck2 on every cell of its own row, including itself,
    /// and spawns its own erase effect.
    /// </summary>
    void BreakSideAllCheck(int x, int y)
    {
        int i, l, a, b;

        if (bubbleList [y] [x].BubType == Bubble.BubbleType.BreakSideAll) {
            bubbleList [y] [x].gimmickDeleteCheckFlg = true;

            if (y % 2 == 1)
            {
                // Odd rows are one cell shorter, so with mapSizeX = 8 this visits columns 0 to 6,
                // while the even-row loop visits 0 to 7.
                for (a = 0, b = mapSizeX - 1; a < b; a++)
                {
                    DeleteRangeCheck2 (a, y, mapSizeX - 1);
                }
            }
            else
            {
                for (i = 0, l = mapSizeX; i < l; i++)
                {
                    DeleteRangeCheck2 (i, y, mapSizeX);
                }
            }


            EraseBubble e = Instantiate(eraseOriginal);
            e.transform.SetParent(eraseOriginal.transform.parent);
            e.transform.localScale = eraseOriginal.transform.localScale;
            e.transform.position = eraseOriginal.transform.position;

            e.Initialize(x, y, bubbleList[y][x].Type, bubbleList[y][x].colorSubType, bubbleList[y][x].transform.position);


            eraseBubbleList.Add(e);

            moStartTime = 1.3f;
        }
    }

    /// <summary>
    /// A ChangeColorRound bubble recolours each non-empty neighbour of Type below 7 to the Type of
    /// the bubble at (generateX, generateY). It then removes itself through the usual erase effect.
    /// Unlike the break gimmicks, it leaves moStartTime unchanged.
    /// </summary>
    void ChangeColorRoundCheck(int x, int y)
    {
        // This reads the cell at (generateX, generateY) on every call, even when (x, y) is not a
        // ChangeColorRound bubble.
        int type = bubbleList [generateY] [generateX].Type;

        if (bubbleList [y] [x].BubType == Bubble.BubbleType.ChangeColorRound) {
            if (y % 2 == 1) {
                if (ChangeColorRoundCheckSub (x, y - 1, mapSizeX, type)) {

                }

                if (ChangeColorRoundCheckSub (x + 1, y - 1, mapSizeX, type))
                {
                }

                if (ChangeColorRoundCheckSub (x + 1, y, mapSizeX - 1, type))
                {
                }

                if (ChangeColorRoundCheckSub (x + 1, y + 1, mapSizeX, type))
                {
                }

                if (ChangeColorRoundCheckSub (x, y + 1, mapSizeX, type))
                {
                }

                if (ChangeColorRoundCheckSub (x - 1, y, mapSizeX - 1, type))
                {
                }
            }
            else {
                if (ChangeColorRoundCheckSub (x - 1, y - 1, mapSizeX - 1, type)) {

                }

                if (ChangeColorRoundCheckSub (x, y - 1, mapSizeX - 1, type))
                {
                }

                if (ChangeColorRoundCheckSub (x + 1, y, mapSizeX, type))
                {
                }

                if (ChangeColorRoundCheckSub (x, y + 1, mapSizeX - 1, type))
                {
                }

                if (ChangeColorRoundCheckSub (x - 1, y + 1, mapSizeX - 1, type))
                {
                }

                if (ChangeColorRoundCheckSub (x - 1, y, mapSizeX, type))
                {
                }

            }

            // The recolouring runs before this cell is marked, and the cell is marked before its
            // effect is spawned. Gimmick bubbles are excluded from recolouring by the Type < 7
            // test in ChangeColorRoundCheckSub.
            bubbleList[y][x].gimmickDeleteCheckFlg = true;

            EraseBubble e = Instantiate(eraseOriginal);
            e.transform.SetParent(eraseOriginal.transform.parent);
            e.transform.localScale = eraseOriginal.transform.localScale;
            e.transform.position = eraseOriginal.transform.position;

            e.Initialize(x, y, bubbleList[y][x].Type, bubbleList[y][x].colorSubType, bubbleList[y][x].transform.position);


            eraseBubbleList.Add(e);

        }

    }

    /// <summary>
    /// Turns an Invisible bubble into a regular bubble whose sprite and type both come from its
    /// colorSubType, then flags it invisible and plays invisibleEffect on it.
    /// </summary>
    void InvisibleCheck(int xT, int yT)
    {
        if (bubbleList [yT] [xT].BubType == Bubble.BubbleType.Invisible) {

            List<int> typeCheckList = new List<int>();

            for (int i = 0, l = bubbleList.Count; i < l; i++) {
                for (int k = 0, m = mapSizeX; k < m; k++) {
                    if (i % 2 == 1 && k >= mapSizeX - 1) {
                        continue;
                    }

                    if (bubbleList [i] [k].noneFlg) {
                        continue;
                    }
                    
                    if (bubbleList [i] [k].Type < 7) {
                        int ttt = bubbleList [i] [k].Type;
                        bool checkFlg = false;

                        for (int j = 0,n =typeCheckList.Count; j < n; j++) {
                            if (ttt == typeCheckList [j]) {
                                checkFlg = true;
                            }
                        }

                        if (!checkFlg) {
                            typeCheckList.Add (bubbleList [i] [k].Type);
                        }
                    }
                }
            }

            if (typeCheckList.Count == 0) {
                typeCheckList.Add (1);
            }
			// colorSubType is read before it is zeroed. Initilize uses the old value both as the
			// sprite index and as the new type, and only afterwards is it reset to 0.
			int colorSubTypeT = bubbleList [yT] [xT].colorSubType;
			bubbleList [yT] [xT].Initilize (bubbleSpriteList [colorSubTypeT], colorSubTypeT, xT, yT);
            bubbleList [yT] [xT].invisible = true;
			bubbleList [yT] [xT].colorSubType = 0;
            
            // The effect is cloned under the bubble's parent at the bubble's world position and
            // enabled explicitly, since the template itself may be inactive.
            GameObject effectObj = Instantiate(invisibleEffect);
            effectObj.transform.SetParent(bubbleList [yT] [xT].transform.parent);
            effectObj.transform.localScale = invisibleEffect.transform.localScale;
            effectObj.transform.position = bubbleList [yT] [xT].transform.position;
            effectObj.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// A HitBreak bubble loses one hit point per pass. hitPointCheck blocks a second loss while it
    /// remains set, and gimmickDeleteCheckFlg skips cells already being removed. Removal happens
    /// when hitPoint was 1 or less before the hit; for example, 2 becomes 1 with a sprite change,
    /// and a later hit takes 1 to 0 and erases it.
    /// </summary>
    void HitBreakCheck(int x, int y)
    {
        if (bubbleList [y] [x].BubType == Bubble.BubbleType.HitBreak && !bubbleList [y] [x].gimmickDeleteCheckFlg  && !bubbleList [y] [x].hitPointCheck) {
            if (bubbleList [y] [x].hitPoint <= 1) {
                bubbleList [y] [x].hitPoint--;
                bubbleList [y] [x].gimmickDeleteCheckFlg = true;

                EraseBubble e = Instantiate (eraseOriginal);
                e.transform.SetParent (eraseOriginal.transform.parent);
                e.transform.localScale = eraseOriginal.transform.localScale;
                e.transform.position = eraseOriginal.transform.position;

                e.Initialize (x, y, bubbleList [y] [x].Type, bubbleList [y] [x].colorSubType, bubbleList [y] [x].transform.position);


                eraseBubbleList.Add (e);
            } else {
                bubbleList [y] [x].hitPoint--;
                // A surviving bubble is redrawn with the first HitBreak sprite; the arguments 1
                // and 0 are passed as they stand.
                bubbleList [y] [x].InitializeGimmick (bubbleSpriteHitBreakList [0], 1, 0);
            }

            bubbleList [y] [x].hitPointCheck = true;

            // Set on every hit, whether or not the bubble breaks, so NewDropRangeCheck then leaves
            // out the (generateX, generateY) cell.
            hitBreakDropFlg = true;
        }
    }

    /// <summary>
    /// Applies the recolour to one neighbour if it is inside row y's width, non-empty and of Type
    /// below 7. The chosen color is used both as the sprite index and as the new type.
    /// </summary>
    bool ChangeColorRoundCheckSub(int x, int y, int xMaxS, int color)
    {
        if (x >= 0 &&
            y >= 0 &&
            x < xMaxS &&
            y < bubbleList.Count &&
            !bubbleList[y][x].noneFlg &&
            bubbleList[y][x].Type < 7)  
        {

            bubbleList [y] [x].Initilize (bubbleSpriteList [color], color, x, y);

            return true;
        }

        return false;
    }

    /// <summary>
    /// When the neighbour is a Needle, the bubble at (generateX, generateY) is erased rather than
    /// the needle. This happens only if that cell is non-empty and not already flagged, so at most
    /// one erase effect is spawned for it per pass.
    /// </summary>
    void NeedleCheck(int x, int y)
    {
        if (bubbleList[y][x].BubType == Bubble.BubbleType.Needle) {
            if (!bubbleList[generateY][generateX].noneFlg && !bubbleList [generateY] [generateX].gimmickDeleteCheckFlg) {
                bubbleList [generateY] [generateX].gimmickDeleteCheckFlg = true;
                EraseBubble e = Instantiate(eraseOriginal);
                e.transform.SetParent(eraseOriginal.transform.parent);
                e.transform.localScale = eraseOriginal.transform.localScale;
                e.transform.position = eraseOriginal.transform.position;

                e.Initialize(generateX, generateY, bubbleList[generateY][generateX].Type, bubbleList[generateY][generateX].colorSubType, bubbleList[generateY][generateX].transform.position);


                eraseBubbleList.Add(e);

                // needleEraseFlg records that this removal came from a needle, as distinct from
                // the ordinary gimmick removals.
                bubbleList [generateY] [generateX].needleEraseFlg = true;
            }
        }
    }

    /// <summary>
    /// For each in-range neighbour of (x, y), applies the endurance rules: EnduranceAll bubbles
    /// take damage from any removal next to them, while EnduranceColor bubbles take damage only
    /// when their colorSubType equals color.
    /// </summary>
    void GimmickCheckDeleteNow(int x, int y, int color)
    {
        if (y % 2 == 1)
        {
            if (RangeCheck (x, y - 1, mapSizeX))
            {
                EnduranceAllCheck (x, y - 1);
                EnduranceColorCheck (x, y - 1, color);
            }

            if (RangeCheck (x + 1, y - 1, mapSizeX))
            {
                EnduranceAllCheck (x + 1, y - 1);
                EnduranceColorCheck (x + 1, y - 1, color);
            }

            if (RangeCheck (x + 1, y, mapSizeX - 1))
            {
                EnduranceAllCheck (x + 1, y);
                EnduranceColorCheck (x + 1, y, color);
            }

            if (RangeCheck (x + 1, y + 1, mapSizeX))
            {
                EnduranceAllCheck (x + 1, y + 1);
                EnduranceColorCheck (x + 1, y + 1, color);
            }

            if (RangeCheck (x, y + 1, mapSizeX))
            {
                EnduranceAllCheck (x, y + 1);
                EnduranceColorCheck (x, y + 1, color);
            }

            if (RangeCheck (x - 1, y, mapSizeX - 1))
            {
                EnduranceAllCheck (x - 1, y);
                EnduranceColorCheck (x - 1, y, color);
            }
        }
        else
        {
            if (RangeCheck (x - 1, y - 1, mapSizeX - 1))
            {
                EnduranceAllCheck (x - 1, y - 1);
                EnduranceColorCheck (x - 1, y - 1, color);
            }

            if (RangeCheck (x, y - 1, mapSizeX - 1))
            {
                EnduranceAllCheck (x, y - 1);
                EnduranceColorCheck (x, y - 1, color);
            }

            if (RangeCheck (x + 1, y, mapSizeX))
            {
                EnduranceAllCheck (x + 1, y);
                EnduranceColorCheck (x + 1, y, color);
            }

            if (RangeCheck (x, y + 1, mapSizeX - 1))
            {
                EnduranceAllCheck (x, y + 1);
                EnduranceColorCheck (x, y + 1, color);
            }

            if (RangeCheck (x - 1, y + 1, mapSizeX - 1))
            {
                EnduranceAllCheck (x - 1, y + 1);
                EnduranceColorCheck (x - 1, y + 1, color);
            }

            if (RangeCheck (x - 1, y, mapSizeX))
            {
                EnduranceAllCheck (x - 1, y);
                EnduranceColorCheck (x - 1, y, color);
            }
        }
    }

    /// <summary>
    /// Same hit-point scheme as HitBreakCheck: at most one loss per pass through hitPointCheck, and
    /// removal once hitPoint was 1 or less. It does not set hitBreakDropFlg, so it has no effect on
    /// the drop fill.
    /// </summary>
    void EnduranceAllCheck(int x, int y)
    {
        if (bubbleList [y] [x].BubType == Bubble.BubbleType.EnduranceAll && !bubbleList [y] [x].gimmickDeleteCheckFlg  && !bubbleList [y] [x].hitPointCheck) {
            if (bubbleList [y] [x].hitPoint <= 1) {
                bubbleList [y] [x].hitPoint--;
                bubbleList [y] [x].gimmickDeleteCheckFlg = true;

                EraseBubble e = Instantiate (eraseOriginal);
                e.transform.SetParent (eraseOriginal.transform.parent);
                e.transform.localScale = eraseOriginal.transform.localScale;
                e.transform.position = eraseOriginal.transform.position;

                e.Initialize (x, y, bubbleList [y] [x].Type, bubbleList [y] [x].colorSubType, bubbleList [y] [x].transform.position);


                eraseBubbleList.Add (e);
            } else {
                bubbleList [y] [x].hitPoint--;
                bubbleList [y] [x].InitializeGimmick (bubbleSpriteAllList [0], 1, 0);
            }

            bubbleList [y] [x].hitPointCheck = true;
        }
    }

    /// <summary>
    /// Like EnduranceAllCheck, but the bubble is damaged only when its colorSubType equals the
    /// removed colour.
    /// </summary>
    void EnduranceColorCheck(int x, int y, int color)
    {
        if(bubbleList[y][x].BubType == Bubble.BubbleType.EnduranceColor && !bubbleList[y][x].gimmickDeleteCheckFlg  && !bubbleList [y] [x].hitPointCheck && bubbleList [y] [x].colorSubType == color){
            if (bubbleList [y] [x].hitPoint <= 1) {
                bubbleList [y] [x].hitPoint--;
                bubbleList [y] [x].gimmickDeleteCheckFlg = true;

                EraseBubble e = Instantiate (eraseOriginal);
                e.transform.SetParent (eraseOriginal.transform.parent);
                e.transform.localScale = eraseOriginal.transform.localScale;
                e.transform.position = eraseOriginal.transform.position;

                e.Initialize (x, y, bubbleList [y] [x].Type, bubbleList [y] [x].colorSubType, bubbleList [y] [x].transform.position);


                eraseBubbleList.Add (e);
            } else {
                bubbleList [y] [x].hitPoint--;
                // The one-HP sprite is looked up by colorSubType - 1, so colorSubType 1 uses entry
                // 0. The bubble keeps its colorSubType through InitializeGimmick.
                bubbleList [y] [x].InitializeGimmick (bubbleSpriteColorHp1List [bubbleList [y] [x].colorSubType - 1], 1, bubbleList [y] [x].colorSubType);
            }

            bubbleList [y] [x].hitPointCheck = true;
        }
    }

    /// <summary>
    /// Applies the gimmicks that act on the cell itself rather than on its neighbours: right
    /// rotation, left rotation, then self recolouring. All three receive the same (x, y).
    /// </summary>
    void GimmickCheckAllAfter(int x, int y, int color)
    {
        RotateRightCheck (x, y);
        RotateLeftCheck (x, y);
        ChangeColorMyselfCheck (x, y);
    }

    /// <summary>
    /// A RotateRight bubble shifts its six neighbours one step around it. The neighbours are
    /// indexed without range checks, so the bubble must have a full ring of cells inside
    /// bubbleList.
    /// </summary>
    void RotateRightCheck(int x, int y)
    {
        if (bubbleList[y][x].BubType == Bubble.BubbleType.RotateRight) {
            Vector3 pos1;
            Bubble bub1;
            int posX1, posY1;

            Vector3 pos2;
            Bubble bub2;
            int posX2, posY2;

            Vector3 pos3;
            Bubble bub3;
            int posX3, posY3;

            Vector3 pos4;
            Bubble bub4;
            int posX4, posY4;

            Vector3 pos5;
            Bubble bub5;
            int posX5, posY5;

            Vector3 pos6;
            Bubble bub6;
            int posX6, posY6;

            // Slots 1 to 6 on odd rows are (x,y-1), (x+1,y-1), (x+1,y), (x+1,y+1), (x,y+1) and
            // (x-1,y), taken in ring order. The world position, grid coordinates and object of
            // every slot are captured before anything moves, so no write overwrites a value still
            // needed.
            if (y % 2 == 1) {
                pos1 = bubbleList [y - 1] [x].transform.position;
                bub1 = bubbleList [y - 1] [x];
                posX1 = bubbleList [y - 1] [x].PositionX;
                posY1 = bubbleList [y - 1] [x].PositionY;

                pos2 = bubbleList [y - 1] [x + 1].transform.position;
                bub2 = bubbleList [y - 1] [x + 1];
                posX2 = bubbleList [y - 1] [x + 1].PositionX;
                posY2 = bubbleList [y - 1] [x + 1].PositionY;

                pos3 = bubbleList [y] [x + 1].transform.position;
                bub3 = bubbleList [y] [x + 1];
                posX3 = bubbleList [y] [x + 1].PositionX;
                posY3 = bubbleList [y] [x + 1].PositionY;

                pos4 = bubbleList [y + 1] [x + 1].transform.position;
                bub4 = bubbleList [y + 1] [x + 1];
                posX4 = bubbleList [y + 1] [x + 1].PositionX;
                posY4 = bubbleList [y + 1] [x + 1].PositionY;

                pos5 = bubbleList [y + 1] [x].transform.position;
                bub5 = bubbleList [y + 1] [x];
                posX5 = bubbleList [y + 1] [x].PositionX;
                posY5 = bubbleList [y + 1] [x].PositionY;

                pos6 = bubbleList [y] [x - 1].transform.position;
                bub6 = bubbleList [y] [x - 1];
                posX6 = bubbleList [y] [x - 1].PositionX;
                posY6 = bubbleList [y] [x - 1].PositionY;

                // While the grid still holds the old objects, each bubble takes the world position
                // of the next slot: bub1 goes to slot 2's position, and bub6 wraps round to slot
                // 1's position.
                bubbleList [y - 1] [x].transform.position = pos2;
                bubbleList [y - 1] [x + 1].transform.position = pos3;
                bubbleList [y] [x + 1].transform.position = pos4;
                bubbleList [y + 1] [x + 1].transform.position = pos5;
                bubbleList [y + 1] [x].transform.position = pos6;
                bubbleList [y] [x - 1].transform.position = pos1;

                // PositionX and PositionY move with the same one-step shift, so each bubble's
                // stored coordinates match the slot it ends up in.
                bubbleList [y - 1] [x].PositionX = posX2;
                bubbleList [y - 1] [x + 1].PositionX = posX3;
                bubbleList [y] [x + 1].PositionX = posX4;
                bubbleList [y + 1] [x + 1].PositionX = posX5;
                bubbleList [y + 1] [x].PositionX = posX6;
                bubbleList [y] [x - 1].PositionX = posX1;

                bubbleList [y - 1] [x].PositionY = posY2;
                bubbleList [y - 1] [x + 1].PositionY = posY3;
                bubbleList [y] [x + 1].PositionY = posY4;
                bubbleList [y + 1] [x + 1].PositionY = posY5;
                bubbleList [y + 1] [x].PositionY = posY6;
                bubbleList [y] [x - 1].PositionY = posY1;

                // Finally the grid references are rotated the same way: slot 1 now holds bub6 and
                // slot 2 holds bub1. bubbleList, the transforms and the stored coordinates then
                // agree again.
                bubbleList [y - 1] [x] = bub6;
                bubbleList [y - 1] [x + 1] = bub1;
                bubbleList [y] [x + 1] = bub2;
                bubbleList [y + 1] [x + 1] = bub3;
                bubbleList [y + 1] [x] = bub4;
                bubbleList [y] [x - 1] = bub5;
            } else {
                // Even rows use the ring (x-1,y-1), (x,y-1), (x+1,y), (x,y+1), (x-1,y+1), (x-1,y),
                // and the same capture, move and reassign steps follow.
                pos1 = bubbleList [y - 1] [x - 1].transform.position;
                bub1 = bubbleList [y - 1] [x - 1];
                posX1 = bubbleList [y - 1] [x - 1].PositionX;
                posY1 = bubbleList [y - 1] [x - 1].PositionY;

                pos2 = bubbleList [y - 1] [x].transform.position;
                bub2 = bubbleList [y - 1] [x];
                posX2 = bubbleList [y - 1] [x].PositionX;
                posY2 = bubbleList [y - 1] [x].PositionY;

                pos3 = bubbleList [y] [x + 1].transform.position;
                bub3 = bubbleList [y] [x + 1];
                posX3 = bubbleList [y] [x + 1].PositionX;
                posY3 = bubbleList [y] [x + 1].PositionY;

                pos4 = bubbleList [y + 1] [x].transform.position;
                bub4 = bubbleList [y + 1] [x];
                posX4 = bubbleList [y + 1] [x].PositionX;
                posY4 = bubbleList [y + 1] [x].PositionY;

                pos5 = bubbleList [y + 1] [x - 1].transform.position;
                bub5 = bubbleList [y + 1] [x - 1];
                posX5 = bubbleList [y + 1] [x - 1].PositionX;
                posY5 = bubbleList [y + 1] [x - 1].PositionY;

                pos6 = bubbleList [y] [x - 1].transform.position;
                bub6 = bubbleList [y] [x - 1];
                posX6 = bubbleList [y] [x - 1].PositionX;
                posY6 = bubbleList [y] [x - 1].PositionY;

                bubbleList [y - 1] [x - 1].transform.position = pos2;
                bubbleList [y - 1] [x].transform.position = pos3;
                bubbleList [y] [x + 1].transform.position = pos4;
                bubbleList [y + 1] [x].transform.position = pos5;
                bubbleList [y + 1] [x - 1].transform.position = pos6;
                bubbleList [y] [x - 1].transform.position = pos1;

                bubbleList [y - 1] [x - 1].PositionX = posX2;
                bubbleList [y - 1] [x].PositionX = posX3;
                bubbleList [y] [x + 1].PositionX = posX4;
                bubbleList [y + 1] [x].PositionX = posX5;
                bubbleList [y + 1] [x - 1].PositionX = posX6;
                bubbleList [y] [x - 1].PositionX = posX1;

                bubbleList [y - 1] [x - 1].PositionY = posY2;
                bubbleList [y - 1] [x].PositionY = posY3;
                bubbleList [y] [x + 1].PositionY = posY4;
                bubbleList [y + 1] [x].PositionY = posY5;
                bubbleList [y + 1] [x - 1].PositionY = posY6;
                bubbleList [y] [x - 1].PositionY = posY1;

                bubbleList [y - 1] [x - 1] = bub6;
                bubbleList [y - 1] [x] = bub1;
                bubbleList [y] [x + 1] = bub2;
                bubbleList [y + 1] [x] = bub3;
                bubbleList [y + 1] [x - 1] = bub4;
                bubbleList [y] [x - 1] = bub5;
            }
        }
    }
}
