/*
 * Runs the item dialog shown before a stage for four items: penetration, barrier, shot and
 * moves-plus. Release grants each item once, free, when the current stage number matches that
 * item's release level, and shows or hides each lock from the player level. Update copies the
 * static on-flags and counts in BrickManager into animators, labels and placeholder objects every
 * frame. The button handlers only change that static state, so the visuals catch up on the next
 * frame. Buying takes coins, adds one item and then calls the matching use handler.
 */
using UnityEngine;

public class ItemStartDialog : MonoBehaviour
{
	/// <summary>
	/// When true, Update hides items that are still locked and sets prices to 15; when false,
	/// prices are 10.
	/// </summary>
	[SerializeField]
	private bool gameScene;
	[SerializeField]
	private BrickManager bm;
	[SerializeField]
	private StageSelectManager ssm;
	[SerializeField]
	private UILabel itemStartLifeUILabel;
	[SerializeField]
	private GameObject itemStartDialog;
	[SerializeField]
	private Animator penetrationAnim;
	[SerializeField]
	private Animator barrierAnim;
	[SerializeField]
	private Animator shotAnim;
	[SerializeField]
	private Animator movesPlusAnim;
	[SerializeField]
	private Animator penetrationUseAnim;
	[SerializeField]
	private Animator barrierUseAnim;
	[SerializeField]
	private Animator shotUseAnim;
	[SerializeField]
	private Animator movesPlusUseAnim;
	[SerializeField]
	private GameObject penetrationObject;
	[SerializeField]
	private GameObject barrierObject;
	[SerializeField]
	private GameObject shotObject;
	[SerializeField]
	private GameObject movesPlusObject;
	[SerializeField]
	private UILabel penetrationNumUILabel;
	[SerializeField]
	private UILabel barrierNumUILabel;
	[SerializeField]
	private UILabel shotNumUILabel;
	[SerializeField]
	private UILabel movesPlusNumUILabel;
	[SerializeField]
	private GameObject penetrationBuyDialog;
	[SerializeField]
	private GameObject barrierBuyDialog;
	[SerializeField]
	private GameObject shotBuyDialog;
	[SerializeField]
	private GameObject movesPlusBuyDialog;
	[SerializeField]
	private GameObject shopDialog;
	[SerializeField]
	private UILabel stageNumberUILabel;
	/// <summary>
	/// While this is true, CancelButton returns at once and leaves the dialog and flags as they
	/// are.
	/// </summary>
	private bool sceneChange = false;
    [SerializeField]
    private GameObject penetrationLockObject;
    [SerializeField]
    private GameObject barrierLockObject;
    [SerializeField]
    private GameObject shotLockObject;
    [SerializeField]
    private GameObject movesPlusLockObject;

    [SerializeField]
    private GameObject itemRleasePenetration;
    [SerializeField]
    private GameObject itemRleaseBarrier;
    [SerializeField]
    private GameObject itemRleaseShot;
    [SerializeField]
    private GameObject itemRleaseMovesPlus;

    // 解放レベル
    public const int PenetrationReleaseLevel = 4;
    /// <summary>
    /// Each release level is one above the Level threshold Release uses for that item's lock. For
    /// example, the barrier is granted at stage 8, but its lock lifts at Level &gt;= 7.
    /// </summary>
    public const int BarrierReleaseLevel = 8;
    public const int ShotReleaseLevel = 6;
    public const int MovesPlusReleaseLevel = 11;

    /// <summary>
    /// PlayerPrefs keys whose stored value becomes 1 once the free item has been granted.
    /// </summary>
    public const string StageItemPenetrationSave = "StageItemPenetrationSave";
    public const string StageItemBarrierSave = "StageItemBarrierSave";
    public const string StageItemShotSave = "StageItemShotSave";
    public const string StageItemMovesPlusSave = "StageItemMovesPlusSave";

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as not yet
    /// granted. Writes reach disk only when Release calls PlayerPrefs.Save.
    /// </summary>
    public static int StageItemPenetration
    {
        get { return PlayerPrefs.GetInt(StageItemPenetrationSave); }
        set { PlayerPrefs.SetInt(StageItemPenetrationSave, value); }
    }
    public static int StageItemBarrier
    {
        get { return PlayerPrefs.GetInt(StageItemBarrierSave); }
        set { PlayerPrefs.SetInt(StageItemBarrierSave, value); }
    }
    public static int StageItemShot
    {
        get { return PlayerPrefs.GetInt(StageItemShotSave); }
        set { PlayerPrefs.SetInt(StageItemShotSave, value); }
    }
    public static int StageItemMovesPlus
    {
        get { return PlayerPrefs.GetInt(StageItemMovesPlusSave); }
        set { PlayerPrefs.SetInt(StageItemMovesPlusSave, value); }
    }

    /// <summary>
    /// Sets the stage label, then reruns the release check so a grant can also happen when the
    /// dialog opens for a new stage, not only in Start.
    /// </summary>
    public void Initialize(int num)
	{
		stageNumberUILabel.text = num.ToString();
        // アイテム解放チェック
        Release();
	}

	// Use this for initialization
	void Start ()
	{
        // シーン切り替え時以外でのアイテム解放の場合用
        Release();
	}
    /// <summary>
    /// Start and Initialize can both call this for the same stage, so each grant is gated on its
    /// saved flag still being 0. Lock objects are recomputed from Level on every call, whether or
    /// not a grant happened.
    /// </summary>
    void Release() // アイテム解放チェック
    {
        // 貫通アイテム開放
        if (StageSelectManager.StageNum == PenetrationReleaseLevel && StageItemPenetration == 0)
        {
            // The flag is stored before the count goes up, so a second call for the same stage
            // sees 1 and gives nothing more.
            StageItemPenetration = 1;
            // Shows the release notice for this item; nothing in this class hides it again.
            itemRleasePenetration.SetActive(true);
            // アイテム個数を１増やす
            BrickManager.ItemPenetrationHave += 1;
        }
        // ロック解除
        if (StageSelectManager.Level >= 3)
        {
            penetrationLockObject.SetActive(false);
        }
        else { penetrationLockObject.SetActive(true); }

        // 壁アイテム解放
        if (StageSelectManager.StageNum == BarrierReleaseLevel && StageItemBarrier == 0)
        {
            StageItemBarrier = 1;
            itemRleaseBarrier.SetActive(true);
            // アイテム個数を１増やす
            BrickManager.ItemBarrierHave += 1;
        }
        // ロック解除
        if (StageSelectManager.Level >= 7)
        {
            barrierLockObject.SetActive(false);
        }
        else { barrierLockObject.SetActive(true); }

        // 一定直線移動アイテム開放
        if (StageSelectManager.StageNum == ShotReleaseLevel && StageItemShot == 0)
        {
            StageItemShot = 1;
            itemRleaseShot.SetActive(true);
            // アイテム個数を１増やす
            BrickManager.ItemShotHave += 1;
        }
        // ロック解除
        if (StageSelectManager.Level >= 5)
        {
            shotLockObject.SetActive(false);
        }
        else { shotLockObject.SetActive(true); }

        // ムーブ＋アイテム開放
        if (StageSelectManager.StageNum == MovesPlusReleaseLevel && StageItemMovesPlus == 0)
        {
            StageItemMovesPlus = 1;
            itemRleaseMovesPlus.SetActive(true);
            // アイテム個数を１増やす
            BrickManager.ItemMovesPlusHave += 1;
        }
        // ロック解除
        if (StageSelectManager.Level >= 10)
        {
            movesPlusLockObject.SetActive(false);
        }
        else { movesPlusLockObject.SetActive(true); }

        // 保存
        PlayerPrefs.Save();
    }
    // Update is called once per frame
    void Update ()
	{
		// in choose item scene
		if(BrickManager.ItemPenetrateOn)
		{
			// While the item is switched on, its animator plays and its "in use" marker is shown.
			penetrationAnim.enabled = true;
			penetrationUseAnim.gameObject.SetActive (true);
		}
		else
		{
			penetrationAnim.enabled = false;
			penetrationUseAnim.gameObject.SetActive(false);
			// Disabling the Animator leaves the transform wherever the animation stopped, so the
			// scale is set back to 1 here.
			penetrationAnim.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		if(BrickManager.ItemBarrierOn)
		{
			barrierAnim.enabled = true;
			barrierUseAnim.gameObject.SetActive (true);
		}
		else
		{
			barrierAnim.enabled = false;
			barrierUseAnim.gameObject.SetActive(false);
			barrierAnim.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		if(BrickManager.ItemShotOn)
		{
			shotAnim.enabled = true;
			shotUseAnim.gameObject.SetActive (true);
		}
		else
		{
			shotAnim.enabled = false;
			shotUseAnim.gameObject.SetActive(false);
			shotAnim.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		if(BrickManager.ItemMovesPlusOn)
		{
			movesPlusAnim.enabled = true;
			movesPlusUseAnim.gameObject.SetActive (true);
		}
		else
		{
			movesPlusAnim.enabled = false;
			movesPlusUseAnim.gameObject.SetActive(false);
			movesPlusAnim.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		// With at least one item held, the count label shows and this object hides; with zero, the
		// object shows instead of the label.
		if(BrickManager.ItemPenetrationHave > 0)
		{
			penetrationObject.SetActive(false);
			penetrationNumUILabel.gameObject.SetActive(true);
		}
		else
		{
			penetrationObject.SetActive(true);
			penetrationNumUILabel.gameObject.SetActive(false);
		}
		if(BrickManager.ItemBarrierHave > 0)
		{
			barrierObject.SetActive(false);
			barrierNumUILabel.gameObject.SetActive(true);
		}
		else
		{
			barrierObject.SetActive(true);
			barrierNumUILabel.gameObject.SetActive(false);
		}
		if(BrickManager.ItemShotHave > 0)
		{
			shotObject.SetActive(false);
			shotNumUILabel.gameObject.SetActive(true);
		}
		else
		{
			shotObject.SetActive(true);
			shotNumUILabel.gameObject.SetActive(false);
		}
		if(BrickManager.ItemMovesPlusHave > 0)
		{
			movesPlusObject.SetActive(false);
			movesPlusNumUILabel.gameObject.SetActive(true);
		}
		else
		{
			movesPlusObject.SetActive(true);
			movesPlusNumUILabel.gameObject.SetActive(false);
		}
		// This runs after the count checks above and overrides them: a locked item has both object
		// and label hidden. Example: at Level 4, penetration is shown, while shot and barrier are
		// hidden.
		if(gameScene)
		{
			if(StageSelectManager.Level < 3)
			{
				penetrationObject.SetActive(false);
				penetrationNumUILabel.gameObject.SetActive(false);
			}
			if(StageSelectManager.Level < 7)
			{
				barrierObject.SetActive(false);
				barrierNumUILabel.gameObject.SetActive(false);
			}
			if(StageSelectManager.Level < 5)
			{
				shotObject.SetActive(false);
				shotNumUILabel.gameObject.SetActive(false);
			}
			// Prices are rewritten every frame from gameScene. The moves-plus price is not set
			// here, so it keeps whatever value BrickManager holds.
			BrickManager.ItemPenetrationPrice = 15;
			BrickManager.ItemBarrierPrice = 15;
			BrickManager.ItemShotPrice = 15;
		}
		else
		{
			BrickManager.ItemPenetrationPrice = 10;
			BrickManager.ItemBarrierPrice = 10;
			BrickManager.ItemShotPrice = 10;
		}
		// Counts are refreshed every frame, so purchases and grants appear without any explicit
		// refresh call.
		penetrationNumUILabel.text = BrickManager.ItemPenetrationHave.ToString();
		barrierNumUILabel.text = BrickManager.ItemBarrierHave.ToString();
		shotNumUILabel.text = BrickManager.ItemShotHave.ToString();
		movesPlusNumUILabel.text = BrickManager.ItemMovesPlusHave.ToString();
        // The life label is optional; without it assigned, life is simply not shown.
        if (itemStartLifeUILabel != null) { itemStartLifeUILabel.text = LifeManager.Life.ToString(); }
	}
	/// <summary>
	/// Toggles the item: on becomes off, off with stock becomes on, and off with no stock opens the
	/// buy dialog. The held count is not reduced here.
	/// </summary>
	public void PenetrationUseButton()
	{
		if(BrickManager.ItemPenetrateOn)
		{
			BrickManager.ItemPenetrateOn = false;
			// UsingPenetrate mirrors ItemPenetrateOn in both branches; CancelButton clears only
			// the On flag.
			BrickManager.UsingPenetrate = false;
		}
		else if(BrickManager.ItemPenetrationHave > 0)
		{
			BrickManager.ItemPenetrateOn = true;
			BrickManager.UsingPenetrate = true;
		}
		else
		{
			penetrationBuyDialog.SetActive(true);
		}
	}
	public void BarrierUseButton()
	{
		if(BrickManager.ItemBarrierOn)
		{
			BrickManager.ItemBarrierOn = false;
			BrickManager.UsingBarrier = false;
		}
		else if(BrickManager.ItemBarrierHave > 0)
		{
			BrickManager.ItemBarrierOn = true;
			BrickManager.UsingBarrier = true;
		}
		else
		{
			barrierBuyDialog.SetActive(true);
		}
	}
	public void ItemShotUseButton()
	{
		if(BrickManager.ItemShotOn)
		{
			BrickManager.ItemShotOn = false;
			BrickManager.UsingShot = false;
		}
		else if(BrickManager.ItemShotHave > 0)
		{
			BrickManager.ItemShotOn = true;
			BrickManager.UsingShot = true;
		}
		else
		{
			shotBuyDialog.SetActive(true);
		}
	}
	/// <summary>
	/// Unlike the other three toggles, this one sets only the On flag and has no matching Using
	/// flag.
	/// </summary>
	public void ItemMovesPlusUseButton()
	{
		if(BrickManager.ItemMovesPlusOn)
		{
			BrickManager.ItemMovesPlusOn = false;
		}
		else if(BrickManager.ItemMovesPlusHave > 0)
		{
			BrickManager.ItemMovesPlusOn = true;
		}
		else
		{
			movesPlusBuyDialog.SetActive(true);
		}
	}
	/// <summary>
	/// Buys only when coins cover the current price. For example, with 12 coins and price 10 (not
	/// game scene), coins drop to 2, the count rises by 1, and PenetrationUseButton then switches
	/// the item on. At price 15, 12 coins open the shop dialog instead.
	/// </summary>
	public void PenetrationBuyButton()
	{
		if(ItemManager.Coin >= BrickManager.ItemPenetrationPrice)
		{
			BrickManager.ItemPenetrationHave++;
			ItemManager.Coin -= BrickManager.ItemPenetrationPrice;
			penetrationBuyDialog.SetActive(false);
			// The buy dialog is only opened while the item is off and none are held. So after the
			// count rises, this call takes the "has stock" branch and turns the item on.
			PenetrationUseButton();
			LoginBonusManager.UseSend(3,BrickManager.ItemPenetrationPrice);

			Cross.WebService.Service.InsertCommonHistory(2, Utility.GenerateId, null, null, null, null, 1);
		}
		else
		{
			shopDialog.SetActive(true);
		}
	}
	public void BarrierBuyButton()
	{

		// Same flow as the penetration purchase, using the barrier price, count and toggle.
		if(ItemManager.Coin >= BrickManager.ItemBarrierPrice)
		{
			BrickManager.ItemBarrierHave++;
			ItemManager.Coin -= BrickManager.ItemBarrierPrice;
			barrierBuyDialog.SetActive(false);
			BarrierUseButton();
			LoginBonusManager.UseSend(4,BrickManager.ItemBarrierPrice);
			
			Cross.WebService.Service.InsertCommonHistory(2, Utility.GenerateId, null, null, null, null, null, 1);
		}
		else
		{
			shopDialog.SetActive(true);
		}
	}
	public void ShotBuyButton()
	{
		
		// Same flow as the penetration purchase, using the shot price, count and toggle.
		if(ItemManager.Coin >= BrickManager.ItemShotPrice)
		{
			BrickManager.ItemShotHave++;
			ItemManager.Coin -= BrickManager.ItemShotPrice;
			shotBuyDialog.SetActive(false);
			ItemShotUseButton();
			LoginBonusManager.UseSend(5, BrickManager.ItemShotPrice);

			Cross.WebService.Service.InsertCommonHistory(2, Utility.GenerateId, null, null, null, null, null, null, 1);
		}
		else
		{
			shopDialog.SetActive(true);
		}
	}
	public void MovesPlusBuyButton()
	{
		
		// Uses ItemMovesPlusPrice, which Update never sets, so the cost is whatever BrickManager
		// holds.
		if(ItemManager.Coin >= BrickManager.ItemMovesPlusPrice)
		{
			BrickManager.ItemMovesPlusHave++;
			ItemManager.Coin -= BrickManager.ItemMovesPlusPrice;
			movesPlusBuyDialog.SetActive(false);
			ItemMovesPlusUseButton();
			LoginBonusManager.UseSend(6, BrickManager.ItemMovesPlusPrice);

			Cross.WebService.Service.InsertCommonHistory(2, Utility.GenerateId, null, null, null, null, null, null, null, 1);
		}
		else
		{
			shopDialog.SetActive(true);
		}
	}
	/// <summary>
	/// Closes the dialog and switches off every selected item. The Using flags keep the values the
	/// use buttons gave them.
	/// </summary>
	public void CancelButton()
	{
		if(sceneChange == true)
		{
			return;
		}
		itemStartDialog.SetActive(false);
		// turn off all item
		if(BrickManager.ItemPenetrateOn)
		{
			BrickManager.ItemPenetrateOn = false;
		}
		if(BrickManager.ItemBarrierOn)
		{
			BrickManager.ItemBarrierOn = false;
		}
		if(BrickManager.ItemShotOn)
		{
			BrickManager.ItemShotOn = false;
		}
		if(BrickManager.ItemMovesPlusOn)
		{
			BrickManager.ItemMovesPlusOn = false;
		}
	}
}
