/*
 * Ball behaviour for two modes. When bubbleManager is set, a hit on a bubble or on the top wall is
 * handed to BubbleManager, and it usually ends the shot. Otherwise the brick-breaker rules apply.
 * Update and HitSet both rescale the velocity to ballSpeed * dropItemSpeedUp * ballSpeed2 *
 * bumperCorrect, so collisions and the redirects in HitSet only choose the direction while these
 * factors fix the speed. HitSet also reports hits to BrickManager, steers paddle bounces by where
 * the ball struck, stops the ball from travelling too flat on either axis, and starts the magnet
 * hold. Warp and bumper gimmicks run from public fields and advance each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShootBall: MonoBehaviour
{
    public const float FirstSpeed = 3;
    /// <summary>
    /// Minimum size of a velocity component that HitSet enforces after bounces. Side-wall hits
    /// raise the horizontal minimum to 1.5.
    /// </summary>
    public const float NormalTimeDefault = 0.7f;

    public UISprite uiSprite;

    [SerializeField]
    private BrickManager brickManager;
    public BubbleManager bubbleManager;

    public Rigidbody rigidBody;
    public SphereCollider sphereCollider;
    public int Type;
    public float ballSpeed = 3;
    /// <summary>
    /// Grows on each brick-mode hit by being multiplied by BrickManager.DebugAddSpeed, and is
    /// capped at DebugMaxSpeed. The paddle bounce divides by 1.16, so at this starting value its
    /// sideways factor is 1.
    /// </summary>
    public float ballSpeed2 = 1.16f;
    public bool penetrateFlg;
    private int penetrateCount;
    public bool almightyFlg;
    private float penetrateTimer = 1;
    private int normalCountX = 1;
    private int normalCountY = 1;
    /// <summary>
    /// Count consecutive hits that leave the ball too flat (Y) or too weak sideways (X). Once a
    /// count exceeds 5, HitSet forces a component three times the minimum.
    /// </summary>
    private int brockSameHitCountX;
    private int brockSameHitCountY;
    public float dropItemSpeedUp = 1f;
    /// <summary>
    /// Speed multiplier from the bumper gimmick: 1 when inactive, otherwise 1 + 3 * bumperTimer.
    /// </summary>
    private float bumperCorrect = 1f;

    private Vector3 lastVec;

    /// <summary>
    /// A negative value means no bumper boost. Setting it starts a boost that GimmickBumperCheck
    /// decays.
    /// </summary>
    [HideInInspector]
    public float bumperTimer = -1;

    public bool shootFlg;
    public bool rayCastFlg;
    private Vector3 firstPositon;

    public bool dropItemMagnetFlg;
    public MovingBar movingBar;
    public GameObject myParent;
    
    /// <summary>
    /// The velocity saved when the magnet catches the ball; it is restored, pointing upward, on
    /// release.
    /// </summary>
    private Vector3 dropItemMagnetPower;
    private Vector3 effectKeepPosition;
    [SerializeField]
    private GameObject effectBreakJellyBall;

    /// <summary>
    /// Effects that OnDisable switches off when the ball is disabled.
    /// </summary>
    public List<GameObject> itemEffectInList = new List<GameObject>();
    public List<GameObject> itemEffectOutList = new List<GameObject>();


    public List<GameObject> effectDropItemShootList;
    public Animator effectDropItemFlashAnim;

    public enum EffectItemShootName
    {
        SpeedDownParticle = 0,
        PenetrationParticle,
        Item5Giant,
        PowerUpParticle,
        PowerDownParticle,
        SpeedUpParticle,
    }

    public enum InOutEffectName
    {
        Penetration = 0,
        Giant,
        SpecialPenetartion,
        SpeedUp,
        SpeedDown,
    }

    public GameObject specialPenetrationEffect;

    public GameObject shootImageAndEffects;

    [SerializeField]
    private GameObject warpGenerateEffect;

    [HideInInspector]
    public bool warpFlg;
    [HideInInspector]
    public bool warpGenerateFlg;
    [HideInInspector]
    public float warpTimer;
    [HideInInspector]
    public float warpNextTimer;

    [HideInInspector]
    public Brick warpBrick;

    public void Initilize(Sprite sprite, int t)
    {
        uiSprite.spriteName = sprite.name;
        Type = t;
        lastVec = transform.position;
    }

    /// <summary>
    /// Returns the ball to the position captured in Start; before Start has run, that position is
    /// the origin. Unity also calls a method with this name in the editor when the component is
    /// reset.
    /// </summary>
    public void Reset()
    {
        transform.position = firstPositon;
    }

    private void Start()
    {
        firstPositon = transform.position;
        effectKeepPosition = transform.position;
        bumperTimer = -1;
    }

    /// <summary>
    /// Null entries are skipped, for example effects that have already been destroyed.
    /// </summary>
    private void OnDisable()
    {
        //エフェクトのリセットする
        for (int i = 0, max = itemEffectInList.Count; i < max; i++)
        {
            if (itemEffectInList[i] == null)
            {
                continue;
            }
            itemEffectInList[i].SetActive(false);
        }

        for (int i = 0, max = itemEffectOutList.Count; i < max; i++)
        {
            if (itemEffectOutList[i] == null)
            {
                continue;
            }
            itemEffectOutList[i].SetActive(false);
        }
    }
    
    private void Update()
    {
        // Holds the position as of the last Update, not the contact point. HitSet passes it to
        // brickManager.Hit.
        effectKeepPosition = transform.position;

        if (shootFlg)
        {
            // Renormalising every frame keeps the speed fixed while physics turns the ball. For
            // example, ballSpeed 3, ballSpeed2 1.16 and the other factors at 1 give a speed of
            // 3.48. A zero velocity stays zero, because normalising zero gives zero.
            rigidBody.velocity = rigidBody.velocity.normalized * ballSpeed * dropItemSpeedUp * ballSpeed2 * bumperCorrect;
        }

        this.GimmickWarpCheck();
        this.GimmickBumperCheck();
    }

    private void LateUpdate()
    {
        // While held by the magnet, the ball is pinned 0.2 above the bar with no velocity. This
        // runs after Update's rescale, so the zero velocity holds.
        if (dropItemMagnetFlg)
        {
            transform.position = new Vector3(transform.position.x, movingBar.transform.position.y + 0.2f, transform.position.z);
            rigidBody.velocity = Vector3.zero;
        }

        // Before a shot, the ball sits at its parent's origin with no velocity.
        if (!this.shootFlg)
        {
            transform.localPosition = Vector3.zero;
            rigidBody.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Saves the velocity, parents the ball to the bar and raises both flags; DropItemMagnetStart
    /// reverses each step. HitSet checks movingBar.magnettingFlg before catching, so the two flags
    /// must be set and cleared together.
    /// </summary>
    public void DropItemMagnetStop()
    {
        dropItemMagnetFlg = true;
        movingBar.magnettingFlg = true;
        dropItemMagnetPower = rigidBody.velocity;
        rigidBody.velocity = Vector3.zero;
        transform.SetParent(movingBar.transform);
        transform.position = new Vector3(transform.position.x, movingBar.transform.position.y + 0.2f, transform.position.z);
    }

    public void DropItemMagnetStart()
    {
        transform.SetParent(myParent.transform);

        // A downward saved velocity is mirrored upward, so a release always sends the ball away
        // from the bar. For example, (1, -2, 0) becomes (1, 2, 0).
        if (dropItemMagnetPower.y < 0)
        {
            dropItemMagnetPower = new Vector3(dropItemMagnetPower.x, -dropItemMagnetPower.y, dropItemMagnetPower.z);
        }

        rigidBody.velocity = dropItemMagnetPower;
        dropItemMagnetFlg = false;
        movingBar.magnettingFlg = false;
    }

    //ワープ
    private void GimmickWarpCheck()
    {
        // Counts down on every call; a warp sets it to 0.2 after it completes.
        warpNextTimer -= Time.deltaTime;

        if (warpFlg)
        {
            warpTimer -= Time.deltaTime;

            // The arrival effect spawns once, when warpTimer first falls below 0.75, at
            // warpBrick's position. warpBrick must therefore be assigned before warpFlg is set.
            if (warpGenerateFlg)
            {
                if (0.75f > warpTimer)
                {
                    GameObject go = Instantiate(warpGenerateEffect) as GameObject;
                    go.transform.SetParent(warpGenerateEffect.transform.parent);
                    go.transform.localScale = warpGenerateEffect.transform.localScale;
                    go.transform.position = warpBrick.transform.position;
                    go.gameObject.SetActive(true);
                    warpGenerateFlg = false;
                }
            }

            // For example, with warpTimer set to 1, the effect appears after about 0.25 s and the
            // ball jumps to the brick after about 1 s.
            if(0 > warpTimer)
            {
                transform.position = warpBrick.transform.position;
                warpFlg = false;
                warpNextTimer = 0.2f;
            }
        }
    }

    //バンパー
    private void GimmickBumperCheck()
    {
        // The timer falls at a third of real time while the boost is three times the timer, so
        // bumperCorrect drops by 1 per second. For example, bumperTimer 0.5 gives a boost of 2.5,
        // which returns to 1 after 1.5 s.
        bumperTimer -= Time.deltaTime / 3;

        if (0 > bumperTimer)
        {
            bumperCorrect = 1;
        }
        else
        {
            bumperCorrect = 1 + bumperTimer * 3;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        this.HitSet(col.gameObject, false);
    }

    private void OnTriggerEnter(Collider col)
    {
        this.HitSet(col.gameObject, true);
    }

    private void HitSet(GameObject colObject, bool isTrigger)
    {
        // Contacts while the ball is not in flight are ignored.
        if (!shootFlg)
        {
            return;
        }

        //バブルの着弾
        if (bubbleManager != null)
        {
            // GetComponentInParent lets a hit on a bubble's child collider count. A bubble that
            // has already been hit is ignored.
            Bubble bubble = colObject.GetComponentInParent<Bubble>();
            if (bubble != null && bubble.hitFlg)
            {
                return;
            }
            // A penetrating ball keeps flying through bubbles; any other ball stops at the first
            // bubble it hits.
            if (bubble != null && penetrateFlg)
            {
                bubbleManager.PenetrateBubble(bubble.PositionX, bubble.PositionY);
            }
            else if (bubble != null)
            {
                shootFlg = false;
                bubbleManager.HitBubble(bubble.PositionX, bubble.PositionY, penetrateFlg);
            }
            else if (colObject.name == "Wall Top")
            {
                shootFlg = false;
                Transform board = bubbleManager.bubble.transform;
                // Column index: the ball's x in the board parent's space, minus the board's
                // offset, divided by RangeX, then rounded and clamped to 0 to mapSizeX - 1. For
                // example, an offset of 0.9 with RangeX 0.4 gives 2.25, which becomes column 2.
                bubbleManager.HitTop(Mathf.Clamp(Mathf.RoundToInt((board.parent.InverseTransformPoint(transform.position).x - board.localPosition.x) / BubbleManager.RangeX), 0, bubbleManager.mapSizeX - 1));
            }
            // In bubble mode nothing below runs.
            return;
        }

        // Speed grows by multiplying, then is capped. For example, 1.16 * 1.01 = 1.1716, limited
        // to DebugMaxSpeed; a factor below 1 would slow the ball instead.
        if (ballSpeed2 < BrickManager.DebugMaxSpeed)
        {
            ballSpeed2 *= BrickManager.DebugAddSpeed;
        }
        
        if (ballSpeed2 > BrickManager.DebugMaxSpeed)
        {
            ballSpeed2 = BrickManager.DebugMaxSpeed;
        }

        // Only solid collisions are reported to brickManager.Hit; trigger contacts are not.
        if (!isTrigger)
        {
            brickManager.Hit(this, effectKeepPosition);
        }

        if (colObject.gameObject.tag == "Floor")
        {
            brickManager.FloorHit(this);
        }

        Roar roar = colObject.GetComponent<Roar>();

        if (roar != null)
        {
            if (roar.jellyBallFlg)
            {
                // A ball that hits a jelly ball clones the break effect at that spot and destroys
                // the jelly object itself.
                GameObject go = Instantiate(effectBreakJellyBall) as GameObject;
                go.transform.SetParent(effectBreakJellyBall.transform.parent);
                go.transform.localScale = effectBreakJellyBall.transform.localScale;
                go.transform.position = colObject.transform.position;
                go.gameObject.SetActive(true);
                Destroy(colObject);
            }
        }

        if (colObject.gameObject.tag == "MovingBar")
        {
            Vector3 v = rigidBody.velocity;

            float l = transform.position.x - colObject.transform.position.x;
            float al = Mathf.Abs(v.x);
            float ae = Mathf.Abs(v.y);
            float aall = al + ae;

            v = new Vector3(aall * ((v.x * (Mathf.Abs(l) * 7) / aall)), aall * (v.y / aall), v.z);
            rigidBody.velocity = v;

            // Sideways speed grows with the distance from the paddle's centre: lengthSpeed = 4|l|
            // and x = (lengthSpeed² + lengthSpeed) * ballSpeed2 / 1.16. For example, l = 0.25
            // gives lengthSpeed 1 and x = 2 at base speed, while a centre hit gives 0. The side of
            // the hit sets the sign. The final rescale then keeps only the direction.
            float lengthSpeed = Mathf.Abs(l) * 4;
            float velocityX = ((lengthSpeed * lengthSpeed) + lengthSpeed) * (ballSpeed2 / 1.16f);

            if (transform.position.x - colObject.transform.position.x > 0)
            {
                rigidBody.velocity = new Vector3(velocityX, v.y, v.z);
            }
            else
            {
                rigidBody.velocity = new Vector3(-velocityX, v.y, v.z);
            }
        }

        if (!isTrigger)
        {
            float nJ = NormalTimeDefault;
            float nM = NormalTimeDefault;

            float nC = UnityEngine.Random.Range(0, 2);
            if (colObject.gameObject.tag == "MovingBar")
            {
                // Off the paddle, a vertical component under 0.7 is raised to 0.7 and keeps its
                // sign.
                if (Mathf.Abs(rigidBody.velocity.y) < nM)
                {
                    if (rigidBody.velocity.y > 0)
                    {
                        nC = 1;
                    }
                    else
                    {
                        nC = -1;
                    }
                    rigidBody.velocity = new Vector3(rigidBody.velocity.x, nM * nC, rigidBody.velocity.z);
                }
                // The magnet item catches the ball on a paddle hit unless a ball is already held.
                if (brickManager.dropMagnetFlg && !movingBar.magnettingFlg)
                {
                    DropItemMagnetStop();
                }
            }

            bool normalGimmickFlg = false;

            float nS = NormalTimeDefault;

            // The left wall forces at least +0.7 sideways and the right wall at least -0.7, so the
            // ball heads away from the wall. nJ is raised to 1.5 so the X check below demands more
            // sideways speed after wall hits. normalGimmickFlg stops these corrections from
            // resetting the flat-hit counters.
            if (colObject.gameObject.name == "Wall Left")
            {
                nJ = 1.5f;

                if (Mathf.Abs(rigidBody.velocity.x) < nS)
                {
                    rigidBody.velocity = new Vector3(nS, rigidBody.velocity.y, rigidBody.velocity.z);
                    normalGimmickFlg = true;
                }

                if (rigidBody.velocity.y > 0)
                {
                    nC = 1;
                }
                else
                {
                    nC = -1;
                }

                if (Mathf.Abs(rigidBody.velocity.y) < nM)
                {
                    rigidBody.velocity = new Vector3(rigidBody.velocity.x, nM * nC, rigidBody.velocity.z);
                    normalGimmickFlg = true;
                }
            }

            if (colObject.gameObject.name == "Wall Right")
            {
                nJ = 1.5f;

                if (Mathf.Abs(rigidBody.velocity.x) < nS)
                {
                    rigidBody.velocity = new Vector3(-nS, rigidBody.velocity.y, rigidBody.velocity.z);
                    normalGimmickFlg = true;
                }

                if (rigidBody.velocity.y > 0)
                {
                    nC = 1;
                }
                else
                {
                    nC = -1;
                }

                if (Mathf.Abs(rigidBody.velocity.y) < nM)
                {
                    rigidBody.velocity = new Vector3(rigidBody.velocity.x, nM * nC, rigidBody.velocity.z);
                    normalGimmickFlg = true;
                }
            }

            // The flat-hit counter rises by one per flat hit up to 6. From the seventh consecutive
            // flat hit, the vertical speed is forced to ±2.1. The counter stays at 6 until a hit
            // that is not flat, and not corrected by a wall, resets it. The random choice is
            // overwritten by the sign of the vertical velocity.
            if (Mathf.Abs(rigidBody.velocity.y) < nM)
            {
                int normalRandom = UnityEngine.Random.Range(0, 2);

                if (normalRandom == 0)
                {
                    nC = 1;
                }
                else
                {
                    nC = -1;
                }

                if (rigidBody.velocity.y > 0)
                {
                    nC = 1;
                }
                else
                {
                    nC = -1;
                }

                if (brockSameHitCountY > 5)
                {
                    rigidBody.velocity = new Vector3(rigidBody.velocity.x, nM * nC * 3, rigidBody.velocity.z);
                }
                else
                {
                    brockSameHitCountY++;
                }
            }
            else if (!normalGimmickFlg)
            {
                brockSameHitCountY = 0;
            }

            // Same scheme sideways, using nJ: once brockSameHitCountX exceeds 5, x is forced to
            // ±2.1, or to ±4.5 after a side wall. The sign is chosen the same way as in the Y
            // check.
            if (Mathf.Abs(rigidBody.velocity.x) < nJ)
            {
                int normalRandom = UnityEngine.Random.Range(0, 2);

                if (normalRandom == 0)
                {
                    nC = 1;
                }
                else
                {
                    nC = -1;
                }

                if (rigidBody.velocity.y > 0)
                {
                    nC = 1;
                }
                else
                {
                    nC = -1;
                }

                if (brockSameHitCountX > 5)
                {
                    rigidBody.velocity = new Vector3(nJ * nC * 3, rigidBody.velocity.y, rigidBody.velocity.z);
                }
                else
                {
                    brockSameHitCountX++;
                }
            }
            else if (!normalGimmickFlg)
            {
                brockSameHitCountX = 0;
            }
        }

        if (colObject.gameObject.tag == "ItemBarrier")
        {
            // Each contact removes one barrier hit point, and the barrier is hidden at zero or
            // below.
            brickManager.itemBarrierHitPoint--;

            if (brickManager.itemBarrierHitPoint <= 0)
            {
                brickManager.itemBarrier.gameObject.SetActive(false);
            }
        }

        Brick brick = colObject.gameObject.GetComponent<Brick>();

        if (brick != null)
        {
            // A puddle brick gives the ball a random horizontal component between -1 and 1.
            if (brick.puddleFlg)
            {
                rigidBody.velocity = new Vector3(UnityEngine.Random.Range(-1f, 1f), rigidBody.velocity.y, rigidBody.velocity.z);
            }
        }

        // The bumper factor is recomputed so the final rescale below uses the current boost.
        if (0 > bumperTimer)
        {
            bumperCorrect = 1;
        }
        else
        {
            bumperCorrect = 1 + bumperTimer * 3;
        }

        // All the redirects above only set the direction here; the speed always comes from the
        // product of the factors.
        rigidBody.velocity = rigidBody.velocity.normalized * ballSpeed * dropItemSpeedUp * ballSpeed2 * bumperCorrect;

        BoxCollider boxCheck = colObject.GetComponent<BoxCollider>();

        // Only a non-trigger BoxCollider clears rayCastFlg; trigger boxes and other collider types
        // leave it unchanged.
        if (boxCheck != null)
        {
            if (!boxCheck.isTrigger)
            {
                rayCastFlg = false;
            }
        }
    }
}
