/*
 * Runs one block or enemy on the board frame by frame. Update calls a fixed chain of checks, and
 * each check returns early unless brickType, enemyType or a flag selects it: enemy wandering,
 * clamping to the play area, appearing and vanishing, back-and-forth motion, self-healing,
 * spinning, the HP gauge, boss actions and puddle expiry. Collisions and triggers all go through
 * OtherHit, which takes hit points, swaps sprites and motions, and reports hits, deaths, warps and
 * effects to the shared BrickManager. A boss action is picked in EnemyMoveChange and then stepped
 * over later frames by Rush, Roar, Puddle and Dupe until its flags clear. The four directional
 * enemyTimer fields and roarTimer/roarCount are shared by several of these paths.
 */
using UnityEngine;
using System.Collections.Generic;

public class Brick : MonoBehaviour
{
    /// <summary>
    /// ギミック_救出対象のオリジナルサイズ
    /// ※移植されたシーン上のギミックのサイズが1倍以外の場合
    ///   deployDataJsonFileのsizeでデータ分析してください。
    /// 1倍の場合はsize=1。4倍の場合はsize=4となります。
    /// アイテム抽選用に判定していますので、変更非推奨です。
    /// </summary>
    public const int GateOriginalSize = 37;

	/// <summary>
	/// Every reported hit, death, warp and boss action goes to this manager. It is also read for
	/// shootFlg, tutorialEndFlg, movingBar, bossStartCameraAnim and dropShootBallAtk. Nothing in
	/// this class looks it up, so it must be assigned in the inspector.
	/// </summary>
	[SerializeField] private BrickManager brickManager;
    
    public int generateIndex;
    /// <summary>
    /// brickType picks which gimmick check acts in Update. enemyType picks the enemy movement
    /// chooser, and None turns enemy movement and the HP gauge off.
    /// </summary>
    public BrickType brickType;
    public EnemyType enemyType;
    /// <summary>
    /// Within this class, specific handling exists only for ComeOut, MoveUpDown, MoveLeftRight,
    /// Recovery, RotatingRod, Warp, Bumper and Gate, plus Resque and the Slanting kinds in the ray
    /// queries. Every other kind depends only on breakFlg and hitPoint here.
    /// </summary>
    public enum BrickType : int
    {
        None,
        Normal,
        Endurance,
        Explosion,
        BlackBox,
        MoveUpDown,
        MoveLeftRight,
        NotBreak,
        ComeOut,
        Warp,
        Resque,
        NegativeBox,
        Gate,
        Gate_Switch,
        Recovery,
        Bumper,
        RotatingRod,
        Slanting,
        SlantingUpDown,
        SlantingLeftRight,
        TimePenalty,
    }
    /// <summary>
    /// Normal, Quick, Slime_Samll, Slime_Middle and Front all share the eight-direction wander in
    /// MoveChangeSub. Each of the three boss values has its own chooser.
    /// </summary>
    public enum EnemyType : int
    {
        None,
        Normal,
        Quick,
        Slime_Samll,
        Slime_Middle,
        Boss_A_Dinosaur,
        Boss_B_Slime,
        Front,
        Boss_C_Mash,
    }

    /// <summary>
    /// The numbers passed to EnemyMotionChange line up with these values. For example, Front shows
    /// index 4 (Guard) when it blocks a hit, and index 3 (Death) is the motionList entry handed to
    /// EnemyDeath.
    /// </summary>
    public enum FrontMotionType : int
    {
        Stop,
        Walk,
        Painful,
        Death,
        Guard,
    }
    public enum MotionType : int
    {
        Stop,
        Walk,
        Painful,
        Death,
    }
    /// <summary>
    /// For the dinosaur boss, rush shows 4, a roar wind-up shows 5, and Roar then switches to 6 for
    /// a single roar or 7 for a triple roar.
    /// </summary>
    public enum BossMotionType1 : int
    {
        Stop,
        Walk,
        Painful,
        Death,
        RushStep,
        RoarStep,
        Roar,
        TripleRoar,
    }
    /// <summary>
    /// For the slime boss, puddle, one-shot jellyball and dupe show 4, and the two-shot jellyball
    /// shows 5.
    /// </summary>
    public enum BossMotionType2 : int
    {
        Stop,
        Walk,
        Painful,
        Death,
        Step,
        TripleStep,
    }
    /// <summary>
    /// The mash boss shows 4 while winding up a roar, and Roar switches it to 5 when the roar
    /// fires.
    /// </summary>
    public enum BossMotionType3 : int
    {
        Stop,
        Walk,
        Painful,
        Death,
        RoarStep,
        Roar,
    }

    public enum BossType : int
    {
        None,
        BossA_Dinosaur,
        BossB_Slime,
        BossC_Mash,
    }
    /// <summary>
    /// The shown sprite is chosen by name from the ComeOut, recovery and rotate sprite lists.
    /// </summary>
    public UISprite uiSprite;
    /// <summary>
    /// This list is indexed by comeOutSwitch, so it needs at least two entries: index 0 is the
    /// passable state and index 1 the solid state.
    /// </summary>
    [SerializeField] private List<Sprite> comeOutSpriteList;
    public BoxCollider boxCollider;
    public Animator animator;
    /// <summary>
    /// 1 means solid and 0 means passable. The timer starts at 0, so the first frame already flips
    /// the block to passable.
    /// </summary>
    private int comeOutSwitch = 1;
    private float comeOutTimer = 0;
    private float comeOutTimeSet = 1.5f;

    /// <summary>
    /// Sign of the current back-and-forth direction: 1 toward +axis, -1 toward -axis.
    /// </summary>
    private int moveType = 1;//-1or1
    private Vector3 moveFirstPosition;
    /// <summary>
    /// Half of the travel range around moveFirstPosition. At moveSpeed 0.5 units per second, one
    /// full pass from end to end (0.7 units) takes 1.4 s.
    /// </summary>
    private float moveLimit = 0.35f;
    private float moveSpeed = 0.5f;
    
    /// <summary>
    /// A float, because normal balls subtract brickManager.dropShootBallAtk. Recovery and
    /// RotatingRod read their sprites at (int)hitPoint - 1, so their lists need one entry per hit
    /// point up to the maximum.
    /// </summary>
    public float hitPoint;
    [HideInInspector] public int resqueMaxHitPoint = 1;

    /// <summary>
    /// enemyFlg and resqueFlg are public state not read in this class.
    /// </summary>
    public bool enemyFlg;
    public bool resqueFlg;
    /// <summary>
    /// Without breakFlg a ball contact takes no hit points, but it still plays BrickHit, warps and
    /// toggles moveStopFlg.
    /// </summary>
    public bool breakFlg;
    private bool moveStopFlg;
    /// <summary>
    /// When set, OtherHit ignores every contact. PuddleCheck sets it just before disabling an
    /// expired puddle.
    /// </summary>
    public bool noneFlg;
    /// <summary>
    /// Makes Start lift the object 3 units up and play the drop-in entrance.
    /// </summary>
    public bool bossFlg;
    //ギミック_マリアの壺
    public int warpIndex;
    public string warpPairString;
    //ギミック_門
    public int gateSize = 1;
    public bool big;
    public bool middle;
    public string gatePairString;
    //ギミック_自動回復
    private float recoveryTimer;
    [SerializeField] private GameObject recoveryEffect;
    public List<Sprite> recoverySpriteList;
    //ギミック_回転棒
    public List<Sprite> rotateSpriteList;
    /// <summary>
    /// Sign of the spin. The object turns about z at 100 degrees per second, by an angle of
    /// -rotateVec times that rate.
    /// </summary>
    [HideInInspector] public int rotateVec = 1;
    [SerializeField] private GameObject gimmickHitEffect;

    //敵
    private int enemyVec = 0;
    /// <summary>
    /// Time left on the current move. When it drops below zero, EnemyMoveCheck picks a new move
    /// instead of stepping.
    /// </summary>
    private float enemyMoveTimer = 0;
    /// <summary>
    /// Base speed. Each axis is multiplied by a random factor from 1 to 2, so with 0.1 and a factor
    /// of 1.5 the enemy moves 0.15 units per second on that axis.
    /// </summary>
    public float enemyMoveSpeed = 0.1f;
    public float enemyMoveSpeedX = 1;
    public float enemyMoveSpeedY = 1;
    /// <summary>
    /// One child object per motion. EnemyMotionChange keeps at most the selected one active.
    /// </summary>
    public List<GameObject> motionList = new List<GameObject>();
    /// <summary>
    /// Start appends one -1 per motion, so the count is the serialized entries plus
    /// motionList.Count.
    /// </summary>
    [SerializeField] private List<float> motionTimerList = new List<float>();
    private int enemyLastMoveType = 0;
    public float maxHitPoint = 1;
    /// <summary>
    /// Start sets this to -1 so the gauge hides on the first frame. A counted hit sets it to 3 s
    /// and shows the gauge again.
    /// </summary>
    public float hitPointGaugeTimer = 2;
    float enemyMoveX = 0;
    float enemyMoveY = 0;
    /// <summary>
    /// Direction blockers. ChildHitCall sets one to 0.4 s when the child on that side is touched,
    /// and while it is positive that direction is left out of the move choices.
    /// </summary>
    float enemyTimerU = 0;
    float enemyTimerR = 0;
    float enemyTimerD = 0;
    float enemyTimerL = 0;
    float enemyTimerStop = 0;
    /// <summary>
    /// Ball damage counts only while this is below zero. It runs down every frame, so a positive
    /// value blocks damage until it expires.
    /// </summary>
    public float breakPermitTimer;
    [SerializeField] private GameObject enemyNormalHitEffect;
    [SerializeField] private UISprite hpGaugeUISprite;

    //ボス：アビス連座
    public bool rushFlg;
    private Vector3 rushStartPosition;
    private Vector3 rushTargetPosition;
    /// <summary>
    /// Lerp parameter of the charge. It advances at rushSpeed (0.5 per second) and the charge ends
    /// once it passes 0.7, so the charge lasts about 1.4 s after a 2.5 s wind-up.
    /// </summary>
    private float rushTime = 0;
    private float nextRushTimer = 1f;
    private float rushStepTimer = 1f;
    private bool rushTargetSetFlg;
    private float rushSpeed = 0.5f;
    /// <summary>
    /// These children are moved to layer 10 with the boss during the charge and back to layer 0 at
    /// every other time.
    /// </summary>
    [SerializeField] private List<GameObject> childColliderList;

    //ボス：アビス召喚
    private bool roarStepFlg;
    private bool roarFlg;
    [SerializeField] private Roar roar;
    private float roarTimer = 2.5f;
    private float nextRoarTimer = 1f;
    private int roarCount = 0;

    //ボス：スライム
    private float nextPuddleTimer = 1f;
    private float nextJellyBallTimer = 1f;
    private float nextDupeTimer = 1f;

    /// <summary>
    /// While any of these is set, the slime boss chooser returns without picking. The timers beside
    /// them are the delays before Puddle or Dupe calls the manager.
    /// </summary>
    private bool puddleGenerateFlg = false;
    private bool jellyBallGenerateFlg = false;
    private bool dupeGenerateFlg = false;
    
    private float puddleGenerateTimer;
    private float jellyBallGenerateTimer;
    private float dupeGenerateTimer;
    //アビス泥召喚
    public bool puddleFlg;
    public float puddleBreakTimer = 10f;
    [SerializeField] private GameObject puddleDestroyObject;
    [SerializeField] private GameObject puddleObject;

    [SerializeField] private GameObject normalShadow;
    //ボス回復
    public bool recoveryFlg;
    private float nextRecoveryTimer = 1f;
    private float recoveryStepTimer = 1f;
    /// <summary>
    /// Heal interval for Boss_C_Mash. Heals come every 3 s, but each counted hit resets the timer
    /// to 5 s, so the first heal after a hit waits longer.
    /// </summary>
    private float bossRecoveryTimer = 5f;
    [SerializeField] private GameObject bossRecoveryEffect;
    /// <summary>
    /// recoveryEffect1 to 3 and their object lists belong to the 3/4, 1/2 and 1/4 marks of
    /// maxHitPoint. An object list is shown when HP climbs past its mark and hidden when HP falls
    /// below it.
    /// </summary>
    [SerializeField] private GameObject recoveryEffect1;
    [SerializeField] private GameObject recoveryEffect2;
    [SerializeField] private GameObject recoveryEffect3;
    public List<GameObject> recoveryObject1List;
    public List<GameObject> recoveryObject2List;
    public List<GameObject> recoveryObject3List;

    /// <summary>
    /// State of the boss entrance. The boss lerps from 3 units above its placed position down to
    /// that position, at speed 2, so the descent lasts 0.5 s.
    /// </summary>
    private float bossFirstTime = 0;
    private float bossFirstSpeed = 2;
    private bool bossFirstFlg = false;
    private Vector3 bossFirstStartPosition;
    private Vector3 bossFirstTargetPosition;
    [SerializeField] private GameObject effectApper;

    /// <summary>
    /// 常設Rayからの衝突判定
    /// falseで常設Ray衝突しない
    /// </summary>
    public bool rayCastFlg;
    
    /// <summary>
    /// Sets only the two type selectors. Every other field keeps its serialized or default value.
    /// </summary>
    public void Initialize(BrickType bt, EnemyType et)
    {
        brickType = bt;
        enemyType = et;
    }

    /// <summary>
    /// moveFirstPosition is recorded before BossFirstSet lifts the boss, so moving gimmicks
    /// oscillate around their placed position.
    /// </summary>
    void Start()
    {
        moveFirstPosition = gameObject.transform.position;
        hitPointGaugeTimer = -1;
        for (int i = 0; i < motionList.Count; i++)
        {
            motionTimerList.Add(-1);
        }
        BossFirstSet();
    }

    /// <summary>
    /// EnemyMoveCheck runs before Limit, so a step that crosses the bounds is clamped in the same
    /// frame. All timers count down here or in BossCheck.
    /// </summary>
    void Update()
    {
        EnemyMoveCheck();
        Limit();
        GimmickComeOut();
        GimmickMoveUpDownCheck();
        GimmickMoveLeftRightCheck();
        GimmickRecoveryCheck();
        GimmickRotateCheck();
        HitPointGaugeCheck();
        BossCheck();
        PuddleCheck();
        breakPermitTimer -= Time.deltaTime;
    }

    /// <summary>
    /// The play area is x in [-2, 2] and y in [-0.9, 3.2].
    /// </summary>
    float limitX = 2.0f;
    float limitTopY = 3.2f;
    float limitBottomY = -0.9f;
    void Limit()
    {
        // The rush and the entrance place the boss outside these bounds (the entrance starts 3
        // units above), so clamping is suspended while either runs and while a roar runs.
        if (rushFlg || roarFlg || bossFirstFlg)
        {
            return;
        }
            if (transform.position.x > limitX)
        {
            transform.position = new Vector3(limitX, transform.position.y, transform.position.z);
        }
        if (transform.position.x < -limitX)
        {
            transform.position = new Vector3(-limitX, transform.position.y, transform.position.z);
        }
        if (transform.position.y > limitTopY)
        {
            transform.position = new Vector3(transform.position.x, limitTopY, transform.position.z);
        }
        if (transform.position.y < limitBottomY)
        {
            transform.position = new Vector3(transform.position.x, limitBottomY, transform.position.z);
        }
    }

    /// <summary>
    /// Alternates the block between solid for 1.5 s and passable for 1.5 / 1.8 ≈ 0.83 s. The
    /// manager is told of each switch along with the new state.
    /// </summary>
    void GimmickComeOut()
    {
        if (brickType != BrickType.ComeOut)
        {
            return;
        }
        comeOutTimer -= Time.deltaTime;
        if (comeOutTimer < 0)
        {
            if (comeOutSwitch == 0)
            {
                comeOutSwitch = 1;
                comeOutTimer = comeOutTimeSet;
            }
            else if(comeOutSwitch == 1)
            {
                comeOutSwitch = 0;
                comeOutTimer = comeOutTimeSet / 1.8f;
            }
            //PlaySE
            brickManager.EffectComeOut(this, comeOutSwitch);
            //SpriteSwap.
            uiSprite.spriteName = comeOutSpriteList[comeOutSwitch].name;
            //Collider.
            if (comeOutSwitch == 0)
            {
                // A trigger collider lets the ball pass through, but OnTriggerEnter still routes
                // the contact to OtherHit, so a passable block still counts hits.
                boxCollider.isTrigger = true;
            }
            if (comeOutSwitch == 1)
            {
                boxCollider.isTrigger = false;
            }
        }
    }

    /// <summary>
    /// Moves the block up and down between moveFirstPosition.y ± moveLimit. It pauses while
    /// moveStopFlg is set, which each counted ball hit toggles.
    /// </summary>
    void GimmickMoveUpDownCheck()
    {
        if (brickType != BrickType.MoveUpDown)
        {
            return;
        }
        if (moveStopFlg)
        {
            return;
        }
        //Counter.
        enemyTimerU -= Time.deltaTime;
        enemyTimerR -= Time.deltaTime;
        enemyTimerD -= Time.deltaTime;
        enemyTimerL -= Time.deltaTime;
        enemyTimerStop -= Time.deltaTime;
        //Calc.
        if (brickType == BrickType.MoveUpDown)
        {
            if (moveType == 1)
            {
                // While enemyTimerU is still positive (touched from above), the direction reverses
                // at once instead of moving.
                if (enemyTimerU < 0)
                {
                    if (transform.position.y < moveFirstPosition.y + moveLimit)
                    {
                        float moveSpeed_singleton = moveSpeed * Time.deltaTime;
                        transform.position = new Vector3
                            (
                            transform.position.x,
                            transform.position.y + (moveType * moveSpeed_singleton),
                            transform.position.z
                            );
                    }
                    else //Limit.
                    {
                        // Snapping to the exact limit keeps an overshoot of one frame from pushing
                        // the range outward.
                        transform.position = new Vector3
                            (
                                transform.position.x,
                                moveFirstPosition.y + moveLimit,
                                transform.position.z
                            );
                        moveType = -1;
                    }
                }
                else
                {
                    moveType = -1;
                }
            }
            // This is not an else branch: after the upward branch sets -1, the downward branch
            // runs in the same frame.
            if (moveType == -1)
            {
                if (enemyTimerD < 0)
                {
                    if (transform.position.y > moveFirstPosition.y - moveLimit)
                    {
                        float moveSpeed_singleton = moveSpeed * Time.deltaTime;
                        transform.position = new Vector3
                            (
                            transform.position.x,
                            transform.position.y + (moveType * moveSpeed_singleton),
                            transform.position.z
                            );
                    }
                    else //Limit.
                    {
                        transform.position = new Vector3
                        (
                            transform.position.x,
                            moveFirstPosition.y - moveLimit,
                            transform.position.z
                        );
                        moveType = 1;
                    }
                }
                else
                {
                    moveType = 1;
                }
            }
        }
    }

    /// <summary>
    /// Same scheme as the vertical mover, on x, using enemyTimerR and enemyTimerL as the blockers.
    /// </summary>
    void GimmickMoveLeftRightCheck()
    {
        if (brickType != BrickType.MoveLeftRight)
        {
            return;
        }
        if (moveStopFlg)
        {
            return;
        }
        //Counter.
        enemyTimerU -= Time.deltaTime;
        enemyTimerR -= Time.deltaTime;
        enemyTimerD -= Time.deltaTime;
        enemyTimerL -= Time.deltaTime;
        //Calc.
        if (brickType == BrickType.MoveLeftRight)
        {
            if (moveType == 1)
            {
                if (enemyTimerR < 0)
                {
                    if (transform.position.x < moveFirstPosition.x + moveLimit)
                    {
                        float moveSpeed_singleton = moveSpeed * Time.deltaTime;
                        transform.position = new Vector3
                            (
                            transform.position.x + (moveType * moveSpeed_singleton),
                            transform.position.y,
                            transform.position.z
                            );
                    }
                    else //Limit.
                    {
                        transform.position = new Vector3
                        (
                            moveFirstPosition.x + moveLimit,
                            transform.position.y,
                            transform.position.z
                        );
                        moveType = -1;
                    }
                }
                else
                {
                    moveType = -1;
                }
            }
            if (moveType == -1)
            {
                // As in the vertical mover, this branch also runs in the frame the right-hand
                // branch reverses.
                if (enemyTimerL < 0)
                {
                    if (transform.position.x > moveFirstPosition.x - moveLimit)
                    {
                        float moveSpeed_singleton = moveSpeed * Time.deltaTime;
                        transform.position = new Vector3
                            (
                            transform.position.x + (moveType * moveSpeed_singleton),
                            transform.position.y,
                            transform.position.z
                            );
                    }
                    else //Limit.
                    {
                        transform.position = new Vector3
                        (
                            moveFirstPosition.x - moveLimit,
                            transform.position.y,
                            transform.position.z
                        );
                        moveType = 1;
                    }
                }
                else
                {
                    moveType = 1;
                }
            }
        }
    }

    /// <summary>
    /// While below maxHitPoint, the block heals one point every 5 s. For example, with max 3 and HP
    /// 1, after 5 s HP is 2 and the sprite at index 1 is shown.
    /// </summary>
    void GimmickRecoveryCheck()
    {
        if (brickType != BrickType.Recovery)
        {
            return;
        }
        if (maxHitPoint > hitPoint)
        {
            recoveryTimer -= Time.deltaTime;
            if (recoveryTimer < 0)
            {
                recoveryTimer = 5f;
                hitPoint++;
                uiSprite.spriteName = recoverySpriteList[(int)hitPoint - 1].name;
                EffectGenerate(recoveryEffect, gameObject.transform.position);
            }
        }
    }

    /// <summary>
    /// Spins the rod every frame. Hits only change its sprite, through rotateSpriteList.
    /// </summary>
    void GimmickRotateCheck()
    {
        if (brickType != BrickType.RotatingRod)
        {
            return;
        }
        transform.Rotate(Vector3.forward * Time.deltaTime * 100 * -rotateVec);
    }

    /// <summary>
    /// noneFlg is set before the object is disabled, so any contact still arriving in that frame is
    /// ignored.
    /// </summary>
    void PuddleCheck()
    {
        if (puddleFlg)
        {
            puddleBreakTimer -= Time.deltaTime;
            if (puddleBreakTimer < 1)
            {
                uiSprite.enabled = false;
                puddleDestroyObject.gameObject.SetActive(true);
                puddleObject.gameObject.SetActive(false);
            }
            if (puddleBreakTimer < 0)
            {
                noneFlg = true;
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does nothing during the boss entrance or when enemyType is None. In a frame where a new move
    /// is chosen the enemy does not step, so choosing and stepping never happen in the same frame.
    /// </summary>
    void EnemyMoveCheck()
    {
        if (bossFirstFlg)
        {
            return;
        }
        if (enemyType == EnemyType.None)
        {
            return;
        }
        enemyMoveTimer -= Time.deltaTime;

        enemyTimerU -= Time.deltaTime;
        enemyTimerR -= Time.deltaTime;
        enemyTimerD -= Time.deltaTime;
        enemyTimerL -= Time.deltaTime;

        if (enemyMoveTimer < 0)
        {
            EnemyMoveChange();
        }
        else
        {
            EnemyMove();
        }
    }

    /// <summary>
    /// Picks a random move length of 0.5 to 2 s and axis factors of 1 to 2, then hands off by type.
    /// Boss choosers may override the length, or return early while an action runs. OtherHit also
    /// calls this on every contact.
    /// </summary>
    void EnemyMoveChange()
    {
        //MoveTimer.
        enemyMoveTimer = Random.Range(0.5f, 2.0f);

        //MoveSpeed.
        enemyMoveSpeedX = Random.Range(1f, 2f);
        enemyMoveSpeedY = Random.Range(1f, 2f);


        switch (enemyType)
        {
            case EnemyType.Normal:
                MoveChangeSub();
                break;
            case EnemyType.Quick:
                MoveChangeSub();
                break;
            case EnemyType.Slime_Samll:
                MoveChangeSub();
                break;
            case EnemyType.Slime_Middle:
                MoveChangeSub();
                break;
            case EnemyType.Front:
                MoveChangeSub();
                break;
            case EnemyType.Boss_A_Dinosaur:
                MoveChangeSubBoss1();
                break;
            case EnemyType.Boss_B_Slime:
                MoveChangeSubBoss2();
                break;
            case EnemyType.Boss_C_Mash:
                MoveChangeSubBoss3();
                break;
        }
        
    }
    /// <summary>
    /// Stop (0) is always a choice. A straight direction is offered only when its blocker timer is
    /// below zero, and a diagonal only when both of its blockers are. For example, with only
    /// enemyTimerU positive the list is {0, 2, 3, 4, 6, 7}, each with odds of 1/6.
    /// </summary>
    void MoveChangeSub()
    {
        //Vector.
        List<int> moveVecList = new List<int>();
        moveVecList.Add(0);
        if (enemyTimerU < 0)
        {
            moveVecList.Add(1);
        }
        if (enemyTimerR < 0)
        {
            moveVecList.Add(2);
        }
        if (enemyTimerD < 0)
        {
            moveVecList.Add(3);
        }
        if (enemyTimerL < 0)
        {
            moveVecList.Add(4);
        }
        if (enemyTimerU < 0 && enemyTimerR < 0)
        {
            moveVecList.Add(5);
        }
        if (enemyTimerD < 0 && enemyTimerR < 0)
        {
            moveVecList.Add(6);
        }
        if (enemyTimerD < 0 && enemyTimerL < 0)
        {
            moveVecList.Add(7);
        }
        if (enemyTimerL < 0 && enemyTimerU < 0)
        {
            moveVecList.Add(8);
        }

        // When stop is the only choice, every direction is blocked, so the move lasts only 0 to
        // 0.1 s and the choice is made again almost at once.
        if (moveVecList.Count == 1)
        {
            enemyMoveTimer = Random.Range(0f, 0.1f);
        }
        int rand = Random.Range(0, moveVecList.Count);
        enemyVec = moveVecList[rand];
        switch (enemyVec)
        {
            case 0:
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(0);
                break;
            case 1:
                enemyMoveX = 0;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 2:
                enemyMoveX = 1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 3:
                enemyMoveX = 0;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 4:
                enemyMoveX = -1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 5:
                enemyMoveX = 1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 6:
                enemyMoveX = 1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 7:
                enemyMoveX = -1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 8:
                enemyMoveX = -1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
        }
    }

    /// <summary>
    /// Each axis moves at its own speed, enemyMoveSpeed times that axis's random factor. Diagonals
    /// are not normalised, so they move faster overall.
    /// </summary>
    void EnemyMove()
    {
        //加速度を数値化
        float enemySpeedX_singleton = enemyMoveSpeed * enemyMoveSpeedX * Time.deltaTime;
        float enemySpeedY_singleton = enemyMoveSpeed * enemyMoveSpeedY * Time.deltaTime;
        transform.position = new Vector3
            (
                transform.position.x + (enemyMoveX * enemySpeedX_singleton),
                transform.position.y + (enemyMoveY * enemySpeedY_singleton),
                transform.position.z
            );
    }

    /// <summary>
    /// dist is the brick's y minus the ball's y. A Front enemy returns true when it sits more than
    /// 0.05 above the ball. OtherHit then skips the damage and shows motion 4 instead.
    /// </summary>
    bool EnemyFront(float dist)
    {
        if (enemyType == EnemyType.Front)
        {
            if (dist > 0.05f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The dinosaur boss moves only left and right. Rush and both roars (9, 10, 11) are all offered
    /// only while nextRoarTimer is below zero and shootFlg is set. With all choices open the list
    /// is {0, 2, 4, 9, 10, 11}, each with odds of 1/6.
    /// </summary>
    void MoveChangeSubBoss1()
    {
        if (rushFlg || roarFlg)
        {
            return;
        }

        //Vector.
        List<int> moveVecList = new List<int>();
        moveVecList.Add(0);
        if (enemyTimerR < 0)
        {
            moveVecList.Add(2);
        }
        if (enemyTimerL < 0)
        {
            moveVecList.Add(4);
        }
        if (nextRoarTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(9); //rush.
            }
        }
        if (nextRoarTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(10); //roar1.
            }
        }
        if (nextRoarTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(11); //roar2.
            }
        }

        if (moveVecList.Count == 1)
        {
            enemyMoveTimer = Random.Range(0f, 0.1f);
        }
        int rand = Random.Range(0, moveVecList.Count);
        enemyVec = moveVecList[rand];
        switch (enemyVec)
        {
            case 0:
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(0);
                break;
            case 1:
                enemyMoveX = 0;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 2:
                enemyMoveX = 1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 3:
                enemyMoveX = 0;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 4:
                enemyMoveX = -1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 5:
                enemyMoveX = 1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 6:
                enemyMoveX = 1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 7:
                enemyMoveX = -1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 8:
                enemyMoveX = -1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            // The boss stands still in motion 4. Rush steps the charge once the 2.5 s wind-up in
            // rushStepTimer has run out, and the charge target is set on its first step.
            case 9://rush
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(4);
                enemyMoveTimer = 1;
                rushStepTimer = 2.5f;
                rushFlg = true;
                rushTargetSetFlg = false;
                rushStartPosition = gameObject.transform.position;
                rushTime = 0;
                nextRushTimer = 1f;
                break;
            // One roar. Roar fires it 1 s later (roarTimer 2.5 falls below 1.5), and the sequence
            // ends at 2.5 s.
            case 10:
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(5);
                enemyMoveTimer = 1;
                roarTimer = 2.5f;
                roarStepFlg = true;
                nextRoarTimer = 1f;
                roarFlg = true;
                roarCount = 1;
                break;
            // Three roars, at 1.0 s, 2.5 s and 3.4 s, and the sequence ends at 4.3 s.
            case 11:
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(5);
                enemyMoveTimer = 1;
                roarTimer = 2.5f;
                roarStepFlg = true;
                nextRoarTimer = 1f;
                roarFlg = true;
                roarCount = 3;
                break;
        }
    }

    /// <summary>
    /// The slime boss chooses nothing while any of its actions runs. Puddle, jellyball and dupe
    /// each have their own cooldown, and dupe also needs BossDupeJudge to return true.
    /// </summary>
    void MoveChangeSubBoss2()
    {
        if (rushFlg || roarFlg || jellyBallGenerateFlg || dupeGenerateFlg || puddleGenerateFlg)
        {
            return;
        }

        //Vector.
        List<int> moveVecList = new List<int>();
        moveVecList.Add(0);
        if (enemyTimerR < 0)
        {
            moveVecList.Add(2);
        }
        if (enemyTimerL < 0)
        {
            moveVecList.Add(4);
        }
        if (nextPuddleTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(9);//puddle.
            }
        }
        if (nextRoarTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(10);//roar1.
            }
        }
        if (nextRoarTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(11);//roar2.
            }
        }
        if (nextDupeTimer < 0 && brickManager.BossDupeJudge())
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(12);//dupe.
            }
        }

        if (moveVecList.Count == 1)
        {
            enemyMoveTimer = Random.Range(0f, 0.1f);
        }
        int rand = Random.Range(0, moveVecList.Count);
        enemyVec = moveVecList[rand];
        switch (enemyVec)
        {
            case 0:
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(0);
                break;
            case 1:
                enemyMoveX = 0;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 2:
                enemyMoveX = 1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 3:
                enemyMoveX = 0;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 4:
                enemyMoveX = -1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 5:
                enemyMoveX = 1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 6:
                enemyMoveX = 1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 7:
                enemyMoveX = -1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 8:
                enemyMoveX = -1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            // After 2.5 s Puddle calls BossPuddle and starts a 3 s cooldown. The 3.5 s move timer
            // keeps the boss from picking again before then.
            case 9://puddle
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(4);
                enemyMoveTimer = 3.5f;
                puddleGenerateFlg = true;
                puddleGenerateTimer = 2.5f;
                break;
            // roarTimer 4.3 puts the first shot at 2.8 s. While jellyBallGenerateFlg is set, Roar
            // skips its motion 6/7 swap, so motion 4 stays.
            case 10://jellyball1
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(4);
                enemyMoveTimer = 3.5f;
                roarTimer = 4.3f;
                roarStepFlg = true;
                nextRoarTimer = 1f;
                roarFlg = true;
                roarCount = 1;
                jellyBallGenerateFlg = true;
                break;
            // Two shots, at 2.8 s and 4.3 s, and the sequence ends at 5.2 s, when
            // jellyBallGenerateFlg clears.
            case 11://jellyball2
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(5);
                enemyMoveTimer = 3.5f;
                roarTimer = 4.3f;
                roarStepFlg = true;
                nextRoarTimer = 1f;
                roarFlg = true;
                roarCount = 2;
                jellyBallGenerateFlg = true;
                break;
            // After 2.5 s Dupe asks the manager for 3 or 6 copies, each with odds of one half.
            case 12://dupe
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(4);
                enemyMoveTimer = 3.5f;
                dupeGenerateFlg = true;
                dupeGenerateTimer = 2.5f;
                break;
        }
    }

    /// <summary>
    /// The mash boss has only the roar as a special action, offered once nextRoarTimer is below
    /// zero while shootFlg is set.
    /// </summary>
    void MoveChangeSubBoss3()
    {
        if (rushFlg || roarFlg)
        {
            return;
        }

        //Vector.
        List<int> moveVecList = new List<int>();
        moveVecList.Add(0);
        if (enemyTimerR < 0)
        {
            moveVecList.Add(2);
        }
        if (enemyTimerL < 0)
        {
            moveVecList.Add(4);
        }
        if (nextRoarTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                moveVecList.Add(10);//roar.
            }
        }
        if (moveVecList.Count == 1)
        {
            enemyMoveTimer = Random.Range(0f, 0.1f);
        }

        int rand = Random.Range(0, moveVecList.Count);
        enemyVec = moveVecList[rand];
        switch (enemyVec)
        {
            case 0:
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(0);
                break;
            case 1:
                enemyMoveX = 0;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 2:
                enemyMoveX = 1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 3:
                enemyMoveX = 0;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 4:
                enemyMoveX = -1;
                enemyMoveY = 0;
                EnemyMotionChange(1);
                break;
            case 5:
                enemyMoveX = 1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            case 6:
                enemyMoveX = 1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 7:
                enemyMoveX = -1;
                enemyMoveY = -1;
                EnemyMotionChange(1);
                break;
            case 8:
                enemyMoveX = -1;
                enemyMoveY = 1;
                EnemyMotionChange(1);
                break;
            // roarTimer 3.5 makes the roar fire at 2.0 s, when Roar switches to motion 5, and the
            // sequence end at 3.5 s.
            case 10://roar
                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(4);
                enemyMoveTimer = 1;
                roarTimer = 3.5f;
                roarStepFlg = true;
                nextRoarTimer = 1f;
                roarFlg = true;
                roarCount = 1;
                break;
        }
    }

    /// <summary>
    /// Runs for every brick and counts all boss timers down regardless of type. Each action method
    /// gates itself by its own flag or by enemyType.
    /// </summary>
    void BossCheck()
    {
        nextRushTimer -= Time.deltaTime;
        rushStepTimer -= Time.deltaTime;
        roarTimer     -= Time.deltaTime;
        nextRoarTimer -= Time.deltaTime;
        Rush();
        Roar();

        nextPuddleTimer -= Time.deltaTime;
        nextJellyBallTimer -= Time.deltaTime;
        nextDupeTimer -= Time.deltaTime;
        
        Puddle();
        Dupe();

        RecoveryBossRecovery();

        BossFirstCheck();
    }

    /// <summary>
    /// The target is 3 × bar − boss. Boss (0,3) with bar (0,−1) gives vec (0,−5) and target (0,−6).
    /// The charge stops at rushTime 0.7, that is at (0,−3.3), past the bar.
    /// </summary>
    void Rush()
    {
        if (enemyType != EnemyType.Boss_A_Dinosaur)
        {
            return;
        }
        if (rushFlg && rushStepTimer < 0)
        {
            if (rushTargetSetFlg == false)
            {
                Vector3 vec = brickManager.movingBar.transform.position + (brickManager.movingBar.transform.position - gameObject.transform.position);
                rushTargetPosition = brickManager.movingBar.transform.position + vec;
                rushTargetSetFlg = true;
            }

            rushTime += Time.deltaTime * rushSpeed;

            // At the end the boss jumps 3 units above its placed position and sets bossFirstFlg,
            // so BossFirstCheck replays the drop-in entrance.
            if (rushTime > 0.7f)
            {
                rushTime = 1;
                rushFlg = false;
                nextRushTimer = 2f;

                gameObject.transform.position = bossFirstStartPosition;
                bossFirstFlg = true;

                normalShadow.gameObject.SetActive(false);
                bossFirstTime = 0;

                enemyMoveX = 0;
                enemyMoveY = 0;
                EnemyMotionChange(0);
                enemyMoveTimer = 2;
                normalShadow.gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.position = Vector3.Lerp(rushStartPosition, rushTargetPosition, rushTime);
            }
            // Layer 10 is set only during the charge itself. During the wind-up, and for a
            // dinosaur boss at any other time, the else branch sets layer 0 on every frame.
            gameObject.layer = 10;
            if (childColliderList != null && childColliderList.Count > 0)
            {
                for (int i = 0; i < childColliderList.Count; i++)
                {
                    if (childColliderList[i] == null)
                    {
                        continue;
                    }
                    childColliderList[i].layer = 10;
                }
            }
        }
        else
        {
            gameObject.layer = 0;
            if (childColliderList != null && childColliderList.Count > 0)
            {
                for (int i = 0; i < childColliderList.Count; i++)
                {
                    if (childColliderList[i] == null)
                    {
                        continue;
                    }
                    childColliderList[i].layer = 0;
                }
            }
        }
    }

    /// <summary>
    /// Fires a pending wind-up once roarTimer falls below 1.5 and counts it. Later roars fire each
    /// time roarTimer falls below zero, 0.9 s apart, until roarCount is spent. The sequence then
    /// ends in motion 0 and clears the jellyball flag.
    /// </summary>
    void Roar()
    {
        if (roarStepFlg)
        {
            if (roarTimer < 1.5f)
            {
                brickManager.BossRoar(roar);
                if (!jellyBallGenerateFlg)
                {
                    if (roarCount == 1)
                    {
                        EnemyMotionChange(6);
                    }
                    else
                    {
                        EnemyMotionChange(7);
                    }
                }
                // For the mash boss this runs after the 6/7 swap in the same frame, so motion 5 is
                // what stays shown.
                if (enemyType == EnemyType.Boss_C_Mash)
                {
                    EnemyMotionChange(5);
                }
                roarStepFlg = false;
                roarFlg = true;
                roarCount--;
            }
        }
        if (roarFlg)
        {
            if (roarTimer < 0)
            {
                if (roarCount < 1)
                {
                    EnemyMotionChange(0);
                    roarFlg = false;
                    jellyBallGenerateFlg = false;
                }
                else
                {
                    brickManager.BossRoar(roar);
                    roarTimer = 0.9f;
                    roarCount--;
                }
            }
        }
    }

    void Puddle()
    {
        if (puddleGenerateFlg)
        {
            puddleGenerateTimer -= Time.deltaTime;
            if (puddleGenerateTimer < 0)
            {
                brickManager.BossPuddle(this);
                puddleGenerateFlg = false;
                nextPuddleTimer = 3f;
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so randCount is 0 or 1 and the copy count
    /// is 3 or 6.
    /// </summary>
    void Dupe()
    {
        if (dupeGenerateFlg)
        {
            dupeGenerateTimer -= Time.deltaTime;
            if (dupeGenerateTimer < 0)
            {
                int randCount = Random.Range(0, 2);
                int count = 3;
                if (randCount == 1)
                {
                    count = 6;
                }

                brickManager.BossDupe(this, count);
                dupeGenerateFlg = false;
                nextDupeTimer = 3f;
            }
        }
    }

    /// <summary>
    /// Heals only Boss_C_Mash. Before each point it checks which quarter marks the point will
    /// cross. For example, with max 8, going from HP 5 to 6 crosses the 3/4 mark (6), which
    /// restarts recoveryEffect1 and shows recoveryObject1List.
    /// </summary>
    void RecoveryBossRecovery()
    {
        if (enemyType == EnemyType.Boss_C_Mash)
        {
            if (hitPoint < maxHitPoint)
            {
                bossRecoveryTimer -= Time.deltaTime;
                if (bossRecoveryTimer < 0)
                {
                    bossRecoveryTimer = 3;

                    float beforeHP = hitPoint;
                    float afterHP = hitPoint + 1;

                    // Turning an effect off and on again restarts it even if it was already
                    // active.
                    if (beforeHP < maxHitPoint * (3f / 4f) && maxHitPoint * (3f / 4f) <= afterHP)
                    {
                        recoveryEffect1.gameObject.SetActive(false);
                        recoveryEffect1.gameObject.SetActive(true);
                        for (int i = 0; i < recoveryObject1List.Count; i++)
                        {
                            if (recoveryObject1List[i] == null)
                            {
                                continue;
                            }
                            recoveryObject1List[i].SetActive(true);
                        }
                    }
                    if (beforeHP < maxHitPoint * (2f / 4f) && maxHitPoint * (2f / 4f) <= afterHP)
                    {
                        recoveryEffect2.gameObject.SetActive(false);
                        recoveryEffect2.gameObject.SetActive(true);
                        for (int i = 0; i < recoveryObject2List.Count; i++)
                        {
                            if (recoveryObject2List[i] == null)
                            {
                                continue;
                            }
                            recoveryObject2List[i].SetActive(true);
                        }
                    }
                    if (beforeHP < maxHitPoint * (1f / 4f) && maxHitPoint * (1f / 4f) <= afterHP)
                    {
                        recoveryEffect3.gameObject.SetActive(false);
                        recoveryEffect3.gameObject.SetActive(true);
                        for (int i = 0; i < recoveryObject3List.Count; i++)
                        {
                            if (recoveryObject3List[i] == null)
                            {
                                continue;
                            }
                            recoveryObject3List[i].SetActive(true);
                        }
                    }

                    bossRecoveryEffect.SetActive(false);
                    bossRecoveryEffect.SetActive(true);

                    hitPoint++;
                }
            }
        }
    }

    /// <summary>
    /// Called before OtherHit subtracts damage, so it checks the marks for a loss of one point from
    /// the current HP. For example, with max 8, going from HP 6 to 5 crosses 6 and hides
    /// recoveryObject1List. It also resets the heal delay to 5 s.
    /// </summary>
    void RecoveryBossHit()
    {
        if (enemyType == EnemyType.Boss_C_Mash)
        {
            float beforeHP = hitPoint;
            float afterHP = hitPoint - 1;

            bossRecoveryTimer = 5;

            if (beforeHP >= maxHitPoint * (3f / 4f) && maxHitPoint * (3f / 4f) > afterHP)
            {
                recoveryEffect1.gameObject.SetActive(false);
                recoveryEffect1.gameObject.SetActive(true);
                for (int i = 0; i < recoveryObject1List.Count; i++)
                {
                    if (recoveryObject1List[i] == null)
                    {
                        continue;
                    }
                    recoveryObject1List[i].SetActive(false);
                }
            }
            if (beforeHP >= maxHitPoint * (2f / 4f) && maxHitPoint * (2f / 4f) > afterHP)
            {
                recoveryEffect2.gameObject.SetActive(false);
                recoveryEffect2.gameObject.SetActive(true);
                for (int i = 0; i < recoveryObject2List.Count; i++)
                {
                    if (recoveryObject2List[i] == null)
                    {
                        continue;
                    }
                    recoveryObject2List[i].SetActive(false);
                }
            }
            if (beforeHP >= maxHitPoint * (1f / 4f) && maxHitPoint * (1f / 4f) > afterHP)
            {
                recoveryEffect3.gameObject.SetActive(false);
                recoveryEffect3.gameObject.SetActive(true);
                for (int i = 0; i < recoveryObject3List.Count; i++)
                {
                    if (recoveryObject3List[i] == null)
                    {
                        continue;
                    }
                    recoveryObject3List[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Activates only the child at motionType and deactivates every other one. An index outside the
    /// list leaves all children inactive. SetActive is called only when the state changes, so the
    /// running motion is not restarted.
    /// </summary>
    void EnemyMotionChange(int motionType)
    {
        for (int i = 0; i < motionList.Count; i++)
        {
            if (i == motionType)
            {
                if (!motionList[i].activeSelf)
                {
                    motionList[i].SetActive(true);
                }
            }
            else
            {
                if (motionList[i].activeSelf)
                {
                    motionList[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Puts every motion timer back to -1.
    /// </summary>
    void EnemyMotionReset()
    {
        for (int i = 0; i < motionTimerList.Count; i++)
        {
            motionTimerList[i] = -1;
        }
    }

    /// <summary>
    /// Stops the enemy for 1 s. The hurt motion (2) is shown only when no boss action is running,
    /// so an action keeps its own motion.
    /// </summary>
    void EnemyHitStop()
    {
        enemyMoveX = 0;
        enemyMoveY = 0;
        if (!rushFlg && !roarFlg && !jellyBallGenerateFlg && !puddleGenerateFlg && !dupeGenerateFlg)
        {
            EnemyMotionChange(2);
        }
        enemyMoveTimer = 1f;
    }

    /// <summary>
    /// Once its timer runs below zero, the gauge's parent is hidden. The fill shows HP as a
    /// fraction of maxHitPoint, so 3 of 4 fills 0.75.
    /// </summary>
    void HitPointGaugeCheck()
    {
        if (enemyType == EnemyType.None)
        {
            return;
        }
        if (hpGaugeUISprite != null)
        {
            hitPointGaugeTimer -= Time.deltaTime;
            if (hitPointGaugeTimer < 0)
            {
                hpGaugeUISprite.transform.parent.gameObject.SetActive(false);
            }
            hpGaugeUISprite.fillAmount = hitPoint / maxHitPoint;
        }
    }

    /// <summary>
    /// Lifts the boss 3 units and keeps its placed position as the target. The shadow stays off
    /// until the descent ends.
    /// </summary>
    void BossFirstSet()
    {
        if (bossFlg == false)
        {
            return;
        }
        Vector3 vec = gameObject.transform.position;
        bossFirstStartPosition = new Vector3(vec.x, vec.y + 3, vec.z);
        bossFirstTargetPosition = vec;
        gameObject.transform.position = bossFirstStartPosition;
        bossFirstFlg = true;

        normalShadow.gameObject.SetActive(false);
    }

    /// <summary>
    /// The descent waits for the manager's tutorialEndFlg. While it runs, contacts, enemy movement
    /// and clamping are all suspended.
    /// </summary>
    void BossFirstCheck()
    {
        if (brickManager.tutorialEndFlg == false)
        {
            return;
        }
        if (bossFirstFlg == false)
        {
            return;
        }

        bossFirstTime += Time.deltaTime * bossFirstSpeed;

        if (bossFirstTime > 1)
        {
            bossFirstTime = 1;
            bossFirstFlg = false;

            gameObject.transform.position = bossFirstTargetPosition;

            //Effect.
            effectApper.gameObject.SetActive(false);
            effectApper.gameObject.SetActive(true);
            normalShadow.gameObject.SetActive(true);

            //Camera.
            brickManager.bossStartCameraAnim.enabled = false;
            brickManager.bossStartCameraAnim.enabled = true;

            return;
        }
        gameObject.transform.position = Vector3.Lerp(bossFirstStartPosition, bossFirstTargetPosition, bossFirstTime);
    }

    /// <summary>
    /// Clones the template under the template's own parent, copies its local scale, places the
    /// clone at vec and activates the clone, so the template itself can stay inactive.
    /// </summary>
    void EffectGenerate(GameObject go, Vector3 vec)
    {
        var instObj = (GameObject)Instantiate(go);
        instObj.transform.SetParent(go.transform.parent);
        instObj.transform.transform.localScale = go.transform.localScale;
        instObj.transform.position = vec;
        instObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// t from 1 to 4 blocks up, right, down or left for 0.4 s. Any other value is ignored.
    /// </summary>
    public void ChildHitCall(int t)
    {
        float vecTimer = 0.4f;
        switch (t)
        {
            case 1:
                enemyTimerU = vecTimer;
                break;
            case 2:
                enemyTimerR = vecTimer;
                break;
            case 3:
                enemyTimerD = vecTimer;
                break;
            case 4:
                enemyTimerL = vecTimer;
                break;
        }
    }

    /// <summary>
    /// Solid collisions and trigger contacts both go to OtherHit.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        OtherHit(col.gameObject);
    }

    void OnTriggerEnter(Collider col)
    {
        OtherHit(col.gameObject);
    }

    /// <summary>
    /// Ignores contacts while the object is in the none state or during the entrance, and ignores
    /// ShootLineImage contacts. Every other contact makes an enemy choose a new move. Damage needs
    /// a ShootBall, breakPermitTimer below zero and the manager's shootFlg.
    /// </summary>
    void OtherHit(GameObject go)
    {
        if (noneFlg)
        {
            return;
        }

        if (bossFirstFlg)
        {
            return;
        }

        if (go.tag == "ShootLineImage")
        {
            return;
        }

        if (enemyType != EnemyType.None)
        {
            EnemyMoveChange();
        }

        if (go.tag == "ShootBall" && breakPermitTimer < 0)
        {
            if (brickManager.shootFlg)
            {
                var dropItemShot = go.GetComponent<DropItemShot>();

                // Front enemies skip this block when hit from below, so they take no damage that
                // way.
                if (breakFlg)
                {
                    if (!EnemyFront(this.transform.position.y - go.gameObject.transform.position.y))
                    {
                        RecoveryBossHit();
                        //Hit count.
                        if (dropItemShot == null)
                        {
                            // A ball without a DropItemShot component takes
                            // brickManager.dropShootBallAtk. A ball with one takes exactly 1.
                            hitPoint -= brickManager.dropShootBallAtk;
                        }
                        else
                        {
                            hitPoint--;
                        }
                        // The hitPoint > 0 check stops the sprite index from reaching -1 when the
                        // block is broken.
                        if (brickType == BrickType.Recovery && hitPoint > 0)
                        {
                            uiSprite.spriteName = recoverySpriteList[(int)hitPoint - 1].name;
                            recoveryTimer = 5f;
                        }

                        if (brickType == BrickType.RotatingRod && hitPoint > 0)
                        {
                            uiSprite.spriteName = rotateSpriteList[(int)hitPoint - 1].name;
                        }

                        if (enemyType != EnemyType.None)
                        {
                            EnemyHitStop();
                            // motionList needs at least four entries, since index 3 is passed as
                            // the death motion.
                            if (hitPoint <= 0)
                            {
                                brickManager.EnemyDeath(this, motionList[3]);
                            }

                            //enemyDeath.
                            if (enemyType == EnemyType.Normal || enemyType == EnemyType.Slime_Samll || enemyType == EnemyType.Slime_Middle
                                || enemyType == EnemyType.Boss_B_Slime || enemyType == EnemyType.Boss_A_Dinosaur)
                            {
                                brickManager.EnemyDeath(this, enemyNormalHitEffect);
                            }

                            //HitpointGauge.
                            if (hpGaugeUISprite != null)
                            {
                                hitPointGaugeTimer = 3;
                                hpGaugeUISprite.transform.parent.gameObject.SetActive(true);
                            }
                        }
                    }
                }
                if (enemyType == EnemyType.Front)
                {
                    if (EnemyFront(this.transform.position.y - go.gameObject.transform.position.y))
                    {
                        EnemyMotionChange(4);
                    }
                }
                //Effect.
                brickManager.BrickHit(this);

                var ball = go.GetComponent<ShootBall>();
                // The 0.2 s cooldowns on both the manager and the ball stop the ball from warping
                // again straight away at the paired brick.
                if (ball != null && brickType == BrickType.Warp && ball.warpNextTimer < 0)
                {
                    brickManager.warpTimer = 0.2f;
                    ball.warpNextTimer = 0.2f;
                    brickManager.GimmickWarp(this, go.GetComponent<ShootBall>());
                }

                // Toggled on every counted ball contact, whatever the type. Only the two moving
                // checks read it, so one hit stops a mover and the next hit restarts it.
                moveStopFlg = !moveStopFlg;
                
                if (ball != null && brickType == BrickType.Bumper)
                {
                    ball.bumperTimer = 0.3f;
                }
                if (brickType == BrickType.Gate || brickType == BrickType.Bumper || brickType == BrickType.RotatingRod)
                {
                    EffectGenerate(gimmickHitEffect, this.transform.position);
                }
            }
        }

        // This check runs for any contact that got past the early returns, not only balls. A
        // rushing boss takes 10 hit points from a non-enemy block and reports the hit.
        var brick = go.GetComponent<Brick>();
        if(brick != null && brick.rushFlg && enemyType == EnemyType.None)
        {
            hitPoint -= 10;
            brickManager.BrickHit(this);
        }
    }

    /// <summary>
    /// 常設Rayを発射するかどうか
    /// falseで発射しない
    /// </summary>
    /// <returns></returns>
    public bool RayCastOk()
    {
        if (brickType == BrickType.ComeOut || brickType == BrickType.MoveLeftRight ||
           brickType == BrickType.MoveUpDown || brickType == BrickType.Warp || brickType == BrickType.Resque)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// falseならレイキャストの斜線判定をしない
    /// </summary>
    /// <returns></returns>
    public bool SlantingOk()
    {
        if (brickType == BrickType.Slanting || brickType == BrickType.SlantingUpDown || brickType == BrickType.SlantingLeftRight)
        {
            return false;
        }
        return true;
    }
}
