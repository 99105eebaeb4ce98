/*
 * Reactions of the paddle to objects that touch it. Every reaction is gated on
 * brickManager.shootFlg, so nothing registers while no ball is in flight. Triggers deliver drop
 * items to BrickManager and apply hazards from Roar objects. Collisions stun the bar on rushing
 * bricks and replay the bounce animation. Update counts down stunTimer and slowTimer and shows
 * each effect while its timer is positive. ShootBall sets magnettingFlg while it holds a ball on
 * the bar.
 */
using UnityEngine;

public class MovingBar : MonoBehaviour
{
    [SerializeField]
    private BrickManager brickManager;
    [SerializeField]
    private BoxCollider boxCollider;
    [SerializeField]
    private UISprite uiSprite;
    public bool magnettingFlg;
    public bool extendFlg;
    public bool shrinkFlg;
    public float stunTimer;
    public float slowTimer;
    public int sizeX = 70;

    private int sizeColliderY = 14;
    private int sizeSpriteY = 18;

    [SerializeField]
    private GameObject paralysisEffect;
    [SerializeField]
    private GameObject smallEffect;
    [SerializeField]
    private GameObject slimeEffect;
    [SerializeField]
    private GameObject frickedEffect;
    [SerializeField]
    private Animator animator;

    private void OnTriggerEnter(Collider col)
    {
        if (!brickManager.shootFlg)
        {
            return;
        }

        GameObject go = col.gameObject;

        // The item is applied before Destroy. Unity's Destroy takes effect at the end of the
        // frame, so the component is still usable during DropItemGet.
        if (go.tag == "DropItem")
        {
            DropItem dropItem = go.gameObject.GetComponent<DropItem>();
            brickManager.DropItemGet(dropItem);
            Destroy(dropItem.gameObject);
        }

        // The Roar check runs for every trigger, drop items included. Jelly ball takes priority
        // over spore, and any other Roar shrinks the bar. Each hit sets its timer back to 3
        // seconds rather than adding to it.
        Roar roar = go.GetComponent<Roar>();

        if (roar != null)
        {
            if (roar.jellyBallFlg)
            {
                this.slowTimer = 3;
            }
            else if (roar.sporeFlg)
            {
                this.stunTimer = 3;
            }
            else
            {
                this.brickManager.DropBarShrinkSet(5);
                this.Small();
            }
        }
    }

    private void OnCollisionEnter( Collision col  )
    {
        if (!brickManager.shootFlg)
        {
            return;
        }

        GameObject go = col.gameObject;
        Brick brick = go.GetComponent<Brick>();

        if (brick != null)
        {
            if (brick.rushFlg)
            {
                this.stunTimer = 3;
            }
        }

        // Switching the Animator off and on restarts it from its default state, which replays the
        // bounce. This is skipped while magnettingFlg is set.
        if (!magnettingFlg)
        {
            animator.enabled = false;
            animator.enabled = true;
        }
    }

    private void Update()
    {
        // Both timers keep falling below zero with no floor. Any value of zero or less counts as
        // expired, and setting 3 restarts a timer.
        stunTimer -= Time.deltaTime;
        slowTimer -= Time.deltaTime;

        if (stunTimer > 0)
        {
            paralysisEffect.gameObject.SetActive(true);
        }
        else
        {
            paralysisEffect.gameObject.SetActive(false);
        }

        if (slowTimer > 0)
        {
            slimeEffect.gameObject.SetActive(true);
        }
        else
        {
            slimeEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Deactivating first makes the effect restart even if it is already showing.
    /// </summary>
    public void Small()
    {
        smallEffect.gameObject.SetActive(false);
        smallEffect.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clones the template effect into the same parent with its scale and position, so several
    /// flick effects can play at once. The template itself is left as it is.
    /// </summary>
    public void Frick()
    {
        GameObject go = Instantiate(frickedEffect) as GameObject;
        go.transform.SetParent(frickedEffect.transform.parent);
        go.transform.localScale = frickedEffect.transform.localScale;
        go.transform.position = frickedEffect.transform.position;
        go.gameObject.SetActive(true);
    }

    private void LateUpdate()
    {
    }
}
