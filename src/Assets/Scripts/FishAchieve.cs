/*
 * Fills in one achievement row: the trophy fill and "now/max" text show progress, the reward icon
 * and count are set, the release overlay is toggled, and an extra effect is shown when flagged.
 */
using UnityEngine;

public class FishAchieve : MonoBehaviour
{
    [SerializeField] UISprite trophyImage;
    [SerializeField] UILabel titleUILabel;
    [SerializeField] UILabel numUILabel;

    [SerializeField] UISprite giftUISprite;
    [SerializeField] UILabel giftNumUILabel;

    [SerializeField] GameObject releaseGameObject;

    private int number;
    private int now;
    private int max;

    //====================================================================================================
    public void Initialize(string titleString, int now, int max, string giftSpriteName, int giftNum, bool isRelease,bool exFlg)
    {
        // The fill ratio is a float division, e.g. now 3, max 4 gives 0.75.
        trophyImage.fillAmount = (float)now / (float)max;
        titleUILabel.text = titleString;
        numUILabel.text = now + "/" + max;
        giftUISprite.spriteName = giftSpriteName;
        giftNumUILabel.text = "x" + giftNum;
        if (isRelease)
        {
            releaseGameObject.gameObject.SetActive(true);
        }
        else
        {
            releaseGameObject.gameObject.SetActive(false);
        }
        // The effect is optional and is only ever switched on here. A false exFlg leaves it in
        // whatever state it already has.
        if (exEffect != null)
        {
            if (exFlg)
            {
                exEffect.gameObject.SetActive(true);
            }
        }
    }

    [SerializeField] GameObject exEffect;
}
