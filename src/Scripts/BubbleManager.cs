/*
 * Part of the bubble board controller that runs the special-bubble gimmicks on a hex grid held in
 * bubbleList, indexed [row][column], where odd rows have one fewer usable cell (mapSizeX - 1) than
 * even rows (mapSizeX). Most methods walk the six neighbours of a cell with row-parity offsets and
 * a range helper, then rotate bubbles, recolour them, spread infection, grow clear-growth bubbles
 * or queue EraseBubble copies in eraseBubbleList, using gimmickDeleteCheckFlg to skip bubbles
 * already queued. Clear growth spans two calls: ClearGrowthNextSub marks targets in
 * clearGrowthNextBubbleList, and the next ClearGrowthNext turns those targets into growth bubbles
 * before choosing new ones. The rest sets the board's scroll target, records a tap position and
 * rebuilds aiming lines.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BubbleManager : MonoBehaviour
{
	/// <summary>
	/// When (x, y) holds a RotateLeft bubble, moves each of its six neighbours one step along the
	/// ring around it, updating both list slots and world positions. No range checks are made, so
	/// the caller must pass a cell whose six neighbours all lie inside bubbleList. Empty cells
	/// (noneFlg) are moved like any other bubble.
	/// </summary>
	private void RotateLeftCheck(int x, int y)
	{
		if (this.bubbleList[y][x].BubType != Bubble.BubbleType.RotateLeft)
		{
			return;
		}
		// Odd rows are shifted, so their upper and lower neighbours sit at columns x and x+1; even
		// rows use x-1 and x.
		if (y % 2 == 1)
		{
			// All six positions and references are read into locals before any write, so each
			// assignment below still sees the ring's original layout.
			Vector3 position = this.bubbleList[y - 1][x].transform.position;
			Bubble bubble = this.bubbleList[y - 1][x];
			Vector3 position2 = this.bubbleList[y - 1][x + 1].transform.position;
			Bubble bubble2 = this.bubbleList[y - 1][x + 1];
			Vector3 position3 = this.bubbleList[y][x + 1].transform.position;
			Bubble bubble3 = this.bubbleList[y][x + 1];
			Vector3 position4 = this.bubbleList[y + 1][x + 1].transform.position;
			Bubble bubble4 = this.bubbleList[y + 1][x + 1];
			Vector3 position5 = this.bubbleList[y + 1][x].transform.position;
			Bubble bubble5 = this.bubbleList[y + 1][x];
			Vector3 position6 = this.bubbleList[y][x - 1].transform.position;
			Bubble bubble6 = this.bubbleList[y][x - 1];
			// Ring order is (x,y-1), (x+1,y-1), (x+1,y), (x+1,y+1), (x,y+1), (x-1,y); each bubble
			// takes the position of the next cell in that order, and the last one wraps to the
			// first.
			this.bubbleList[y - 1][x].transform.position = position6;
			this.bubbleList[y - 1][x + 1].transform.position = position;
			this.bubbleList[y][x + 1].transform.position = position2;
			this.bubbleList[y + 1][x + 1].transform.position = position3;
			this.bubbleList[y + 1][x].transform.position = position4;
			this.bubbleList[y][x - 1].transform.position = position5;
			// The list slots are updated to match, so the bubble drawn at a cell is also the one
			// stored at that index.
			this.bubbleList[y - 1][x] = bubble6;
			this.bubbleList[y - 1][x + 1] = bubble;
			this.bubbleList[y][x + 1] = bubble2;
			this.bubbleList[y + 1][x + 1] = bubble3;
			this.bubbleList[y + 1][x] = bubble4;
			this.bubbleList[y][x - 1] = bubble5;
		}
		else
		{
			// Same one-step shift for an even row, with the ring (x-1,y-1), (x,y-1), (x+1,y),
			// (x,y+1), (x-1,y+1), (x-1,y).
			Vector3 position7 = this.bubbleList[y - 1][x - 1].transform.position;
			Bubble bubble7 = this.bubbleList[y - 1][x - 1];
			Vector3 position8 = this.bubbleList[y - 1][x].transform.position;
			Bubble bubble8 = this.bubbleList[y - 1][x];
			Vector3 position9 = this.bubbleList[y][x + 1].transform.position;
			Bubble bubble9 = this.bubbleList[y][x + 1];
			Vector3 position10 = this.bubbleList[y + 1][x].transform.position;
			Bubble bubble10 = this.bubbleList[y + 1][x];
			Vector3 position11 = this.bubbleList[y + 1][x - 1].transform.position;
			Bubble bubble11 = this.bubbleList[y + 1][x - 1];
			Vector3 position12 = this.bubbleList[y][x - 1].transform.position;
			Bubble bubble12 = this.bubbleList[y][x - 1];
			this.bubbleList[y - 1][x - 1].transform.position = position12;
			this.bubbleList[y - 1][x].transform.position = position7;
			this.bubbleList[y][x + 1].transform.position = position8;
			this.bubbleList[y + 1][x].transform.position = position9;
			this.bubbleList[y + 1][x - 1].transform.position = position10;
			this.bubbleList[y][x - 1].transform.position = position11;
			this.bubbleList[y - 1][x - 1] = bubble12;
			this.bubbleList[y - 1][x] = bubble7;
			this.bubbleList[y][x + 1] = bubble8;
			this.bubbleList[y + 1][x] = bubble9;
			this.bubbleList[y + 1][x - 1] = bubble10;
			this.bubbleList[y][x - 1] = bubble11;
		}
	}

	/// <summary>
	/// When (xT, yT) holds a ChangeColorMyself bubble, recolours it to a colour picked at random
	/// from those on the board. The scan gathers each distinct Type below 7 from non-empty cells,
	/// so every colour present has the same chance however many bubbles carry it. With no such
	/// bubble the gimmick is left unchanged.
	/// </summary>
	private void ChangeColorMyselfCheck(int xT, int yT)
	{
		if (this.bubbleList[yT][xT].BubType != Bubble.BubbleType.ChangeColorMyself)
		{
			return;
		}
		List<int> list = new List<int>();
		int i = 0;
		int count = this.bubbleList.Count;
		while (i < count)
		{
			int j = 0;
			int num = this.mapSizeX;
			while (j < num)
			{
				// Odd rows have one fewer usable column, so their last index (mapSizeX - 1) is
				// skipped.
				if (i % 2 != 1 || j < this.mapSizeX - 1)
				{
					if (!this.bubbleList[i][j].noneFlg)
					{
						// Only types below 7 are gathered as colours; types 7 and up are left out.
						if (this.bubbleList[i][j].Type < 7)
						{
							int type = this.bubbleList[i][j].Type;
							bool flag = false;
							int k = 0;
							int count2 = list.Count;
							// Linear scan keeps the list free of duplicates.
							while (k < count2)
							{
								if (type == list[k])
								{
									flag = true;
								}
								k++;
							}
							if (!flag)
							{
								list.Add(this.bubbleList[i][j].Type);
							}
						}
					}
				}
				j++;
			}
			i++;
		}
		if (list.Count == 0)
		{
			return;
		}
		// Random.Range with ints excludes its upper bound, so the index runs from 0 to Count - 1.
		// The chosen type is used both as the sprite index and as the colour passed to
		// InitializeGimmick.
		int num2 = list[UnityEngine.Random.Range(0, list.Count)];
		this.bubbleList[yT][xT].InitializeGimmick(this.bubbleSpriteList[num2], 0, num2);
	}

	/// <summary>
	/// Lets an Infection bubble spread once: picks one existing neighbour at random and, if it is a
	/// plain colour, turns it into an infection bubble. hitPointCheck marks a bubble that has
	/// already spread, so both the source and the newly infected bubble are skipped until that flag
	/// is cleared.
	/// </summary>
	private void InfectionCheck(int x, int y)
	{
		if (this.bubbleList[y][x].BubType != Bubble.BubbleType.Infection)
		{
			return;
		}
		if (this.bubbleList[y][x].hitPointCheck)
		{
			return;
		}
		List<Bubble> list = new List<Bubble>();
		// RangeCheck gets mapSizeX for even target rows and mapSizeX - 1 for odd ones, matching
		// the shorter odd rows.
		if (y % 2 == 1)
		{
			if (this.RangeCheck(x, y - 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y - 1][x]);
			}
			if (this.RangeCheck(x + 1, y - 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y - 1][x + 1]);
			}
			if (this.RangeCheck(x + 1, y, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y][x + 1]);
			}
			if (this.RangeCheck(x + 1, y + 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y + 1][x + 1]);
			}
			if (this.RangeCheck(x, y + 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y + 1][x]);
			}
			if (this.RangeCheck(x - 1, y, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y][x - 1]);
			}
		}
		else
		{
			if (this.RangeCheck(x - 1, y - 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y - 1][x - 1]);
			}
			if (this.RangeCheck(x, y - 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y - 1][x]);
			}
			if (this.RangeCheck(x + 1, y, this.mapSizeX))
			{
				list.Add(this.bubbleList[y][x + 1]);
			}
			if (this.RangeCheck(x, y + 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y + 1][x]);
			}
			if (this.RangeCheck(x - 1, y + 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y + 1][x - 1]);
			}
			if (this.RangeCheck(x - 1, y, this.mapSizeX))
			{
				list.Add(this.bubbleList[y][x - 1]);
			}
		}
		// A chosen neighbour of type 7 or above is not converted, and no other neighbour is tried.
		if (list.Count > 0)
		{
			this.InfectionCheckSub(list[UnityEngine.Random.Range(0, list.Count)]);
		}
		// Set even when nothing was converted, so an isolated infection bubble stops trying.
		this.bubbleList[y][x].hitPointCheck = true;
	}

	/// <summary>
	/// Converts a colour bubble (Type below 7) to type 19, with sprite 19, at its own grid position
	/// and plays the normal effect; other types are left alone. Setting hitPointCheck here keeps
	/// the new infection bubble from spreading again in the same pass.
	/// </summary>
	private void InfectionCheckSub(Bubble b)
	{
		if (b.Type < 7)
		{
			b.Initilize(this.bubbleSpriteList[19], 19, b.PositionX, b.PositionY);
			b.hitPointCheck = true;
			this.NormalEffectSet(b);
		}
	}

	/// <summary>
	/// Flood-fills the group of linked Infection bubbles starting at (x, y), appending each found
	/// bubble to bList through InfectiontCheckDeleteSub and recursing from it. After its neighbours
	/// are explored, each call tests the list: with five or more non-null entries every listed
	/// bubble is flagged and copied into an EraseBubble, and moStartTime is set to 1.
	/// </summary>
	private void InfectionCheckDelete(int x, int y, List<Bubble> bList)
	{
		if (this.bubbleList[y][x].BubType != Bubble.BubbleType.Infection)
		{
			return;
		}
		if (y % 2 == 1)
		{
			if (this.InfectiontCheckDeleteSub(x, y - 1, this.mapSizeX, bList))
			{
				this.InfectionCheckDelete(x, y - 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x + 1, y - 1, this.mapSizeX, bList))
			{
				this.InfectionCheckDelete(x + 1, y - 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x + 1, y, this.mapSizeX - 1, bList))
			{
				this.InfectionCheckDelete(x + 1, y, bList);
			}
			if (this.InfectiontCheckDeleteSub(x + 1, y + 1, this.mapSizeX, bList))
			{
				this.InfectionCheckDelete(x + 1, y + 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x, y + 1, this.mapSizeX, bList))
			{
				this.InfectionCheckDelete(x, y + 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x - 1, y, this.mapSizeX - 1, bList))
			{
				this.InfectionCheckDelete(x - 1, y, bList);
			}
		}
		else
		{
			if (this.InfectiontCheckDeleteSub(x - 1, y - 1, this.mapSizeX - 1, bList))
			{
				this.InfectionCheckDelete(x - 1, y - 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x, y - 1, this.mapSizeX - 1, bList))
			{
				this.InfectionCheckDelete(x, y - 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x + 1, y, this.mapSizeX, bList))
			{
				this.InfectionCheckDelete(x + 1, y, bList);
			}
			if (this.InfectiontCheckDeleteSub(x, y + 1, this.mapSizeX - 1, bList))
			{
				this.InfectionCheckDelete(x, y + 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x - 1, y + 1, this.mapSizeX - 1, bList))
			{
				this.InfectionCheckDelete(x - 1, y + 1, bList);
			}
			if (this.InfectiontCheckDeleteSub(x - 1, y, this.mapSizeX, bList))
			{
				this.InfectionCheckDelete(x - 1, y, bList);
			}
		}
		// This runs at every recursion level as calls unwind, so the deepest call that sees more
		// than four entries queues the erase first.
		if (bList.Count > 0)
		{
			int num = 0;
			int i = 0;
			int count = bList.Count;
			while (i < count)
			{
				if (!(bList[i] == null))
				{
					num++;
				}
				i++;
			}
			// Example: four entries leave the group in place; a fifth makes num 5 and the whole
			// list is queued.
			if (num > 4)
			{
				int j = 0;
				int count2 = bList.Count;
				while (j < count2)
				{
					if (!(bList[j] == null))
					{
						// An entry already flagged means an inner call has queued this list, so
						// the method returns here instead of creating duplicate EraseBubble
						// copies; the infectionCheck line at the end is then skipped for this
						// cell.
						if (bList[j].gimmickDeleteCheckFlg)
						{
							return;
						}
						bList[j].gimmickDeleteCheckFlg = true;
						// The erase copy is cloned from eraseOriginal, placed under the same
						// parent with its scale and position, then initialised with the bubble's
						// grid cell, type, colour sub-type and world position.
						EraseBubble eraseBubble = UnityEngine.Object.Instantiate<EraseBubble>(this.eraseOriginal);
						eraseBubble.transform.SetParent(this.eraseOriginal.transform.parent);
						eraseBubble.transform.localScale = this.eraseOriginal.transform.localScale;
						eraseBubble.transform.position = this.eraseOriginal.transform.position;
						eraseBubble.Initialize(bList[j].PositionX, bList[j].PositionY, bList[j].Type, bList[j].colorSubType, bList[j].transform.position);
						this.eraseBubbleList.Add(eraseBubble);
					}
					j++;
				}
				this.moStartTime = 1f;
			}
		}
		// Marks the start cell as visited; neighbours are marked when InfectiontCheckDeleteSub
		// adds them.
		this.bubbleList[y][x].infectionCheck = true;
	}

	/// <summary>
	/// Accepts a neighbour only if it is in range, not empty, an Infection bubble, not already
	/// queued for erase and not yet visited. Marking infectionCheck before returning true is what
	/// stops the recursion in InfectionCheckDelete from revisiting a cell without end.
	/// </summary>
	private bool InfectiontCheckDeleteSub(int x, int y, int xMaxS, List<Bubble> bList)
	{
		if (x >= 0 && y >= 0 && x < xMaxS && y < this.bubbleList.Count && !this.bubbleList[y][x].noneFlg && this.bubbleList[y][x].BubType == Bubble.BubbleType.Infection && !this.bubbleList[y][x].gimmickDeleteCheckFlg && !this.bubbleList[y][x].infectionCheck)
		{
			this.bubbleList[y][x].infectionCheck = true;
			bList.Add(this.bubbleList[y][x]);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Handles a cell that belongs to a clear-growth group (clearGrowthSub): redirects to the
	/// group's entry in clearGrowthBubbleList and, if that bubble's colorSubType equals the Type of
	/// the bubble at (generateX, generateY), queues erases for that bubble, the growth bubble and
	/// each existing neighbour of the growth bubble. Nothing happens if the cell or the group's
	/// bubble is already queued.
	/// </summary>
	private void ClearGrowthDelete(int x, int y)
	{
		if (!this.bubbleList[y][x].clearGrowthSub)
		{
			return;
		}
		if (this.bubbleList[y][x].gimmickDeleteCheckFlg)
		{
			return;
		}
		if (this.clearGrowthBubbleList[this.bubbleList[y][x].clearGrowthIndex].gimmickDeleteCheckFlg)
		{
			return;
		}
		int clearGrowthIndex = this.bubbleList[y][x].clearGrowthIndex;
		// From here x and y are the group bubble's cell, not the one passed in.
		x = this.clearGrowthBubbleList[clearGrowthIndex].PositionX;
		y = this.clearGrowthBubbleList[clearGrowthIndex].PositionY;
		if (this.bubbleList[y][x].colorSubType != this.bubbleList[this.generateY][this.generateX].Type)
		{
			return;
		}
		// ClearGrowthDeleteSub skips cells already queued, so repeated hits on one group add no
		// extra erases.
		this.ClearGrowthDeleteSub(this.generateX, this.generateY);
		this.ClearGrowthDeleteSub(x, y);
		// Each successful clear adds to clearGrowthCount and nonGimmickCt, shows the logo effect
		// at index 7 if it is hidden, and takes 600 from score.
		this.clearGrowthCount++;
		if (!this.logoEffectList[7].gameObject.activeSelf)
		{
			this.logoEffectList[7].gameObject.SetActive(true);
		}
		this.nonGimmickCt++;
		this.score -= 600;
		// Neighbours use the same parity offsets as the other walks; RangeOnlyCheck receives the
		// width of the target row.
		if (y % 2 == 1)
		{
			if (this.RangeOnlyCheck(x, y - 1, this.mapSizeX))
			{
				this.ClearGrowthDeleteSub(x, y - 1);
			}
			if (this.RangeOnlyCheck(x + 1, y - 1, this.mapSizeX))
			{
				this.ClearGrowthDeleteSub(x + 1, y - 1);
			}
			if (this.RangeOnlyCheck(x + 1, y, this.mapSizeX - 1))
			{
				this.ClearGrowthDeleteSub(x + 1, y);
			}
			if (this.RangeOnlyCheck(x + 1, y + 1, this.mapSizeX))
			{
				this.ClearGrowthDeleteSub(x + 1, y + 1);
			}
			if (this.RangeOnlyCheck(x, y + 1, this.mapSizeX))
			{
				this.ClearGrowthDeleteSub(x, y + 1);
			}
			if (this.RangeOnlyCheck(x - 1, y, this.mapSizeX - 1))
			{
				this.ClearGrowthDeleteSub(x - 1, y);
			}
		}
		else
		{
			if (this.RangeOnlyCheck(x - 1, y - 1, this.mapSizeX - 1))
			{
				this.ClearGrowthDeleteSub(x - 1, y - 1);
			}
			if (this.RangeOnlyCheck(x, y - 1, this.mapSizeX - 1))
			{
				this.ClearGrowthDeleteSub(x, y - 1);
			}
			if (this.RangeOnlyCheck(x + 1, y, this.mapSizeX))
			{
				this.ClearGrowthDeleteSub(x + 1, y);
			}
			if (this.RangeOnlyCheck(x, y + 1, this.mapSizeX - 1))
			{
				this.ClearGrowthDeleteSub(x, y + 1);
			}
			if (this.RangeOnlyCheck(x - 1, y + 1, this.mapSizeX - 1))
			{
				this.ClearGrowthDeleteSub(x - 1, y + 1);
			}
			if (this.RangeOnlyCheck(x - 1, y, this.mapSizeX))
			{
				this.ClearGrowthDeleteSub(x - 1, y);
			}
		}
	}

	/// <summary>
	/// Queues an EraseBubble for a non-empty cell not yet flagged and returns true; for an empty or
	/// already flagged cell it does nothing and returns false.
	/// </summary>
	private bool ClearGrowthDeleteSub(int x, int y)
	{
		if (!this.bubbleList[y][x].noneFlg && !this.bubbleList[y][x].gimmickDeleteCheckFlg)
		{
			this.bubbleList[y][x].gimmickDeleteCheckFlg = true;
			EraseBubble eraseBubble = UnityEngine.Object.Instantiate<EraseBubble>(this.eraseOriginal);
			eraseBubble.transform.SetParent(this.eraseOriginal.transform.parent);
			eraseBubble.transform.localScale = this.eraseOriginal.transform.localScale;
			eraseBubble.transform.position = this.eraseOriginal.transform.position;
			eraseBubble.Initialize(x, y, this.bubbleList[y][x].Type, this.bubbleList[y][x].colorSubType, this.bubbleList[y][x].transform.position);
			this.eraseBubbleList.Add(eraseBubble);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Runs one clear-growth step in two phases. First it resolves the targets marked on the
	/// previous step; then each live ClearGrowth bubble whose world y is below 3.4 picks a new
	/// target, to be resolved on the next call.
	/// </summary>
	private void ClearGrowthNext()
	{
		int i = 0;
		int count = this.clearGrowthNextBubbleList.Count;
		while (i < count)
		{
			// Entries are nulled rather than removed once handled, so null slots are skipped.
			if (!(this.clearGrowthNextBubbleList[i] == null))
			{
				// A target is only grown into while the ClearGrowth bubble that chose it is still
				// on the board.
				if (!this.clearGrowthNextBubbleList[i].originalGrowth.noneFlg)
				{
					int positionX = this.clearGrowthNextBubbleList[i].PositionX;
					int positionY = this.clearGrowthNextBubbleList[i].PositionY;
					// The bubble is read from the grid by position, since the slot's contents may
					// have changed since the target was marked.
					Bubble bubble = this.bubbleList[positionY][positionX];
					// Grows into a plain colour bubble that is not queued for erase, or into a
					// slot whose GameObject is inactive.
					if ((!bubble.deleteCheckFlg && !bubble.gimmickDeleteCheckFlg && bubble.Type < 7) || !bubble.gameObject.activeSelf)
					{
						if (!bubble.noneFlg)
						{
							// An existing colour bubble becomes type 11 and keeps its old Type as
							// its colour sub-type.
							int type = bubble.Type;
							bubble.Initilize(this.bubbleSpriteList[11], 11, bubble.PositionX, bubble.PositionY);
							bubble.InitializeGimmick(this.bubbleSpriteList[11], 0, type);
						}
						else
						{
							// An empty slot gets a new bubble cloned from the prototype, copying
							// the old slot's parent, local position and rotation, and the new
							// bubble replaces that slot in bubbleList.
							Bubble bubble2 = UnityEngine.Object.Instantiate<Bubble>(this.bubble);
							bubble2.transform.SetParent(this.bubbleList[positionY][positionX].transform.parent);
							bubble2.transform.localScale = this.bubble.transform.localScale;
							bubble2.transform.localPosition = this.bubbleList[positionY][positionX].transform.localPosition;
							bubble2.transform.eulerAngles = this.bubbleList[positionY][positionX].transform.eulerAngles;
							bubble2.Initilize(this.bubbleSpriteList[11], 11, positionX, positionY);
							int colorSubType = this.shootBubbleTemp.Type;
							// Its colour comes from the last shot bubble, except that types 10, 11
							// and 100 map to colour 1.
							if (this.shootBubbleTemp.Type == 10 || this.shootBubbleTemp.Type == 11 || this.shootBubbleTemp.Type == 100)
							{
								colorSubType = 1;
							}
							bubble2.InitializeGimmick(this.bubbleSpriteList[11], 0, colorSubType);
							bubble2.gameObject.SetActive(true);
							this.bubbleList[positionY][positionX] = bubble2;
							this.clearGrowthNextBubbleList[i].originalGrowth.gameObject.SetActive(false);
						}
						// A growthEraseObject effect is spawned at the slot in either case.
						GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.growthEraseObject);
						gameObject.transform.SetParent(bubble.transform.parent);
						gameObject.transform.localScale = this.bubble.transform.localScale;
						gameObject.transform.localPosition = bubble.transform.localPosition;
						gameObject.transform.eulerAngles = bubble.transform.eulerAngles;
						gameObject.gameObject.SetActive(true);
					}
				}
				// Every handled entry is cleared, its marker object destroyed and its slot nulled,
				// whether or not growth happened.
				this.clearGrowthNextBubbleList[i].nextGrowthFlg = false;
				UnityEngine.Object.Destroy(this.clearGrowthNextBubbleList[i].growthObject);
				this.clearGrowthNextBubbleList[i] = null;
			}
			i++;
		}
		int j = 0;
		int count2 = this.bubbleList.Count;
		while (j < count2)
		{
			int k = 0;
			int num = this.mapSizeX;
			while (k < num)
			{
				// Same skip of the last column on odd rows as the colour scan.
				if (j % 2 != 1 || k < this.mapSizeX - 1)
				{
					if (!this.bubbleList[j][k].noneFlg)
					{
						if (this.bubbleList[j][k].BubType == Bubble.BubbleType.ClearGrowth)
						{
							if (!this.bubbleList[j][k].gimmickDeleteCheckFlg)
							{
								// Only growth bubbles whose world y is below 3.4 spread.
								if (this.bubbleList[j][k].transform.position.y < 3.4f)
								{
									List<Bubble> list = new List<Bubble>();
									// growthKeep must be set before ClearGrowthNextSub runs, since
									// that method stores it as the target's originalGrowth.
									this.growthKeep = this.bubbleList[j][k];
									if (j % 2 == 1)
									{
										if (this.RangeCheck(k, j - 1, this.mapSizeX))
										{
											list.Add(this.bubbleList[j - 1][k]);
										}
										if (this.RangeCheck(k + 1, j - 1, this.mapSizeX))
										{
											list.Add(this.bubbleList[j - 1][k + 1]);
										}
										if (this.RangeCheck(k + 1, j, this.mapSizeX - 1))
										{
											list.Add(this.bubbleList[j][k + 1]);
										}
										if (this.RangeCheck(k + 1, j + 1, this.mapSizeX))
										{
											list.Add(this.bubbleList[j + 1][k + 1]);
										}
										if (this.RangeCheck(k, j + 1, this.mapSizeX))
										{
											list.Add(this.bubbleList[j + 1][k]);
										}
										if (this.RangeCheck(k - 1, j, this.mapSizeX - 1))
										{
											list.Add(this.bubbleList[j][k - 1]);
										}
									}
									else
									{
										if (this.RangeCheck(k - 1, j - 1, this.mapSizeX - 1))
										{
											list.Add(this.bubbleList[j - 1][k - 1]);
										}
										if (this.RangeCheck(k, j - 1, this.mapSizeX - 1))
										{
											list.Add(this.bubbleList[j - 1][k]);
										}
										if (this.RangeCheck(k + 1, j, this.mapSizeX))
										{
											list.Add(this.bubbleList[j][k + 1]);
										}
										if (this.RangeCheck(k, j + 1, this.mapSizeX - 1))
										{
											list.Add(this.bubbleList[j + 1][k]);
										}
										if (this.RangeCheck(k - 1, j + 1, this.mapSizeX - 1))
										{
											list.Add(this.bubbleList[j + 1][k - 1]);
										}
										if (this.RangeCheck(k - 1, j, this.mapSizeX))
										{
											list.Add(this.bubbleList[j][k - 1]);
										}
									}
									if (list.Count > 0)
									{
										// The target is chosen around a random neighbour, not
										// around the growth bubble itself, so it can land up to
										// two cells away.
										Bubble bubble3 = list[UnityEngine.Random.Range(0, list.Count)];
										int num2 = this.ClearGrowthNextSub(bubble3.PositionX, bubble3.PositionY);
										// A result of 0 means no target was marked; up to 20 more
										// random neighbours are tried, and once one returns 1 the
										// rest of the loop does nothing, giving at most 21
										// attempts per growth bubble.
										if (num2 == 0)
										{
											int l = 0;
											int num3 = 20;
											while (l < num3)
											{
												if (num2 != 1)
												{
													Bubble bubble4 = list[UnityEngine.Random.Range(0, list.Count)];
													num2 = this.ClearGrowthNextSub(bubble4.PositionX, bubble4.PositionY);
												}
												l++;
											}
										}
									}
								}
							}
						}
					}
				}
				k++;
			}
			j++;
		}
	}

	/// <summary>
	/// Picks at random one candidate cell around (x, y), using RangeAndNormalCheck, and marks it as
	/// the next growth target: sets nextGrowthFlg, adds it to clearGrowthNextBubbleList, spawns a
	/// growthObject marker under moveParent at its position and links it to growthKeep. Returns 1
	/// when a target is marked and 0 when there is no candidate or the pick is already marked.
	/// </summary>
	private int ClearGrowthNextSub(int x, int y)
	{
		List<Bubble> list = new List<Bubble>();
		if (y % 2 == 1)
		{
			if (this.RangeAndNormalCheck(x, y - 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y - 1][x]);
			}
			if (this.RangeAndNormalCheck(x + 1, y - 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y - 1][x + 1]);
			}
			if (this.RangeAndNormalCheck(x + 1, y, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y][x + 1]);
			}
			if (this.RangeAndNormalCheck(x + 1, y + 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y + 1][x + 1]);
			}
			if (this.RangeAndNormalCheck(x, y + 1, this.mapSizeX))
			{
				list.Add(this.bubbleList[y + 1][x]);
			}
			if (this.RangeAndNormalCheck(x - 1, y, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y][x - 1]);
			}
		}
		else
		{
			if (this.RangeAndNormalCheck(x - 1, y - 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y - 1][x - 1]);
			}
			if (this.RangeAndNormalCheck(x, y - 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y - 1][x]);
			}
			if (this.RangeAndNormalCheck(x + 1, y, this.mapSizeX))
			{
				list.Add(this.bubbleList[y][x + 1]);
			}
			if (this.RangeAndNormalCheck(x, y + 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y + 1][x]);
			}
			if (this.RangeAndNormalCheck(x - 1, y + 1, this.mapSizeX - 1))
			{
				list.Add(this.bubbleList[y + 1][x - 1]);
			}
			if (this.RangeAndNormalCheck(x - 1, y, this.mapSizeX))
			{
				list.Add(this.bubbleList[y][x - 1]);
			}
		}
		if (list.Count > 0)
		{
			Bubble bubble = list[UnityEngine.Random.Range(0, list.Count)];
			// RangeAndNormalCheck accepts empty cells without looking at nextGrowthFlg, so an
			// already targeted empty slot can be picked; this check then gives 0 and the caller
			// may retry.
			if (bubble.nextGrowthFlg)
			{
				return 0;
			}
			bubble.nextGrowthFlg = true;
			this.clearGrowthNextBubbleList.Add(bubble);
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.growthObject);
			gameObject.transform.SetParent(this.moveParent.transform);
			gameObject.transform.localScale = this.growthObject.transform.localScale;
			gameObject.transform.position = bubble.transform.position;
			gameObject.gameObject.SetActive(true);
			bubble.growthObject = gameObject;
			bubble.originalGrowth = this.growthKeep;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Bounds only: unlike RangeCheck it accepts empty cells.
	/// </summary>
	private bool RangeNoneActiveCheck(int x, int y, int xMaxS)
	{
		return x >= 0 && y >= 0 && x < xMaxS && y < this.bubbleList.Count;
	}

	/// <summary>
	/// Calls InvisibleCheck on each existing neighbour of (x, y), with the same row-parity offsets
	/// and row widths as the other neighbour walks.
	/// </summary>
	private void GimmickCheckHitNew(int x, int y)
	{
		if (y % 2 == 1)
		{
			if (this.RangeCheck(x, y - 1, this.mapSizeX))
			{
				this.InvisibleCheck(x, y - 1);
			}
			if (this.RangeCheck(x + 1, y - 1, this.mapSizeX))
			{
				this.InvisibleCheck(x + 1, y - 1);
			}
			if (this.RangeCheck(x + 1, y, this.mapSizeX - 1))
			{
				this.InvisibleCheck(x + 1, y);
			}
			if (this.RangeCheck(x + 1, y + 1, this.mapSizeX))
			{
				this.InvisibleCheck(x + 1, y + 1);
			}
			if (this.RangeCheck(x, y + 1, this.mapSizeX))
			{
				this.InvisibleCheck(x, y + 1);
			}
			if (this.RangeCheck(x - 1, y, this.mapSizeX - 1))
			{
				this.InvisibleCheck(x - 1, y);
			}
		}
		else
		{
			if (this.RangeCheck(x - 1, y - 1, this.mapSizeX - 1))
			{
				this.InvisibleCheck(x - 1, y - 1);
			}
			if (this.RangeCheck(x, y - 1, this.mapSizeX - 1))
			{
				this.InvisibleCheck(x, y - 1);
			}
			if (this.RangeCheck(x + 1, y, this.mapSizeX))
			{
				this.InvisibleCheck(x + 1, y);
			}
			if (this.RangeCheck(x, y + 1, this.mapSizeX - 1))
			{
				this.InvisibleCheck(x, y + 1);
			}
			if (this.RangeCheck(x - 1, y + 1, this.mapSizeX - 1))
			{
				this.InvisibleCheck(x - 1, y + 1);
			}
			if (this.RangeCheck(x - 1, y, this.mapSizeX))
			{
				this.InvisibleCheck(x - 1, y);
			}
		}
	}

	/// <summary>
	/// True for an in-range, non-empty cell. xMaxS is the width of the target row, mapSizeX for
	/// even rows and mapSizeX - 1 for odd ones; the &amp;&amp; chain checks bounds before the list
	/// is indexed.
	/// </summary>
	private bool RangeCheck(int x, int y, int xMaxS)
	{
		return x >= 0 && y >= 0 && x < xMaxS && y < this.bubbleList.Count && !this.bubbleList[y][x].noneFlg;
	}

	/// <summary>
	/// Candidate test for clear growth: true for an in-range cell that is either a plain colour
	/// bubble (Type below 7) not part of a growth or drop group, not already targeted and not
	/// Invisible, or an empty cell.
	/// </summary>
	private bool RangeAndNormalCheck(int x, int y, int xMaxS)
	{
		if (x >= 0 && y >= 0 && x < xMaxS && y < this.bubbleList.Count)
		{
			if (this.bubbleList[y][x].Type < 7 && !this.bubbleList[y][x].clearGrowthSub && !this.bubbleList[y][x].clearDropSub && !this.bubbleList[y][x].nextGrowthFlg && this.bubbleList[y][x].BubType != Bubble.BubbleType.Invisible)
			{
				return true;
			}
			if (this.bubbleList[y][x].noneFlg)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Tries to break the bubble at (x, y): for an in-range, non-empty cell where
	/// BreakCheckBreakRound returns true, sets both delete flags, queues an EraseBubble, then calls
	/// RoundBreakCheck and BreakSideAllCheck on the same cell. Returns true only when the break
	/// happens.
	/// </summary>
	private bool DeleteRangeCheck2(int x, int y, int xMaxS)
	{
		if (x >= 0 && y >= 0 && x < xMaxS && y < this.bubbleList.Count)
		{
			if (!this.bubbleList[y][x].noneFlg)
			{
				// The cell is skipped only when both flags are already set; one flag alone still
				// lets it through.
				if (!this.bubbleList[y][x].deleteCheckFlg || !this.bubbleList[y][x].gimmickDeleteCheckFlg)
				{
					if (this.bubbleList[y][x].BreakCheckBreakRound())
					{
						this.bubbleList[y][x].deleteCheckFlg = true;
						this.bubbleList[y][x].gimmickDeleteCheckFlg = true;
						EraseBubble eraseBubble = UnityEngine.Object.Instantiate<EraseBubble>(this.eraseOriginal);
						eraseBubble.transform.SetParent(this.eraseOriginal.transform.parent);
						eraseBubble.transform.localScale = this.eraseOriginal.transform.localScale;
						eraseBubble.transform.position = this.eraseOriginal.transform.position;
						eraseBubble.Initialize(x, y, this.bubbleList[y][x].Type, this.bubbleList[y][x].colorSubType, this.bubbleList[y][x].transform.position);
						this.eraseBubbleList.Add(eraseBubble);
						this.RoundBreakCheck(x, y);
						this.BreakSideAllCheck(x, y);
						return true;
					}
				}
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// True only for a Rotate bubble with no existing neighbour in any of the six directions; any
	/// other type gives false.
	/// </summary>
	private bool ClearRotateCheckSub(int x, int y)
	{
		if (this.bubbleList[y][x].BubType != Bubble.BubbleType.Rotate)
		{
			return false;
		}
		int num = 0;
		if (y % 2 == 1)
		{
			if (this.RangeCheck(x, y - 1, this.mapSizeX))
			{
				num++;
			}
			if (this.RangeCheck(x + 1, y - 1, this.mapSizeX))
			{
				num++;
			}
			if (this.RangeCheck(x + 1, y, this.mapSizeX - 1))
			{
				num++;
			}
			if (this.RangeCheck(x + 1, y + 1, this.mapSizeX))
			{
				num++;
			}
			if (this.RangeCheck(x, y + 1, this.mapSizeX))
			{
				num++;
			}
			if (this.RangeCheck(x - 1, y, this.mapSizeX - 1))
			{
				num++;
			}
		}
		else
		{
			if (this.RangeCheck(x - 1, y - 1, this.mapSizeX - 1))
			{
				num++;
			}
			if (this.RangeCheck(x, y - 1, this.mapSizeX - 1))
			{
				num++;
			}
			if (this.RangeCheck(x + 1, y, this.mapSizeX))
			{
				num++;
			}
			if (this.RangeCheck(x, y + 1, this.mapSizeX - 1))
			{
				num++;
			}
			if (this.RangeCheck(x - 1, y + 1, this.mapSizeX - 1))
			{
				num++;
			}
			if (this.RangeCheck(x - 1, y, this.mapSizeX))
			{
				num++;
			}
		}
		return num == 0;
	}

	/// <summary>
	/// Sets the scroll target for moveParent to 36 units per step of positionCount minus
	/// positionMax (for example 3 and 5 give y = -72) and restarts moMoveTime. Within 10 units of
	/// the target it returns without touching moveUpFlg; otherwise the flag records whether the
	/// target lies above or below. If only x or z differ, the flag keeps its old value.
	/// </summary>
	private void MoveStart()
	{
		this.positionMove = 36f * (float)(this.positionCount - this.positionMax);
		this.moNextPosition = new Vector3(this.moNextPosition.x, this.positionMove, this.moNextPosition.z);
		this.moMoveTime = 0f;
		if (Vector3.Distance(this.moveParent.transform.localPosition, this.moNextPosition) < 10f)
		{
			return;
		}
		Vector3 localPosition = this.moveParent.transform.localPosition;
		if (localPosition.y < this.moNextPosition.y)
		{
			this.moveUpFlg = true;
		}
		else if (this.moveParent.transform.localPosition.y > this.moNextPosition.y)
		{
			this.moveUpFlg = false;
		}
	}

	/// <summary>
	/// Records a tap for aiming. The tap is ignored while the colour-change item selector is shown,
	/// when moves is 0, or while shootChangeTimer is above 0.
	/// </summary>
	public void InjectionButton()
	{
		if (this.itemColorChangeSelectBack.activeSelf)
		{
			return;
		}
		if (this.moves == 0)
		{
			return;
		}
		if (this.shootChangeTimer > 0f)
		{
			return;
		}
		Vector3 mousePosition = Input.mousePosition;
		// ScreenToWorldPoint reads z as distance from the camera, so the point is taken 7 units in
		// front of it.
		mousePosition.z = 7f;
		Vector3 vector = this.cam.ScreenToWorldPoint(mousePosition);
		this.mousePos = new Vector3(vector.x, vector.y, vector.z);
		this.tapFlg = true;
		this.downPos = vector;
		this.tutorialTradeObject.SetActive(false);
	}

	/// <summary>
	/// With the reflection item on, lines are built for all six dummy lists and the UI sprite list;
	/// otherwise only for shootLineDummy5List and the UI sprite list. The second argument is true
	/// only for the UI sprite list.
	/// </summary>
	private void ShootLineGenerate()
	{
		if (this.itemReflectionFlg)
		{
			this.ShootLineGenerateSub(this.shootLineDummyList, false);
			this.ShootLineGenerateSub(this.shootLineDummy1List, false);
			this.ShootLineGenerateSub(this.shootLineDummy2List, false);
			this.ShootLineGenerateSub(this.shootLineDummy3List, false);
			this.ShootLineGenerateSub(this.shootLineDummy4List, false);
			this.ShootLineGenerateSub(this.shootLineDummy5List, false);
			this.ShootLineGenerateSub(this.shootLineUISpriteList, true);
		}
		else
		{
			this.ShootLineGenerateSub(this.shootLineDummy5List, false);
			this.ShootLineGenerateSub(this.shootLineUISpriteList, true);
		}
	}
}
