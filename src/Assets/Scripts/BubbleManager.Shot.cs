/*
 * Keeps the bubble grid in bubbleList, indexed [row][column], where odd rows hold one cell fewer
 * and sit half a cell to the right. The methods here group the cells around special clearing
 * bubbles, scroll the play field into place, and build each new shot along with its preview queue.
 * They also repair queued colours that no longer match the board, fill the first board, and place
 * a fired bubble where it lands. Shot colours move through shootColor, shootColorSub and
 * shootColorSub2, with -1 meaning an empty slot, and draws are weighted by bubbleRuleList and
 * chainIntList. Each grouping method appends a new sub-list before filling it through its index
 * counter. After HitBubble places a bubble it runs DeleteBubbleCheck, then GimmickCheckHitAfter,
 * and always ends with BubbleHitCall.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public partial class BubbleManager : MonoBehaviour
{
    //===============================================
    //通常追加処理
    //===============================================
    #region 通常追加処理

    //===【クリア時のビッグバン弾の位置取得】===========================================
    #region 【クリア時のビッグバン弾の位置取得】

    //①クリア用ビッグバン弾の位置取得メイン
    private void ClearDropSubSet3(int x, int y)
    {
        // Only ClearDrop bubbles with clearDropType 3 start a group; any other cell leaves the
        // lists and the counter untouched.
        if (bubbleList[y][x].BubType == Bubble.BubbleType.ClearDrop && bubbleList[y][x].clearDropType == 3)
        {
            // The new sub-list is appended first because ClearDropSubSetSub writes to
            // clearDropBubbleSubList[this.clearDropIndex], so the counter has to equal the index
            // of this freshly added list.
            clearDropBubbleSubList.Add(new List<Bubble>());
            bubbleList[y][x].clearDropIndex = this.clearDropIndex;
            //奇数行
            if (y % 2 == 1)
            {
                // An odd row is shifted right, so its upper and lower neighbours are columns x and
                // x+1 of the even rows, which are bounded by mapSizeX. Same-row neighbours are
                // bounded by mapSizeX - 1. For example, with mapSizeX 10 and x 8 on an odd row,
                // (9, y-1) is accepted but (9, y) is rejected.
                if (RangeOnlyCheck(x, y - 1, mapSizeX))
                    ClearDropSubSetSub(x, y - 1);
                if (RangeOnlyCheck(x + 1, y - 1, mapSizeX))
                    ClearDropSubSetSub(x + 1, y - 1);
                if (RangeOnlyCheck(x + 1, y, mapSizeX - 1))
                    ClearDropSubSetSub(x + 1, y);
                if (RangeOnlyCheck(x + 1, y + 1, mapSizeX))
                    ClearDropSubSetSub(x + 1, y + 1);
                if (RangeOnlyCheck(x, y + 1, mapSizeX))
                    ClearDropSubSetSub(x, y + 1);
                if (RangeOnlyCheck(x - 1, y, mapSizeX - 1))
                    ClearDropSubSetSub(x - 1, y);

            }
            //偶数行
            else
            {
                // An even row's upper and lower neighbours are columns x-1 and x of the shorter
                // odd rows, so they use mapSizeX - 1. With mapSizeX 10 and x 9, (9, y-1) is
                // rejected because odd rows only reach index 8.
                if (RangeOnlyCheck(x - 1, y - 1, mapSizeX - 1))
                    ClearDropSubSetSub(x - 1, y - 1);
                if (RangeOnlyCheck(x, y - 1, mapSizeX - 1))
                    ClearDropSubSetSub(x, y - 1);
                if (RangeOnlyCheck(x + 1, y, mapSizeX))
                    ClearDropSubSetSub(x + 1, y);
                if (RangeOnlyCheck(x, y + 1, mapSizeX - 1))
                    ClearDropSubSetSub(x, y + 1);
                if (RangeOnlyCheck(x - 1, y + 1, mapSizeX - 1))
                    ClearDropSubSetSub(x - 1, y + 1);
                if (RangeOnlyCheck(x - 1, y, mapSizeX))
                    ClearDropSubSetSub(x - 1, y);
            }

            // The counter advances only after all six neighbours are added, so the next ClearDrop
            // bubble starts a new group.
            this.clearDropIndex++;
        }
    }

    //②クリア用ビッグバン弾の周りの弾をいじる
    private void ClearDropSubSetSub(int x, int y)
    {
        // The neighbour goes into the current group and takes its index, so group membership can
        // be looked up from either the list or the bubble.
        clearDropBubbleSubList[this.clearDropIndex].Add(bubbleList[y][x]);
        bubbleList[y][x].clearDropIndex = this.clearDropIndex;
        bubbleList[y][x].clearDropSub = true;
        bubbleList[y][x].InitializeGimmick();
        // The neighbour is reset with InitializeGimmick and made fully transparent. Its
        // clearDropSub flag makes CreateShoot and RestBubbleCheck count it only through
        // colorSubType.
        bubbleList[y][x].uiSprite.color = Color.clear;

    }
    #endregion

    //===【クリア時の大きくなりながら消える弾の位置取得】===========================================
    #region 【クリア時の大きくなりながら消える弾の位置取得】

    //①クリア用大きくなりながら消える弾の位置取得メイン
    private void ClearGrowthSubSet(int x, int y)
    {
        if (bubbleList[y][x].BubType == Bubble.BubbleType.ClearGrowth)
        {
            clearGrowthBubbleSubList.Add(new List<Bubble>());
            // Unlike ClearDrop, the centre bubble is also kept in clearGrowthBubbleList, at the
            // same position as its sub-list, and any ClearGrowth bubble qualifies without a
            // sub-type check.
            clearGrowthBubbleList.Add(bubbleList[y][x]);
            bubbleList[y][x].clearGrowthIndex = this.clearGrowthIndex;
            bubbleList[y][x].levitation = true;
            //奇数行
            if (y % 2 == 1)
            {
                if (RangeOnlyCheck(x, y - 1, mapSizeX))
                    ClearGrowthSubSetSub(x, y - 1);
                if (RangeOnlyCheck(x + 1, y - 1, mapSizeX))
                    ClearGrowthSubSetSub(x + 1, y - 1);
                if (RangeOnlyCheck(x + 1, y, mapSizeX - 1))
                    ClearGrowthSubSetSub(x + 1, y);
                if (RangeOnlyCheck(x + 1, y + 1, mapSizeX))
                    ClearGrowthSubSetSub(x + 1, y + 1);
                if (RangeOnlyCheck(x, y + 1, mapSizeX))
                    ClearGrowthSubSetSub(x, y + 1);
                if (RangeOnlyCheck(x - 1, y, mapSizeX - 1))
                    ClearGrowthSubSetSub(x - 1, y);

            }
            //偶数行
            else
            {
                if (RangeOnlyCheck(x - 1, y - 1, mapSizeX - 1))
                    ClearGrowthSubSetSub(x - 1, y - 1);
                if (RangeOnlyCheck(x, y - 1, mapSizeX - 1))
                    ClearGrowthSubSetSub(x, y - 1);
                if (RangeOnlyCheck(x + 1, y, mapSizeX))
                    ClearGrowthSubSetSub(x + 1, y);
                if (RangeOnlyCheck(x, y + 1, mapSizeX - 1))
                    ClearGrowthSubSetSub(x, y + 1);
                if (RangeOnlyCheck(x - 1, y + 1, mapSizeX - 1))
                    ClearGrowthSubSetSub(x - 1, y + 1);
                if (RangeOnlyCheck(x - 1, y, mapSizeX))
                    ClearGrowthSubSetSub(x - 1, y);

            }

            // The counter advances after the group is filled, which keeps clearGrowthIndex equal
            // to the number of groups created so far.
            this.clearGrowthIndex++;
        }
    }

    //②クリア用大きくなりながら消える弾の周りの弾をいじる
    private void ClearGrowthSubSetSub(int x, int y)
    {
        // The neighbour follows the same steps as ClearDropSubSetSub, but fills the growth lists
        // and flags, so the two group kinds are tracked separately.
        clearGrowthBubbleSubList[this.clearGrowthIndex].Add(bubbleList[y][x]);
        bubbleList[y][x].clearGrowthIndex = this.clearGrowthIndex;
        bubbleList[y][x].clearGrowthSub = true;
        bubbleList[y][x].InitializeGimmick();
        bubbleList[y][x].uiSprite.color = Color.clear;

    }
    #endregion

    //===【配列が引数以内にあるかの判定】===========================================
    #region 【配列が引数以内にあるかの判定】
    private bool RangeOnlyCheck(int x, int y, int xMaxS)
    {
        // xMaxS is an exclusive column bound supplied by the caller, either mapSizeX or mapSizeX -
        // 1 depending on the target row's parity, while the row is checked against the current
        // bubbleList.Count. For example, with xMaxS 9, x = 9 returns false.
        if (x >= 0 && y >= 0 && x < xMaxS && y < bubbleList.Count)
            return true;
        return false;
    }
    #endregion

    //===【上下移動により画面に入ってくる演出の判定と処理】===========================================
    #region 【上下移動により画面に入ってくる演出の判定と処理】

    //①ゲーム画面が上に入ってくるか判定
    private void MoveObjectCheck()
    {
        // The method is driven by Time.deltaTime, so it runs per frame. Nothing moves until
        // moStartTime has counted down to zero and skillEndTimer is at most 1.
        moStartTime -= Time.deltaTime;
        // While either wait condition holds, the method returns before any movement or dialog
        // start.
        if (moStartTime > 0f || skillEndTimer > 1f)
            return;
        //Stage1ならスキップ
        if (StageType == 1)
        {
            //オープニング演出終了
            if (!firstFlg)
            {
                // firstFlg makes StartDialogSet run once, even though this branch is reached on
                // every later frame.
                StartDialogSet();
                firstFlg = true;
            }
            return;
        }

        //ゲーム画面が上に入ってくるとき
        moMoveTime += Time.deltaTime;
        if (moMoveTime > 1f)
        {
            moMoveTime = 1f;
        }
        // The step is frame-rate scaled. At moMoveSpeed 300 and a 0.016 s frame, the parent moves
        // 4.8 units this frame.
        float targetPos = moMoveSpeed * Time.deltaTime;
        if (moveUpFlg)
        {
            if (moveParent.transform.localPosition.y < moNextPosition.y)
            {
                // If a full step would pass moNextPosition.y, the position snaps to the target
                // instead, so it never overshoots.
                if (moveParent.transform.localPosition.y + targetPos <= moNextPosition.y)
                {
                    moveParent.transform.localPosition = new Vector3(moveParent.transform.localPosition.x, moveParent.transform.localPosition.y + targetPos, moveParent.transform.localPosition.z);
                }
                else
                {
                    moveParent.transform.localPosition = new Vector3(moveParent.transform.localPosition.x, moNextPosition.y, moveParent.transform.localPosition.z);
                }
            }
            else
            {
                // Once the target is reached, the speed is reset to 300 and the opening dialog
                // starts once.
                moMoveSpeed = 300f;
                if(!firstFlg)
                {
                    StartDialogSet();
                    firstFlg = true;
                }
            }
        }
        //下に移動するとき
        else
        {
            // Downward movement mirrors the upward case with the comparisons reversed, but
            // reaching the target here does not start the dialog.
            if (moveParent.transform.localPosition.y > moNextPosition.y)
            {
                if (moveParent.transform.localPosition.y - targetPos >= moNextPosition.y)
                {
                    moveParent.transform.localPosition = new Vector3(moveParent.transform.localPosition.x, moveParent.transform.localPosition.y - targetPos, moveParent.transform.localPosition.z);
                }
                else
                {
                    moveParent.transform.localPosition = new Vector3(moveParent.transform.localPosition.x, moNextPosition.y, moveParent.transform.localPosition.z);
                }
            }
            else
            {
                // Reaching the lower target only resets the speed to 300.
                moMoveSpeed = 300f;
            }
        }


        //通常終了
        if (moveParent.transform.localPosition.y < 0)
        {
            // A parent below local y 0 is clamped back to 0. This is the other place that starts
            // the opening dialog once.
            moveParent.transform.localPosition = new Vector3(moveParent.transform.localPosition.x, 0f, moveParent.transform.localPosition.z);
            if(!firstFlg)
            {
                StartDialogSet();
                firstFlg = true;
            }
            return;
        }
    }

    //②弾幕弾の一番下を最下部から一定まで入ったかの判定
    private bool MoveObjectBottom()
    {
        // Rows are scanned from the bottom up, and the condition yd > 0 means row 0 is never
        // examined.
        for (int yd = bubbleList.Count-1, yi = 0; yd > yi; yd--)
        {
            //y行目でx列目走査開始
            for (int xd = 0, xi = mapSizeX; xd < xi; xd++)
            {
                //奇数行は最終列スキップ
                if (yd % 2 == 1 && xd >= mapSizeX - 1)
                {
                    continue;
                }
                //弾が消えてたらスキップ
                if (bubbleList[yd][xd].noneFlg)
                {
                    continue;
                }
                //判定位置より下の場合
                if (bubbleList[yd][xd].transform.position.y < 0.3f)
                {
                    // The answer comes from the first occupied cell met, which is the leftmost
                    // present bubble in the lowest row that has one. It is true only if that
                    // bubble's world y is below 0.3, and false if rows 1 and up are all empty.
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }
    #endregion

    //===【シュート弾の作成】===========================================
    #region 【シュート弾の作成】

    //①「シュート弾の作成」
    private void CreateShoot()
    {
        //一度作られている弾の色を取得
        typeIntList = new List<int>();
        // Builds typeIntList as the distinct colours on the board, in scan order, which later
        // draws pick from.
        for (int y = 0, yMax1 = bubbleList.Count; y < yMax1; y++)
        {
            for (int x = 0, xMax2 = mapSizeX; x < xMax2; x++)
            {
                //奇数行は最終列スキップ
                if (y % 2 == 1 && x >= mapSizeX - 1)
                {
                    continue;
                }
                //弾が消えてたらスキップ
                if (bubbleList[y][x].noneFlg)
                {
                    continue;
                }
                //通常色の場合
                if (bubbleList[y][x].Type < 7 && !bubbleList[y][x].clearDropSub && !bubbleList[y][x].clearGrowthSub)
                {
                    // A plain bubble (Type below 7 and not part of a clearing group) adds its
                    // Type. Any other bubble adds its colorSubType, and only when that is
                    // non-zero.
                    int selectInc = bubbleList[y][x].Type;
                    bool checkBool = false;
                    for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
                    {
                        if (selectInc == typeIntList[i])
                            checkBool = true;
                    }
                    if (!checkBool)
                        typeIntList.Add(bubbleList[y][x].Type);
                }
                //特殊色の場合
                else
                {
                    if(bubbleList[y][x].colorSubType != 0)
                    {
                        int selectInc = bubbleList[y][x].colorSubType;
                        bool checkBool = false;
                        for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
                        {
                            if (selectInc == typeIntList[i])
                                checkBool = true;
                        }
                        if (!checkBool)
                            typeIntList.Add(bubbleList[y][x].colorSubType);
                    }
                }
            }
        }
        // If no colour is found, the list falls back to colour 1 so the draws below always have at
        // least one entry.
        if(typeIntList.Count == 0)
        {
            typeIntList.Add(1);
        }
        // The new shot is a copy of the shootBubble template, placed under the same parent with
        // its scale, position and rotation. It is held in shootBubbleTempNext until fired.
        ShootBall shootBubbleCreate = Instantiate<ShootBall>(shootBubble);
        shootBubbleCreate.transform.SetParent(shootBubble.transform.parent);
        shootBubbleCreate.transform.localScale = shootBubble.transform.localScale;
        shootBubbleCreate.transform.localPosition = shootBubble.transform.localPosition;
        shootBubbleCreate.transform.localEulerAngles = shootBubble.transform.localEulerAngles;
        shootBubbleTempNext = shootBubbleCreate;

        //色弾作成
        //1個目
        int setType = typeIntList[UnityEngine.Random.Range(0, typeIntList.Count)];
        //置かれている弾の色から出現頻度に応じて抽選する
        List<int> ruleIntList = new List<int>();
        // This is a weighted draw. Each board colour is repeated bubbleRuleList[colour - 1] times,
        // so colours are 1-based. For example, colours {2, 4} with weights 3 and 1 give {2, 2, 2,
        // 4}, so colour 2 has a 3 in 4 chance.
        for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
        {
            for (int ii = 0, iiMax = bubbleRuleList[typeIntList[i] - 1]; ii < iiMax; ii++)
            {
                ruleIntList.Add(typeIntList[i]);
            }
        }
        setType = ruleIntList[UnityEngine.Random.Range(0, ruleIntList.Count)];

        // Drawing a colour lowers its weight, which makes it less likely next time. Once the
        // weight falls below 1 it is restored to 5 here, whereas the later draws restore it to 1.
        bubbleRuleList[setType - 1] -= 1;
        if (bubbleRuleList[setType - 1] < 1)
            bubbleRuleList[setType - 1] = 5;
        // When a colour is already queued in the first preview slot, the shot takes that colour
        // and this draw is discarded. The fresh draw is used only when the queue is empty.
        if (shootColorSub != -1)
        {
            shootColor = shootColorSub;
        }
        else
        {
            shootColor = setType;
        }

        //2個目
        if(shootColorSub2 != -1)
        {
            // The queue shifts forward: the third slot's colour moves into the second slot. With
            // at least one move left, a dummy sprite shows the outgoing preview and
            // shootChangeTimer starts its swap animation.
            if (moves >= 1)
            {
                shootChangeDummy2_1.spriteName = shootBubbleSubUISprite.spriteName;
                shootChangeDummy2_1.gameObject.SetActive(true);
                ShootChangeObjectOff();
                shootChangeTimer = ShootChangeTime;
                shootChangeLastOneFlg = true;
            }
            shootColorSub = shootColorSub2;
            shootBubbleSubUISprite.spriteName = bubbleSpriteList[shootColorSub2].name;
        }
        else
        {
            // With no third slot, a fresh colour is drawn for the second slot. The same
            // preview-swap animation runs if a queued colour was just consumed.
            if (shootColorSub != -1 && moves >= 1)
            {
                shootChangeDummy2_1.spriteName = shootBubbleSubUISprite.spriteName;
                shootChangeDummy2_1.gameObject.SetActive(true);
                ShootChangeObjectOff();
                shootChangeTimer = ShootChangeTime;
                shootChangeLastOneFlg = true;
            }
            // The weights are rebuilt here because the first draw may have lowered one of them.
            setType = typeIntList[UnityEngine.Random.Range(0, typeIntList.Count)];
            List<int> ruleIntList2 = new List<int>();
            for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
            {
                for (int ii = 0, iiMax = bubbleRuleList[typeIntList[i] - 1]; ii < iiMax; ii++)
                {
                    ruleIntList2.Add(typeIntList[i]);
                }
            }
            setType = ruleIntList2[UnityEngine.Random.Range(0, ruleIntList2.Count)];
            //前回排出された色と同じなら再抽選
            if (setType == lastCreateType)
            {
                // A repeat of lastCreateType is redrawn up to twice. These redraws use
                // ruleIntList, which was built before the first draw's weight change, so the same
                // colour can still come back.
                setType = ruleIntList[UnityEngine.Random.Range(0, ruleIntList.Count)];
            }
            //前回排出された色と同じなら再抽選
            if (setType == lastCreateType)
            {
                setType = ruleIntList[UnityEngine.Random.Range(0, ruleIntList.Count)];
            }
            //連続発生カウント更新
            for (int i = 0, iMax = chainIntList.Count; i < iMax; i++)
            {
                // chainIntList counts draws since each colour last appeared. The drawn colour is
                // reset to 0 and every other colour goes up by 1.
                if (i == setType - 1)
                {
                    chainIntList[i] = 0;
                }
                else
                {
                    chainIntList[i] = chainIntList[i] + 1;
                }
            }
            // A board colour with a count above 5, meaning it was missed 6 times in a row, is
            // forced. If several qualify, the last one in typeIntList order wins.
            for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
            {
                //6回以上出ていない色は強制的に出す
                if (chainIntList[typeIntList[i] - 1] > 5)
                {
                    setType = typeIntList[i];
                    chainIntList[typeIntList[i] - 1] = 0;
                }
            }

            lastCreateType = setType;

            // Here the weight is kept at a minimum of 1 rather than restored to 5, so a colour
            // drawn often settles at weight 1.
            bubbleRuleList[setType - 1] -= 1;
            if (bubbleRuleList[setType - 1] < 1)
                bubbleRuleList[setType - 1] = 1;

            shootColorSub = setType;
            shootBubbleSubUISprite.spriteName = bubbleSpriteList[shootColorSub].name;
        }

        //3個目
        if (itemThreeShootFlg)
        {
            // With the third slot active and at least three moves left, the previous third-slot
            // sprite is kept on a dummy object so the swap can be animated.
            if (moves >= 3 && shootColorSub2 != -1)
            {
                shootChangeDummy3_2.spriteName = shootBubbleSub2UISprite.spriteName;
                shootChangeDummy3_2.gameObject.SetActive(true);
                shootChangeThreeKeepFlg = true;
            }

            // The third slot gets its own weighted draw from freshly rebuilt weights, with no
            // repeat check and no chain forcing.
            setType = typeIntList[UnityEngine.Random.Range(0, typeIntList.Count)];
            ruleIntList = new List<int>();
            for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
            {
                for (int ii = 0, iiMax = bubbleRuleList[typeIntList[i] - 1]; ii < iiMax; ii++)
                {
                    ruleIntList.Add(typeIntList[i]);
                }
            }
            setType = ruleIntList[UnityEngine.Random.Range(0, ruleIntList.Count)];

            bubbleRuleList[setType - 1] -= 1;
            if (bubbleRuleList[setType - 1] < 1)
                bubbleRuleList[setType - 1] = 1;

            shootColorSub2 = setType;
            shootBubbleSub2UISprite.spriteName = bubbleSpriteList[shootColorSub2].name;
        }
        else
        {
            // Without itemThreeShootFlg, the third preview is hidden.
            shootBubbleSub2UISprite.gameObject.SetActive(false);
        }
        // The shot is given the sprite at index shootColor, so colour numbers double as indices
        // into bubbleSpriteList.
        shootBubbleCreate.Initilize(bubbleSpriteList[shootColor], shootColor);
        shootBubbleCreate.sphereCollider.isTrigger = true;
        // Preview slots are hidden when fewer moves remain than slots. With one move left both
        // previews go, and with two left only the third goes.
        if(moves <=1)
        {
            shootBubbleSubUISprite.gameObject.SetActive(false);
        }
        if(moves <= 2)
        {
            shootBubbleSub2UISprite.gameObject.SetActive(false);
        }
        reflectFlg = false;

        //ブーストが使われていた場合、効果作成
        if (BoostRetryFlg)
        {
            // The new shot also becomes the current one, shootBubbleTemp, before the boost effect
            // is applied.
            shootBubbleTemp = shootBubbleTempNext;
            List<int> boostList = new List<int>();
            // The boost pool repeats each kind as many times as its server count. For example,
            // counts 2, 1 and 1 give {1, 1, 2, 3}, so the all-colour match has a 50% chance.
            for (int i = 0, iMax = ServerKeyGet.ServerBoostAl; i < iMax; i++)
            {
                boostList.Add(1);
            }
            for (int i = 0, iMax = ServerKeyGet.ServerBoostCC; i < iMax; i++)
            {
                boostList.Add(2);
            }
            for (int i = 0, iMax = ServerKeyGet.ServerBoostPe; i < iMax; i++)
            {
                boostList.Add(3);
            }

            int incentiveType = UnityEngine.Random.Range(0, boostList.Count);
            switch (boostList[incentiveType])
            {
                //全色マッチ発動
                case 1:
                    // The held item count is raised by one for the item call and lowered right
                    // after, so the net change made here to ItemAlmightyHave is zero.
                    ItemAlmightyHave++;
                    ItemUseAlmightyButton();
                    ItemAlmightyHave--;
                    itemIncentiveFlg = true;
                    otherColorChange1.SetActive(true);
                    otherColorChange2.SetActive(true);
                    thisColorChange.SetActive(true);
                    break;
                //色変え発動
                case 2:
                    // The colour-change boost only sets boostColorChange here, with no item call
                    // and no change to the marker objects.
                    boostColorChange = true;
                    break;
                //貫通発動
                case 3:
                    ItemPenetrationHave++;
                    ItemUsePenetrateButton();
                    ItemPenetrationHave--;
                    itemIncentiveFlg = true;
                    otherColorChange1.SetActive(true);
                    otherColorChange2.SetActive(true);
                    thisColorChange.SetActive(true);
                    break;
            }

            shootBubbleTempNext.sphereCollider.isTrigger = true;
            // BoostRetryFlg is cleared so the boost applies to this one shot only, and
            // itemIncentiveSendFlg marks that a boost was granted.
            BoostRetryFlg = false;
            itemIncentiveSendFlg = true;
        }
    }
    #endregion

    //===【残る弾の色チェック】===========================================
    #region 【残る弾の色チェック】
    private void RestBubbleCheck()
    {
        // This local list shadows the typeIntList field and is rebuilt with the same colour rules
        // as in CreateShoot.
        List<int> typeIntList = new List<int>();
        for (int y = 0, yMax1 = bubbleList.Count; y < yMax1; y++)
        {
            for (int x = 0, xMax2 = mapSizeX; x < xMax2; x++)
            {
                //奇数行は最終列スキップ
                if (y % 2 == 1 && x >= mapSizeX - 1)
                {
                    continue;
                }
                //弾が消えてたらスキップ
                if (bubbleList[y][x].noneFlg)
                {
                    continue;
                }
                //通常色の場合
                if (bubbleList[y][x].Type < 7 && !bubbleList[y][x].clearDropSub && !bubbleList[y][x].clearGrowthSub)
                {
                    int selectInc = bubbleList[y][x].Type;
                    bool checkBool = false;
                    for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
                    {
                        if (selectInc == typeIntList[i])
                            checkBool = true;
                    }
                    if (!checkBool)
                        typeIntList.Add(bubbleList[y][x].Type);
                }
                //特殊色の場合
                else
                {
                    if (bubbleList[y][x].colorSubType != 0)
                    {
                        int selectInc = bubbleList[y][x].colorSubType;
                        bool checkBool = false;
                        for (int i = 0, iMax = typeIntList.Count; i < iMax; i++)
                        {
                            if (selectInc == typeIntList[i])
                                checkBool = true;
                        }
                        if (!checkBool)
                            typeIntList.Add(bubbleList[y][x].colorSubType);
                    }
                }
            }
        }
        // With no colour left on the board, the queued colours are left as they are.
        if (typeIntList.Count == 0)
        {
            return;
        }
        // Counts how many board bubbles match the current shot, the second slot and the third
        // slot. A zero count means that colour can no longer match anything.
        int nextCount = 0, shootCount = 0, shootCount2 = 0;
        for (int y = 0, yMax1 = bubbleList.Count; y < yMax1; y++)
        {
            for (int x = 0, xMax2 = mapSizeX; x < xMax2; x++)
            {
                //奇数行は最終列スキップ
                if (y % 2 == 1 && x >= mapSizeX - 1)
                {
                    continue;
                }
                //弾が消えてたらスキップ
                if (bubbleList[y][x].noneFlg)
                {
                    continue;
                }
                //通常色の場合
                if (bubbleList[y][x].Type < 7 && !bubbleList[y][x].clearDropSub && !bubbleList[y][x].clearGrowthSub)
                {
                    if (shootBubbleTempNext.Type == bubbleList[y][x].Type)
                    {
                        nextCount++;
                    }
                    if (shootColorSub == bubbleList[y][x].Type)
                    {
                        shootCount++;
                    }
                    if (shootColorSub2 == bubbleList[y][x].Type)
                    {
                        shootCount2++;
                    }
                }
                //特殊色の場合
                else
                {
                    if (bubbleList[y][x].colorSubType != 0)
                    {
                        if (shootBubbleTempNext.Type == bubbleList[y][x].colorSubType)
                        {
                            nextCount++;
                        }
                        if (shootColorSub == bubbleList[y][x].colorSubType)
                        {
                            shootCount++;
                        }
                        if (shootColorSub2 == bubbleList[y][x].colorSubType)
                        {
                            shootCount2++;
                        }
                    }
                }
            }
        }
        // A colour with no matches is replaced by a uniform random pick from the colours present,
        // with no weights. The current shot's Initilize call and shootColor are both updated.
        if (nextCount == 0)
        {
            int nextType = typeIntList[UnityEngine.Random.Range(0, typeIntList.Count)];
            shootColor = nextType;
            shootBubbleTempNext.Initilize(bubbleSpriteList[nextType], nextType);
        }
        if (shootCount == 0)
        {
            shootColorSub = typeIntList[UnityEngine.Random.Range(0, typeIntList.Count)];
            shootBubbleSubUISprite.spriteName = bubbleSpriteList[shootColorSub].name;
        }
        // The third slot is only repaired while it is in use, since -1 marks it as empty.
        if (shootColorSub2 != -1 && shootCount2 == 0)
        {
            shootColorSub2 = typeIntList[UnityEngine.Random.Range(0, typeIntList.Count)];
            shootBubbleSub2UISprite.spriteName = bubbleSpriteList[shootColorSub2].name;
        }
    }
    #endregion
    //===【起動時の揃え無し弾の設置】===========================================
    #region 【起動時の揃え無し弾の設置】

    //①「起動時の揃え無し弾の設置」
    private void GenerateBubbleFirst()
    {
        // Builds mapSizeY rows from the bubble template. Each odd row is shifted 20.5 local units
        // right and has one cell fewer, which is the layout every other method assumes.
        for (int y = 0, yMax = mapSizeY; y < yMax; y++)
        {
            List<Bubble> bubbleListSub = new List<Bubble>();
            for (int x = 0, xMax = mapSizeX; x < xMax; x++)
            {
                float fX = 20.5f;
                if (y % 2 == 1)
                {
                    //奇数行は最終列スキップ
                    if (x >= mapSizeX - 1)
                    {
                        continue;
                    }
                }
                else
                {
                    fX = 0f;
                }
                Bubble createBubble = Instantiate<Bubble>(bubble);
                createBubble.transform.SetParent(bubble.transform.parent);
                createBubble.transform.localScale = bubble.transform.localScale;
                // Cell position is template position + x * RangeX (+20.5 on odd rows), and y drops
                // by RangeY per row. For example, with RangeX 41, cell (2, 1) sits 102.5 units
                // right of the template.
                createBubble.transform.localPosition = new Vector3(bubble.transform.localPosition.x + x * RangeX + fX, bubble.transform.localPosition.y - y * RangeY, bubble.transform.localPosition.z);
                // Random.Range with ints excludes the upper bound, so the index runs from 0 to
                // Count - 1 and is also passed as the bubble's type.
                int imageSelect = UnityEngine.Random.Range(0, bubbleSpriteList.Count);
                createBubble.Initilize(bubbleSpriteList[imageSelect], imageSelect, x, y);
                createBubble.gameObject.SetActive(true);
                bubbleListSub.Add(createBubble);
            }
            bubbleList.Add(bubbleListSub);

        }
        // positionCount records how many rows were created.
        positionCount = mapSizeY;
    }
    #endregion

    //===【玉が当たった時の一連の処理】===========================================
    #region 【玉が当たった時の一連の処理】

    //①玉が当たった時の一連の処理
    public void HitBubble(int xT, int yT, bool penetrate)
    {
        //①弾幕弾の処理
        //※以下の条件で弾幕弾の配置位置を探索
        // 1.シュート弾がぶつかった弾幕弾行で、どの弾幕弾とぶつかったか
        // 2.ぶつかった弾が奇数行か偶数行か
        // 3.また、ぶつかり方がXのプラス方面かマイナス方面か

        if (shootBubbleTemp == null)
        {
            // Without a current shot, nothing is placed and BubbleHitCall is not reached.
            return;
        }
        // Every grid cell gets its collider enabled again, including empty ones, before placement
        // starts.
        for (int y = 0, yMax = bubbleList.Count; y < yMax; y++)
        {
            for (int x = 0, xMax = mapSizeX; x < xMax; x++)
            {
                //奇数行は最終列スキップ
                if (y % 2 == 1 && x >= mapSizeX - 1)
                {
                    continue;
                }
                bubbleList[y][x].sphereCollider.enabled = true;
            }
        }
        // A penetrating shot places nothing and runs no match checks unless skillSetFlg is set. It
        // only gets the collider reset and BubbleHitCall.
        if (!penetrate || skillSetFlg)
        {
            generateX = 0;
            generateY = 0;
            // The target row is the one below the hit bubble. The column depends on which side the
            // shot struck, as worked out below.
            generateY = yT + 1;
            //ここからX方向の処理
            //シュート弾がぶつかった位置からX方向の権利判定設定
            if (shootBubbleTemp.transform.position.x > bubbleList[yT][xT].transform.position.x)
            {
                // Struck from the right on an odd row, the lower-right cell in the even row below
                // is xT + 1. On an even row it is xT in the shorter odd row, pulled back to xT - 1
                // at the last column, for example xT 9 becomes 8 when mapSizeX is 10.
                if (yT % 2 == 1)
                {
                    generateX = xT + 1;
                }
                else
                {
                    generateX = xT;
                    if (xT >= mapSizeX - 1)
                    {
                        generateX = xT - 1;
                    }
                }
            }
            else
            {
                // Struck from the left, the lower-left cell is xT below an odd row and xT - 1
                // below an even row. xT 0 on an even row stays 0 instead of going to -1.
                if (yT % 2 == 1)
                {
                    generateX = xT;
                }
                else
                {
                    generateX = xT - 1;
                    if (xT - 1 < 0)
                    {
                        generateX = xT;
                    }
                }
            }

            //最下部にくっついた場合
            if (yT >= bubbleList.Count - 1)
            {
                // A hit on the bottom row appends a whole new row with the parity of yT + 1. Only
                // the generateX cell is shown, and the rest are inactive and flagged noneFlg.
                List<Bubble> bubbleListSub = new List<Bubble>();
                for (int x = 0, xMax = mapSizeX; x < xMax; x++)
                {
                    float fX = 20.5f;
                    if ((yT + 1) % 2 == 1)
                    {
                        //奇数行は最終列スキップ
                        if (x >= mapSizeX - 1)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        fX = 0f;
                    }
                    Bubble createBubble = Instantiate<Bubble>(bubble);
                    createBubble.transform.SetParent(bubble.transform.parent);
                    createBubble.transform.localScale = bubble.transform.localScale;
                    createBubble.transform.localPosition = new Vector3(bubble.transform.localPosition.x + x * RangeX + fX, bubble.transform.localPosition.y - (yT + 1) * RangeY, bubble.transform.localPosition.z);
                    // Shot types 10, 11 and 100 are placed as colour 1. Other types keep their own
                    // type as the sprite index.
                    int imageSelect = shootBubbleTemp.Type;
                    //ブラックホール弾はぶつけた先が通常色に化ける
                    if (shootBubbleTemp.Type == 10 || shootBubbleTemp.Type == 11 || shootBubbleTemp.Type == 100)
                    {
                        imageSelect = 1;
                    }
                    createBubble.Initilize(bubbleSpriteList[imageSelect], imageSelect, x, generateY);
                    if (generateX == x)
                    {
                        createBubble.gameObject.SetActive(true);
                    }
                    else
                    {
                        createBubble.gameObject.SetActive(false);
                        createBubble.noneFlg = true;
                    }
                    bubbleListSub.Add(createBubble);

                    // In skill mode the new row is created with every cell hidden and empty, so
                    // the grid grows without a placed bubble.
                    if (skillSetFlg)
                    {
                        createBubble.gameObject.SetActive(false);
                        createBubble.noneFlg = true;
                    }
                }
                bubbleList.Add(bubbleListSub);

            }
            else
            {
                //一番近い空き位置を探して、弾幕弾を配置する

                int Chouseni = 0;
                // Searches all empty cells for the one nearest the shot in world space. The search
                // starts at distance 100, and if no empty cell is closer the result stays (0, 0).
                int Chouseni2 = 0;
                float dist = 100f;
                for (int y = 0, yMax = bubbleList.Count; y < yMax; y++)
                {
                    for (int x = 0, xMax = mapSizeX; x < xMax; x++)
                    {
                        //奇数行は最終列スキップ
                        if (y % 2 == 1 && x >= mapSizeX - 1)
                        {
                            continue;
                        }
                        if (!bubbleList[y][x].noneFlg)
                        {
                            continue;
                        }
                        if (Vector3.Distance(shootBubbleTemp.transform.position, bubbleList[y][x].transform.position) < dist)
                        {
                            Chouseni = y;
                            Chouseni2 = x;
                            dist = Vector3.Distance(shootBubbleTemp.transform.position, bubbleList[y][x].transform.position);
                        }
                    }
                }
                // The old empty cell is replaced in bubbleList by a new bubble copying its parent,
                // position and rotation. The new bubble is given the nearest cell's coordinates.
                if (!penetrate && !skillSetFlg)
                {
                    Bubble createBubble = Instantiate<Bubble>(bubble);
                    createBubble.transform.SetParent(bubbleList[Chouseni][Chouseni2].transform.parent);
                    createBubble.transform.localScale = bubble.transform.localScale;
                    createBubble.transform.localPosition = bubbleList[Chouseni][Chouseni2].transform.localPosition;
                    createBubble.transform.eulerAngles = bubbleList[Chouseni][Chouseni2].transform.eulerAngles;
                    int imageSelect = shootBubbleTemp.Type;
                    //ブラックホール弾はぶつけた先が通常色に化ける
                    if (shootBubbleTemp.Type == 10 || shootBubbleTemp.Type == 11 || shootBubbleTemp.Type == 100)
                    {
                        imageSelect = 1;
                    }
                    createBubble.Initilize(bubbleSpriteList[imageSelect], imageSelect, Chouseni2, Chouseni);
                    createBubble.gameObject.SetActive(true);
                    bubbleList[Chouseni][Chouseni2] = createBubble;
                }
                // In this branch the side-based generateX worked out above is overwritten by the
                // nearest empty cell, so that value only matters for the bottom-row case.
                generateX = Chouseni2;
                generateY = Chouseni;
            }
            // sameCount is reset to zero before the match check starts from the placed cell.
            sameCount = 0;
            if (!skillSetFlg)
            {
                // Skill mode skips the match check. The shot's almightyFlg is passed along so the
                // check can treat it as matching any colour.
                DeleteBubbleCheck(generateX, generateY, shootBubbleTemp.almightyFlg);
            }
            // Gimmick reactions run for the chosen cell in both normal and skill mode.
            GimmickCheckHitAfter(generateX, generateY);
        }
        // BubbleHitCall runs on every hit that gets past the null check, including penetrating
        // shots that placed nothing.
        BubbleHitCall();
    }
    #endregion

    #endregion
}
