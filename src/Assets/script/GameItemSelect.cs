/*
 * Drives the in-game panel for three items: penetration, barrier and shot. The shared state is
 * BrickManager's static On flags and Have counts. Update reads them every frame to start or stop
 * the active-item animations, to swap between the empty-slot object and the count label, and to
 * refresh the counts. The Use buttons toggle an item, or open its buy dialog when none are held.
 * The Buy buttons spend ItemManager.Coin, add one to the count and then call the matching Use
 * button, so a purchase is switched on straight away. Start shows each lock object according to
 * StageSelectManager.Level.
 */
using UnityEngine;

public class GameItemSelect : MonoBehaviour
{
    [SerializeField]
    private GameObject penetrationObject;
    [SerializeField]
    private GameObject barrierObject;
    [SerializeField]
    private GameObject shotObject;
    [SerializeField]
    private Animator penetrationAnim;
    [SerializeField]
    private Animator barrierAnim;
    [SerializeField]
    private Animator shotAnim;
    [SerializeField]
    private Animator penetrationUseAnim;
    [SerializeField]
    private Animator barrierUseAnim;
    [SerializeField]
    private Animator shotUseAnim;
    [SerializeField]
    private UILabel penetrationNumUILabel;
    [SerializeField]
    private UILabel barrierNumUILabel;
    [SerializeField]
    private UILabel shotNumUILabel;
    [SerializeField]
    private GameObject penetrationBuyDialog;
    [SerializeField]
    private GameObject barrierBuyDialog;
    [SerializeField]
    private GameObject shotBuyDialog;

    [SerializeField]
    private GameObject penetrationLockObject;
    [SerializeField]
    private GameObject barrierLockObject;
    [SerializeField]
    private GameObject shotLockObject;

    [SerializeField]
    private GameObject shopDialog;

    private void Start()
    {
        Release();
    }

    private void Update()
    {
        // Disabling an Animator leaves the transform as it was last animated. The off branch
        // therefore restores scale 1, so an icon is not left mid-pulse.
        if (BrickManager.ItemPenetrateOn)
        {
            penetrationAnim.enabled = true;
            penetrationUseAnim.gameObject.SetActive(true);
        }
        else
        {
            penetrationAnim.enabled = false;
            penetrationUseAnim.gameObject.SetActive(false);
            penetrationAnim.transform.localScale = new Vector3(1, 1, 1);
        }

        if (BrickManager.ItemBarrierOn)
        {
            barrierAnim.enabled = true;
            barrierUseAnim.gameObject.SetActive(true);
        }
        else
        {
            barrierAnim.enabled = false;
            barrierUseAnim.gameObject.SetActive(false);
            barrierAnim.transform.localScale = new Vector3(1, 1, 1);
        }

        if (BrickManager.ItemShotOn)
        {
            shotAnim.enabled = true;
            shotUseAnim.gameObject.SetActive(true);
        }
        else
        {
            shotAnim.enabled = false;
            shotUseAnim.gameObject.SetActive(false);
            shotAnim.transform.localScale = new Vector3(1, 1, 1);
        }

        // With a count of zero only the empty-slot object shows; with any positive count only the
        // number label shows.
        if (BrickManager.ItemPenetrationHave > 0)
        {
            penetrationObject.SetActive(false);
            penetrationNumUILabel.gameObject.SetActive(true);
        }
        else
        {
            penetrationObject.SetActive(true);
            penetrationNumUILabel.gameObject.SetActive(false);
        }

        if (BrickManager.ItemBarrierHave > 0)
        {
            barrierObject.SetActive(false);
            barrierNumUILabel.gameObject.SetActive(true);
        }
        else
        {
            barrierObject.SetActive(true);
            barrierNumUILabel.gameObject.SetActive(false);
        }

        if (BrickManager.ItemShotHave > 0)
        {
            shotObject.SetActive(false);
            shotNumUILabel.gameObject.SetActive(true);
        }
        else
        {
            shotObject.SetActive(true);
            shotNumUILabel.gameObject.SetActive(false);
        }

        // The labels are written every frame even while hidden, so they already hold the current
        // count when they appear.
        penetrationNumUILabel.text = BrickManager.ItemPenetrationHave.ToString();
        barrierNumUILabel.text = BrickManager.ItemBarrierHave.ToString();
        shotNumUILabel.text = BrickManager.ItemShotHave.ToString();
    }

    /// <summary>
    /// Runs once from Start, so a change to Level during the scene does not update the locks. The
    /// thresholds are: penetration from level 3, shot from 5 and barrier from 7. At Level 5, for
    /// example, penetration and shot are unlocked and barrier stays locked. These objects are only
    /// shown or hidden; the Use buttons in this class do not check them.
    /// </summary>
    private void Release()
    {
        if (StageSelectManager.Level >= 3)
        {
            penetrationLockObject.SetActive(false);
        }
        else
        {
            penetrationLockObject.SetActive(true);
        }

        if (StageSelectManager.Level >= 7)
        {
            barrierLockObject.SetActive(false);
        }
        else
        {
            barrierLockObject.SetActive(true);
        }

        if (StageSelectManager.Level >= 5)
        {
            shotLockObject.SetActive(false);
        }
        else
        {
            shotLockObject.SetActive(true);
        }
    }

    /// <summary>
    /// Three cases are checked in order. An active item is switched off whatever its count.
    /// Otherwise it is switched on only if at least one is held. Otherwise the buy dialog opens.
    /// Switching on does not change ItemPenetrationHave here.
    /// </summary>
    public void PenetrationUseButton()
    {
        if (BrickManager.ItemPenetrateOn)
        {
            BrickManager.ItemPenetrateOn = false;
        }
        else if (BrickManager.ItemPenetrationHave > 0)
        {
            BrickManager.ItemPenetrateOn = true;
        }
        else
        {
            penetrationBuyDialog.SetActive(true);
        }
    }

    public void BarrierUseButton()
    {
        if (BrickManager.ItemBarrierOn)
        {
            BrickManager.ItemBarrierOn = false;
        }
        else if (BrickManager.ItemBarrierHave > 0)
        {
            BrickManager.ItemBarrierOn = true;
        }
        else
        {
            barrierBuyDialog.SetActive(true);
        }
    }

    public void ItemShotUseButton()
    {
        if (BrickManager.ItemShotOn)
        {
            BrickManager.ItemShotOn = false;
        }
        else if (BrickManager.ItemShotHave > 0)
        {
            BrickManager.ItemShotOn = true;
        }
        else
        {
            shotBuyDialog.SetActive(true);
        }
    }

    /// <summary>
    /// The check uses &gt;=, so an exact balance is enough: 100 coins at a price of 100 leaves 0.
    /// The count is raised before PenetrationUseButton is called, so that call finds a positive
    /// count and switches the item on.
    /// </summary>
    public void PenetrationBuyButton()
    {
        if (ItemManager.Coin >= BrickManager.ItemPenetrationPrice)
        {
            BrickManager.ItemPenetrationHave += 1;
            ItemManager.Coin -= BrickManager.ItemPenetrationPrice;
            penetrationBuyDialog.SetActive(false);
            this.PenetrationUseButton();
            // The two history calls in this class differ only in which argument position carries
            // the 1, and each position is paired with its item.
            LoginBonusManager.UseSend(3, BrickManager.ItemPenetrationPrice);

            Cross.WebService.Service.InsertCommonHistory(2, Utility.GenerateId, null, null, null, null, 1, null, null, null);
        }
        else
        {
            // When coins are short, the buy dialog is left as it is and the shop dialog is opened.
            shopDialog.SetActive(true);
        }
    }

    public void BarrierBuyButton()
    {
        if (ItemManager.Coin >= BrickManager.ItemBarrierPrice)
        {
            BrickManager.ItemBarrierHave += 1;
            ItemManager.Coin -= BrickManager.ItemBarrierPrice;
            barrierBuyDialog.SetActive(false);
            this.BarrierUseButton();
            LoginBonusManager.UseSend(4, BrickManager.ItemBarrierPrice);

            Cross.WebService.Service.InsertCommonHistory(2, Utility.GenerateId, null, null, null, null, null, 1, null, null);
        }
        else
        {
            shopDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Unlike the other two buy methods, this one sends no UseSend call and no history call.
    /// </summary>
    public void ShotBuyButton()
    {
        if (ItemManager.Coin >= BrickManager.ItemShotPrice)
        {
            BrickManager.ItemShotHave += 1;
            ItemManager.Coin -= BrickManager.ItemShotPrice;
            shotBuyDialog.SetActive(false);
            this.ItemShotUseButton();
        }
        else
        {
            shopDialog.SetActive(true);
        }
    }
}
