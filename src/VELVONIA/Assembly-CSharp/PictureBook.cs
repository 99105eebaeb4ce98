/*
 * One card in the picture book grid, used by both the fish and dog tabs. PictureBookManager clones
 * it and calls Initialize with a list index, a kind number and an unlock count. When clicked, the
 * card passes itself back through DetailButton or DetailButton2.
 */
using UnityEngine;

public class PictureBook : MonoBehaviour
{
	[SerializeField]
	private PictureBookManager pictureBookManager;

	public UISprite bookBackUISprite;

	public UISprite uiSprite;

	public UILabel numberUILabel;

	public UILabel nameUILabel;

	public int generateNumber;

	private int getCount;

	public GameObject newIcon;

	public PictureBookManager.TabType bookType;

	public int kindNumber;

	public void Initialize(int iNumber, int type, int release, string spriteName, string nameString)
	{
		generateNumber = iNumber;
		uiSprite.spriteName = spriteName;
		nameUILabel.text = nameString;
		numberUILabel.text = "No." + (iNumber + 1);
		kindNumber = type;
		getCount = release;
		// A zero unlock count paints the sprite black as a silhouette. Fish cards stay lit anyway
		// if that fish has a nonzero aquarium_count; dog cards always go black.
		if (release == 0)
		{
			if (bookType == PictureBookManager.TabType.fish)
			{
				if (MasterSave.ExJudge(kindNumber))
				{
					if (UserSave.ExNewFishPictureList[generateNumber].aquarium_count == 0)
					{
						uiSprite.color = Color.black;
						if (kindNumber == 10200)
						{
							uiSprite.spriteName = "fish10001_3_black";
						}
					}
				}
				else if (UserSave.UserNewFishPictureList[generateNumber].aquarium_count == 0)
				{
					uiSprite.color = Color.black;
					if (iNumber + 1 == 15)
					{
						uiSprite.spriteName = "fish15_3_black";
					}
				}
			}
			else
			{
				uiSprite.color = Color.black;
			}
		}
		else
		{
			uiSprite.color = Color.white;
		}
		if (bookType == PictureBookManager.TabType.fish)
		{
			if (MasterSave.ExJudge(kindNumber))
			{
				bookBackUISprite.spriteName = "book_back_ex";
			}
			else
			{
				bookBackUISprite.spriteName = "book_back";
			}
		}
	}

	private void OnClick()
	{
		int num = 0;
		if (bookType == PictureBookManager.TabType.fish)
		{
			if (MasterSave.ExJudge(kindNumber))
			{
				num = UserSave.ExNewFishPictureList[generateNumber].aquarium_count;
			}
			else
			{
				num = UserSave.UserNewFishPictureList[generateNumber].aquarium_count;
			}
		}
		// Locked cards ignore clicks. The detail dialog opens only if the card was unlocked or,
		// for fish, has an aquarium count, and bookType picks the fish or dog handler.
		if (getCount != 0 || num != 0)
		{
			if (bookType == PictureBookManager.TabType.fish)
			{
				pictureBookManager.DetailButton(this);
			}
			else
			{
				pictureBookManager.DetailButton2(this);
			}
			AudioManager.Play(Audio.SeAllButton);
			newIcon.gameObject.SetActive(false);
		}
	}
}
