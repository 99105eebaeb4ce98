/*
 * Runs a two-tab picture book: fish cards come from MasterSave's normal and ex fish lists, and dog
 * cards come from a fixed set of dog motions. FishButton and DogButton each destroy every card and
 * clone a template PictureBook into a two-column grid, then reset the scroll view;
 * BookChangeButton switches between them. Clicked cards call DetailButton or DetailButton2, which
 * fill a dialog from save and master lists indexed by the card's generateNumber. Every frame,
 * Update lights new dog icons and keeps the title and tab button in line with tabType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PictureBookManager : MonoBehaviour
{
	public enum TabType
	{
		fish,
		dog
	}

	[SerializeField]
	private UIScrollView uIScrollView;

	[SerializeField]
	private PictureBook pictureBook;

	[SerializeField]
	private List<PictureBook> pictureBookList;

	[SerializeField]
	private GameObject detailDialog;

	[SerializeField]
	private UISprite detailUISprite;

	[SerializeField]
	private UILabel detailNumberUILabel;

	[SerializeField]
	private UILabel detailNameUILabel;

	[SerializeField]
	private UILabel detailCoinUILabel;

	[SerializeField]
	private UILabel detailGetUILabel;

	[SerializeField]
	private UILabel detailAquariumUILabel;

	[SerializeField]
	private UILabel detailDexcriptionUILabel;

	[SerializeField]
	private UISprite detailBookBackUISprite;

	[SerializeField]
	private PictureBook pictureBook2;

	[SerializeField]
	private List<PictureBook> pictureBook2List;

	[SerializeField]
	private GameObject detail2Dialog;

	[SerializeField]
	private UISprite detail2UISprite;

	[SerializeField]
	private UILabel detail2NumberUILabel;

	[SerializeField]
	private UILabel detail2NameUILabel;

	[SerializeField]
	private UILabel detail2CoinUILabel;

	[SerializeField]
	private UILabel detail2GetUILabel;

	[SerializeField]
	private UILabel detail2DexcriptionUILabel;

	[SerializeField]
	private GameObject detail2MotionParent;

	[SerializeField]
	private GameObject detailDogMotion;

	[SerializeField]
	private List<GameObject> detailDogMotionList;

	[SerializeField]
	private UILabel detailGetDayUILabel;

	[SerializeField]
	private UILabel titleUILabel;

	[SerializeField]
	private UISprite buttonUISprite;

	[SerializeField]
	private Sprite buttonFishSprite;

	[SerializeField]
	private Sprite buttonDogSprite;

	public GameObject newIcon;

	private TabType tabType;

	/// <summary>
	/// Indexed in step with both name lists, detailDogMotionList and
	/// UserSave.UserNewDogPictureList. The number only forms the card sprite name, so index 0 gives
	/// "dog1_10".
	/// </summary>
	public static int[] dogMotionNumberList = new int[18]
	{
		10, 24, 27, 29, 31, 32, 34, 37, 39, 41,
		43, 44, 47, 48, 50, 53, 54, 56
	};

	public static string[] dogMotionNameJpList = new string[18]
	{
		"\u5bdd\u308b", "\u982d\u3092\u632f\u308b", "\u4f0f\u305b\u308b", "\u304a\u624b", "\u5f8c\u308d\u59ff", "\u5bdd\u8ee2\u304c\u308b", "\u7a74\u3092\u6398\u308b", "\u3042\u304f\u3073\u3092\u3059\u308b", "\u3075\u3066\u304f\u3055\u308c\u308b", "\u30a6\u30a4\u30f3\u30af",
		"\u4f38\u3073", "\u6bdb\u3065\u304f\u308d\u3044", "\u7518\u3048\u308b", "\u8df3\u306d\u308b", "\u8210\u3081\u308b", "\u30a6\u30c8\u30a6\u30c8", "\u5bdd\u308b2", "\u6c57\u3092\u304b\u304f"
	};

	public static string[] dogMotionNameEnList = new string[18]
	{
		"Sleep", "Shake Head", "Turn down", "Hand", "Rear View", "Lie about", "Dig a hole", "Yawn", "Sulk", "Wink",
		"Stretching", "Grooming", "Lick", "Bouncing", "Licking", "Sleepy", "Sleep 2", "Sweat"
	};

	/// <summary>
	/// The key is the prefix plus the motion number, so motion 24 is stored under
	/// "DogMotionSave24".
	/// </summary>
	public static void DogMotionRecord(int motionNum, int value)
	{
		string str = "DogMotionSave";
		PlayerPrefs.SetInt(str + motionNum, value);
	}

	public static int DogMotionLoad(int motionNum)
	{
		string str = "DogMotionSave";
		return PlayerPrefs.GetInt(str + motionNum);
	}

	public static void DogLearnedRecord(int motionNum, string value)
	{
		string str = "DogLearnedSave";
		PlayerPrefs.SetString(str + motionNum, value);
	}

	public static string DogLearnedLoad(int motionNum)
	{
		string str = "DogLearnedSave";
		return PlayerPrefs.GetString(str + motionNum);
	}

	/// <summary>
	/// Templates stay hidden so that only clones show, and opening the book starts on the fish tab.
	/// </summary>
	private void OnEnable()
	{
		pictureBook.gameObject.SetActive(false);
		pictureBook2.gameObject.SetActive(false);
		FishButton();
		ImageTextSet();
	}

	/// <summary>
	/// Runs every frame, so dog icons flagged in GoldFishManager.NewNumber2List appear while the
	/// book is open.
	/// </summary>
	private void Update()
	{
		FishRefresh();
		DogRefresh();
		ImageTextSet();
	}

	/// <summary>
	/// Destroys the cards of both tabs before building, so no card from either tab survives a
	/// switch.
	/// </summary>
	public void FishButton()
	{
		tabType = TabType.fish;
		if (pictureBookList != null && pictureBookList.Count > 0)
		{
			for (int i = 0; i < pictureBookList.Count; i++)
			{
				if (!(pictureBookList[i] == null))
				{
					UnityEngine.Object.Destroy(pictureBookList[i].gameObject);
				}
			}
		}
		pictureBookList = new List<PictureBook>();
		if (pictureBook2List != null && pictureBook2List.Count > 0)
		{
			for (int j = 0; j < pictureBook2List.Count; j++)
			{
				if (!(pictureBook2List[j] == null))
				{
					UnityEngine.Object.Destroy(pictureBook2List[j].gameObject);
				}
			}
		}
		pictureBook2List = new List<PictureBook>();
		float num = 0f;
		int num2 = 0;
		for (int k = 0; k < MasterSave.MstFishList.Count; k++)
		{
			if (MasterSave.MstFishList[k] != null)
			{
				Mst_Fish mst_Fish = MasterSave.MstFishList[k];
				PictureBook pictureBook = UnityEngine.Object.Instantiate(this.pictureBook);
				pictureBook.transform.SetParent(this.pictureBook.transform.parent);
				pictureBook.transform.localScale = this.pictureBook.transform.localScale;
				// The grid has two columns: even indexes sit at x -100 and odd ones at x 100, and
				// the row offset grows by 185 after each odd index. So k 0 and 1 share a row, and
				// k 2 starts the next.
				float x = -100f;
				if (k % 2 == 1)
				{
					x = 100f;
				}
				pictureBook.transform.localPosition = new Vector3(x, this.pictureBook.transform.localPosition.y - num, this.pictureBook.transform.localPosition.z);
				pictureBook.gameObject.SetActive(true);
				string spriteName = string.Empty;
				// Index 1 takes the fish0 sprite; any other k uses k+1, so k 4 gives "fish5_3".
				if (k == 1)
				{
					spriteName = "fish" + 0 + "_3";
				}
				else
				{
					spriteName = "fish" + (k + 1) + "_3";
				}
				string text = "???";
				// The name stays "???" until the fish is sheared or placed in the aquarium.
				// LanguageType 1 then picks the Japanese name, and any other value picks the US
				// name.
				if (UserSave.UserWoolList[k].sheard_count > 0 || UserSave.UserNewFishPictureList[k].aquarium_count > 0)
				{
					text = ((LocalizeData.LanguageType != 1) ? mst_Fish.name_us : mst_Fish.name_jp);
				}
				// sheard_count is the unlock count, so a never-sheared fish is drawn black unless
				// it has an aquarium count.
				pictureBook.Initialize(k, mst_Fish.number, UserSave.UserWoolList[k].sheard_count, spriteName, text);
				pictureBookList.Add(pictureBook);
				if (k % 2 == 1)
				{
					num += 185f;
				}
				num2 = k;
			}
		}
		// With an odd count the last row is half full, so a row is added before the ex fish. Five
		// fish end the loop at 370, and the ex block starts at 555.
		if (MasterSave.MstFishList.Count % 2 == 1)
		{
			num += 185f;
		}
		// The ex fish index l restarts at 0, so their columns and generateNumber refer to the Ex
		// lists. They still join pictureBookList, and ExJudge on the kind number tells them apart
		// later.
		for (int l = 0; l < MasterSave.MstExFishList.Count; l++)
		{
			if (MasterSave.MstExFishList[l] != null)
			{
				Mst_Fish mst_Fish2 = MasterSave.MstExFishList[l];
				PictureBook pictureBook2 = UnityEngine.Object.Instantiate(this.pictureBook);
				pictureBook2.transform.SetParent(this.pictureBook.transform.parent);
				pictureBook2.transform.localScale = this.pictureBook.transform.localScale;
				float x2 = -100f;
				if (l % 2 == 1)
				{
					x2 = 100f;
				}
				pictureBook2.transform.localPosition = new Vector3(x2, this.pictureBook.transform.localPosition.y - num, this.pictureBook.transform.localPosition.z);
				pictureBook2.gameObject.SetActive(true);
				string spriteName2 = string.Empty;
				if (l == 0)
				{
					spriteName2 = "fish" + (10000 + l + 1) + "_3";
				}
				else
				{
					spriteName2 = "fish" + (10000 + l + 1) + "_3";
				}
				string text2 = "???";
				if (UserSave.ExWoolList[l].sheard_count > 0 || UserSave.ExNewFishPictureList[l].aquarium_count > 0)
				{
					text2 = ((LocalizeData.LanguageType != 1) ? mst_Fish2.name_us : mst_Fish2.name_jp);
				}
				pictureBook2.Initialize(l, mst_Fish2.number, UserSave.ExWoolList[l].sheard_count, spriteName2, text2);
				pictureBookList.Add(pictureBook2);
				if (l % 2 == 1)
				{
					num += 185f;
				}
			}
		}
		// Every icon is cleared and then lit only for kinds listed in
		// GoldFishManager.NewNumberList. Each match is overwritten with -1 so it lights only once.
		for (int m = 0; m < pictureBookList.Count; m++)
		{
			if (!(pictureBookList[m] == null))
			{
				pictureBookList[m].newIcon.gameObject.SetActive(false);
			}
		}
		for (int n = 0; n < pictureBookList.Count; n++)
		{
			if (pictureBookList[n] == null)
			{
				continue;
			}
			if (GoldFishManager.NewNumberList != null && GoldFishManager.NewNumberList.Count > 0)
			{
				for (int num3 = 0; num3 < GoldFishManager.NewNumberList.Count; num3++)
				{
					if (pictureBookList[n].kindNumber == GoldFishManager.NewNumberList[num3])
					{
						pictureBookList[n].newIcon.gameObject.SetActive(true);
						GoldFishManager.NewNumberList[num3] = -1;
					}
				}
			}
		}
		UIPanelReset();
	}

	private void FishRefresh()
	{
	}

	/// <summary>
	/// Copies sprite, number and name from the card. Coin, shear count, aquarium count and
	/// description come from the normal or Ex lists at generateNumber, chosen by ExJudge.
	/// </summary>
	public void DetailButton(PictureBook pb)
	{
		detailDialog.gameObject.SetActive(true);
		detailUISprite.spriteName = pb.uiSprite.spriteName;
		detailNumberUILabel.text = pb.numberUILabel.text;
		detailNameUILabel.text = pb.nameUILabel.text;
		if (MasterSave.ExJudge(pb.kindNumber))
		{
			detailBookBackUISprite.spriteName = "book_back_ex_0";
		}
		else
		{
			detailBookBackUISprite.spriteName = "book_back_0";
		}
		string text = string.Empty;
		if (MasterSave.ExJudge(pb.kindNumber))
		{
			detailCoinUILabel.text = MasterSave.MstExFishList[pb.generateNumber].coin.ToString();
			detailGetUILabel.text = UserSave.ExWoolList[pb.generateNumber].sheard_count.ToString();
			detailAquariumUILabel.text = UserSave.ExNewFishPictureList[pb.generateNumber].aquarium_count.ToString();
			text = ((LocalizeData.LanguageType != 1) ? MasterSave.MstExFishList[pb.generateNumber].description_us : MasterSave.MstExFishList[pb.generateNumber].description_jp);
		}
		else
		{
			detailCoinUILabel.text = MasterSave.MstFishList[pb.generateNumber].coin.ToString();
			detailGetUILabel.text = UserSave.UserWoolList[pb.generateNumber].sheard_count.ToString();
			detailAquariumUILabel.text = UserSave.UserNewFishPictureList[pb.generateNumber].aquarium_count.ToString();
			text = ((LocalizeData.LanguageType != 1) ? MasterSave.MstFishList[pb.generateNumber].description_us : MasterSave.MstFishList[pb.generateNumber].description_jp);
		}
		if (!string.IsNullOrEmpty(text))
		{
			// Any literal backslash followed by n becomes a real line break.
			text = text.Replace("\\n", "\n");
			detailDexcriptionUILabel.text = text.ToString();
		}
		else
		{
			detailDexcriptionUILabel.text = string.Empty;
		}
	}

	/// <summary>
	/// The card count follows detailDogMotionList. Index k also reads dogMotionNumberList, the name
	/// lists and UserNewDogPictureList, so those must be at least as long.
	/// </summary>
	public void DogButton()
	{
		tabType = TabType.dog;
		if (pictureBookList != null && pictureBookList.Count > 0)
		{
			for (int i = 0; i < pictureBookList.Count; i++)
			{
				if (!(pictureBookList[i] == null))
				{
					UnityEngine.Object.Destroy(pictureBookList[i].gameObject);
				}
			}
		}
		pictureBookList = new List<PictureBook>();
		if (pictureBook2List != null && pictureBook2List.Count > 0)
		{
			for (int j = 0; j < pictureBook2List.Count; j++)
			{
				if (!(pictureBook2List[j] == null))
				{
					UnityEngine.Object.Destroy(pictureBook2List[j].gameObject);
				}
			}
		}
		pictureBook2List = new List<PictureBook>();
		float num = 0f;
		for (int k = 0; k < detailDogMotionList.Count; k++)
		{
			if (!(detailDogMotionList[k] == null))
			{
				PictureBook pictureBook = UnityEngine.Object.Instantiate(pictureBook2);
				pictureBook.transform.SetParent(pictureBook2.transform.parent);
				pictureBook.transform.localScale = pictureBook2.transform.localScale;
				float x = -100f;
				if (k % 2 == 1)
				{
					x = 100f;
				}
				pictureBook.transform.localPosition = new Vector3(x, pictureBook2.transform.localPosition.y - num, pictureBook2.transform.localPosition.z);
				pictureBook.gameObject.SetActive(true);
				string spriteName = string.Empty;
				spriteName = "dog1_" + dogMotionNumberList[k];
				// A zero value keeps the name "???" and makes Initialize draw the card black.
				int motion_is_get = UserSave.UserNewDogPictureList[k].motion_is_get;
				string text = "???";
				if (motion_is_get > 0)
				{
					text = ((LocalizeData.LanguageType != 1) ? dogMotionNameEnList[k] : dogMotionNameJpList[k]);
				}
				pictureBook.Initialize(k, k, motion_is_get, spriteName, text);
				pictureBook2List.Add(pictureBook);
				if (k % 2 == 1)
				{
					num += 185f;
				}
			}
		}
		for (int l = 0; l < pictureBook2List.Count; l++)
		{
			if (!(pictureBook2List[l] == null))
			{
				pictureBook2List[l].newIcon.gameObject.SetActive(false);
			}
		}
		UIPanelReset();
	}

	/// <summary>
	/// Matches the card's grid index rather than a kind number. A matched entry becomes -1 so each
	/// flag lights an icon once.
	/// </summary>
	private void DogRefresh()
	{
		if (pictureBook2List == null || pictureBook2List.Count < 1)
		{
			return;
		}
		for (int i = 0; i < pictureBook2List.Count; i++)
		{
			if (!(pictureBook2List[i] == null) && GoldFishManager.NewNumber2List != null && GoldFishManager.NewNumber2List.Count > 0)
			{
				for (int j = 0; j < GoldFishManager.NewNumber2List.Count; j++)
				{
					if (i == GoldFishManager.NewNumber2List[j])
					{
						pictureBook2List[i].newIcon.gameObject.SetActive(true);
						GoldFishManager.NewNumber2List[j] = -1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Destroys any previous motion clone first, so only one clone plays. The new clone of the
	/// motion at the card's index sits at the parent's origin at 1.5 times the source scale.
	/// </summary>
	public void DetailButton2(PictureBook pb)
	{
		if (detailDogMotion != null)
		{
			UnityEngine.Object.Destroy(detailDogMotion.gameObject);
			detailDogMotion = null;
		}
		GameObject gameObject = detailDogMotionList[pb.generateNumber];
		GameObject gameObject2 = UnityEngine.Object.Instantiate(gameObject);
		gameObject2.transform.SetParent(detail2MotionParent.transform);
		gameObject2.transform.localScale = gameObject.transform.localScale * 1.5f;
		gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
		gameObject2.gameObject.SetActive(true);
		detailDogMotion = gameObject2;
		detail2Dialog.gameObject.SetActive(true);
		detail2UISprite.spriteName = pb.uiSprite.spriteName;
		detail2NumberUILabel.text = pb.numberUILabel.text;
		detail2NameUILabel.text = pb.nameUILabel.text;
		string text = string.Empty;
		// With no stored time, the current time is stored and saved, so the learned date is set
		// the first time the details are shown.
		if (string.IsNullOrEmpty(UserSave.UserNewDogPictureList[pb.generateNumber].motion_get_time))
		{
			UserSave.UserNewDogPictureList[pb.generateNumber].motion_get_time = DateTime.Now.ToString();
			UserSave.SaveNewDogPicture(UserSave.UserNewDogPictureList[pb.generateNumber]);
		}
		DateTime dateTime = DateTime.Parse(UserSave.UserNewDogPictureList[pb.generateNumber].motion_get_time);
		// English prints month/day/year after a line break; Japanese orders year, month, day.
		text = ((LocalizeData.LanguageType != 1) ? ("Learned on \n" + dateTime.Month + "/" + dateTime.Day + "/" + dateTime.Year + "!") : (dateTime.Year + "\u5e74" + dateTime.Month + "\u6708" + dateTime.Day + "\u65e5\n\u306b\u899a\u3048\u305f\u3088\uff01"));
		detailGetDayUILabel.text = text;
	}

	/// <summary>
	/// Switches to whichever tab is not showing and hides the manager's new icon.
	/// </summary>
	public void BookChangeButton()
	{
		if (tabType == TabType.dog)
		{
			FishButton();
		}
		else
		{
			DogButton();
		}
		newIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// The tab button shows the art of the tab it switches to, so a dog tab shows fish art.
	/// </summary>
	private void ImageTextSet()
	{
		if (tabType == TabType.dog)
		{
			buttonUISprite.spriteName = buttonFishSprite.name;
			if (LocalizeData.LanguageType == 1)
			{
				titleUILabel.text = "\u308f\u3093\u3053\u56f3\u9451";
			}
			else
			{
				titleUILabel.text = "Dog reference book";
			}
		}
		else
		{
			buttonUISprite.spriteName = buttonDogSprite.name;
			if (LocalizeData.LanguageType == 1)
			{
				titleUILabel.text = "\u91d1\u9b5a\u56f3\u9451";
			}
			else
			{
				titleUILabel.text = "Fish reference book";
			}
		}
	}

	/// <summary>
	/// Called after each rebuild so the grid starts at the top. It resets the scroll view, then
	/// sets a fixed local position and UIPanel clip offset.
	/// </summary>
	private void UIPanelReset()
	{
		uIScrollView.ResetPosition();
		uIScrollView.transform.localPosition = new Vector3(0f, 13f, 0f);
		uIScrollView.gameObject.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -3f);
	}
}
