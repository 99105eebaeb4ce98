/*
 * A falling pickup. Initialize sets its type and sprite, hides it at zero scale and turns on the
 * matching glow. Update then waits half a second before showing it, and after that moves it down
 * at movingSpeed units per second. Once it falls below y = -4.5 it deactivates itself. When the
 * paddle touches it, MovingBar passes it to BrickManager.DropItemGet and destroys it.
 */
using UnityEngine;

public class DropItem : MonoBehaviour
{
    [SerializeField]
    private UISprite uiSprite;
    public DropItemType itemType;
    public int itemTypeInt;
    public bool scoreFlg;

    [SerializeField]
    private GameObject positiveEffect;
    [SerializeField]
    private GameObject negativeEffect;
    [SerializeField]
    private GameObject diamondEffect;

    public bool positiveFlg;
    public float movingSpeed = 1;
    private float generateTimer = 0.5f;

    /// <summary>
    /// Set positiveFlg before calling this, because it decides which effect is turned on. t is cast
    /// straight to DropItemType, so only 0 to 13 name a defined member.
    /// </summary>
    public void Initialize(int t, Sprite s)
    {
        itemType = (DropItemType)t;
        itemTypeInt = t;
        uiSprite.spriteName = s.name;
        transform.localScale = Vector3.zero;

        if (!positiveFlg)
        {
            negativeEffect.SetActive(true);
        }
        else
        {
            positiveEffect.SetActive(true);
        }

        if (itemType == DropItemType.Diamond)
        {
            diamondEffect.SetActive(true);
        }
    }

    private void Update()
    {
        generateTimer -= Time.deltaTime;

        if (generateTimer > 0)
        {
            return;
        }

        // Scale is reset every frame after the delay, and the later checks override it in order. A
        // Diamond therefore stays at 0.8 even when the negative effect is active.
        transform.localScale = new Vector3(1, 1, 1);

        if (negativeEffect.gameObject.activeSelf)
        {
            transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }

        if (itemType == DropItemType.Diamond)
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        

        float s = movingSpeed * Time.deltaTime;
        // Movement is per second, not per frame: with movingSpeed 1 at 60 fps the item drops about
        // 0.0167 units each frame.
        transform.position = new Vector3(transform.position.x, transform.position.y - s, transform.position.z);

        if (transform.position.y < -4.5f)
        {
            gameObject.SetActive(false);
        }
    }

    public enum DropItemType
    {
        SpeedUp = 0, SpeedDown, Division, Penetration, Giant, Flashing, PowerUp, PowerDown, Shot, Magnet, Extend, Shrink, Barrier, Diamond,
    }
}
