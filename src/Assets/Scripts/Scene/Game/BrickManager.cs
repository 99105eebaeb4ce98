/*
 * Runs a brick-breaking stage. The bar follows the finger, and releasing the touch launches the
 * first ball not already in flight. Breaking every breakable brick clears the stage, and losing
 * the last ball with no spare left ends the game. Shop items chosen before play are spent from
 * their PlayerPrefs counts once a ball is flying. Broken bricks may drop power-ups, each running
 * on its own countdown in ItemTimerCheck. The public Hit, BrickHit, FloorHit, gimmick and boss
 * methods are entry points for collisions and boss actions. GameEnd sets endFlg, which makes
 * Update return early and FloorHit ignore later falls.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrickManager : MonoBehaviour
{
    //アイテム
    public static bool ItemPenetrateOn;
    /// <summary>
    /// The On flags request an item for this play; ItemUseCheck clears each one and spends one
    /// owned copy once a ball is in flight.
    /// </summary>
    public static bool ItemBarrierOn;
    public static bool ItemShotOn;
    public static bool ItemMovesPlusOn;
    public static bool UsingPenetrate;
    public static bool UsingBarrier;
    public static bool UsingShot;
    /// <summary>
    /// Prices are static, so a value changed at runtime lasts across scenes until the app restarts.
    /// </summary>
    public static int ItemPenetrationPrice = 10;
    public static int ItemBarrierPrice = 10;
    public static int ItemShotPrice = 10;
    public static int ItemMovesPlusPrice = 10;

    /// <summary>
    /// Same string as BubbleManager.ItemPenetrationHaveSave, so both managers share one stored
    /// penetration count.
    /// </summary>
    const string ItemPenetrationHaveSave = "ItemPenetrationHaveSave";
    const string ItemBarrierHaveSave = "ItemBarrierHaveSave";
    const string ItemShotHaveSave = "ItemShotHaveSave";
    const string ItemMovesPlusHaveSave = "ItemMovesPlusHaveSave";

    /// <summary>
    /// Counts live only in PlayerPrefs and read 0 for a key never written.
    /// </summary>
    static public int ItemPenetrationHave
    {
        set { PlayerPrefs.SetInt(ItemPenetrationHaveSave, value); }
        get { return PlayerPrefs.GetInt(ItemPenetrationHaveSave); }
    }
    static public int ItemBarrierHave
    {
        set { PlayerPrefs.SetInt(ItemBarrierHaveSave, value); }
        get { return PlayerPrefs.GetInt(ItemBarrierHaveSave); }
    }
    static public int ItemShotHave
    {
        set { PlayerPrefs.SetInt(ItemShotHaveSave, value); }
        get { return PlayerPrefs.GetInt(ItemShotHaveSave); }
    }
    static public int ItemMovesPlusHave
    {
        set { PlayerPrefs.SetInt(ItemMovesPlusHaveSave, value); }
        get { return PlayerPrefs.GetInt(ItemMovesPlusHaveSave); }
    }

    //デバッグ
    public static float DebugMaxSpeed = 1.8f;
    /// <summary>
    /// Copied into each ball's ballSpeed2 at launch.
    /// </summary>
    public static float DebugNowSpeed = 1.16f;
    public static float DebugAddSpeed = 1.005f;
    public static bool DebugMenuFlg;
    public static bool DebugBarrierFlg;

    /// <summary>
    /// Every timed effect lasts 10 seconds; Shrink passes it on as an int, which keeps it at 10.
    /// </summary>
    const float ItemTime = 10f;
    const float ShotInterval = 0.3f;
    const float WarpTime = 1f;
    /// <summary>
    /// Random.Range(0, 3) gives 0 one time in three, so about a third of broken bricks drop an
    /// item.
    /// </summary>
    const int DropRate = 3;
    /// <summary>
    /// Barrier always restarts at 3 hit points; a pickup while one is active resets it rather than
    /// adding to it.
    /// </summary>
    const int BarrierHitPoint = 3;
    /// <summary>
    /// BossDupeJudge allows more clones only while fewer than 6 are alive.
    /// </summary>
    const int DupeMax = 6;
    /// <summary>
    /// The bar's x is clamped to -2..2 world units; while slowed it moves at most 2 units per
    /// second toward the finger.
    /// </summary>
    const float BarLimitX = 2.0f;
    const float BarSlowSpeed = 2f;
    /// <summary>
    /// A clear time of 60 s or less earns 3 stars, 120 s or less earns 2, and anything longer earns
    /// 1.
    /// </summary>
    const float Star3Time = 60f;
    const float Star2Time = 120f;

    [SerializeField] private Camera cam;
    [SerializeField] private Transform brickParent;
    [SerializeField] private ShootBall shootBall;
    [SerializeField] private DropItem dropItem;
    [SerializeField] private List<Sprite> dropItemSpriteList;
    [SerializeField] private DropItemShot dropItemShot;
    [SerializeField] private Brick puddle;
    [SerializeField] private Brick dupe;
    [SerializeField] private GameObject effectHit;
    [SerializeField] private GameObject effectBrickHit;
    [SerializeField] private GameObject effectBrickBreak;
    [SerializeField] private GameObject effectComeOut;
    [SerializeField] private GameObject clearDialog;
    [SerializeField] private GameObject clearStar1;
    [SerializeField] private GameObject clearStar2;
    [SerializeField] private GameObject clearStar3;
    [SerializeField] private GameObject gameOverDialog;
    [SerializeField] private GameObject debugMenu;

    public MovingBar movingBar;
    public GameObject itemBarrier;
    /// <summary>
    /// Public so the barrier object can read and lower it; Barrier sets it back to BarrierHitPoint.
    /// </summary>
    public int itemBarrierHitPoint;
    public Animator bossStartCameraAnim;
    public bool shootFlg;
    public bool tutorialEndFlg;
    public bool dropMagnetFlg;
    public float warpTimer;
    /// <summary>
    /// Ball damage: 2 under PowerUp, 0 under PowerDown, and back to 1 when powerTimer runs out.
    /// </summary>
    public int dropShootBallAtk = 1;

    private bool endFlg;
    private float playTime;
    /// <summary>
    /// Extra lives: when the last ball falls with spareBall above 0, it is reset instead of ending
    /// the game; Moves+ adds one.
    /// </summary>
    private int spareBall;
    /// <summary>
    /// The first ball's parent at start; BallReset returns a fallen ball there, so it sits where it
    /// was before launch.
    /// </summary>
    private Transform ballHolder;
    /// <summary>
    /// Starting scales captured in Start; size effects multiply these, so a second Giant or Extend
    /// pickup never compounds.
    /// </summary>
    private Vector3 ballScale;
    private Vector3 barScale;
    private List<ShootBall> ballList = new List<ShootBall>();
    private List<Brick> brickList = new List<Brick>();
    private List<Brick> dupeList = new List<Brick>();

    /// <summary>
    /// Each effect timer counts down only while positive; zero or below means the effect is off.
    /// </summary>
    private float speedTimer;
    private float penetrateTimer;
    private float giantTimer;
    private float flashTimer;
    private float powerTimer;
    private float shotTimer;
    private float shotIntervalTimer;
    private float magnetTimer;
    private float barTimer;

    void Start()
    {
        ballHolder = shootBall.transform.parent;
        ballScale = shootBall.transform.localScale;
        barScale = movingBar.transform.localScale;
        // Only the scene's first ball is listed at start; Division adds clones later.
        ballList.Add(shootBall);
        // GetComponentsInChildren skips inactive children by default, so bricks disabled at Start
        // are not tracked for clear.
        brickList.AddRange(brickParent.GetComponentsInChildren<Brick>());
        itemBarrier.SetActive(false);
        tutorialEndFlg = true;

        //ムーブ＋：ボール１個追加
        if (ItemMovesPlusOn)
        {
            // Moves+ is spent here at stage start, while the other items wait for launch; Save
            // writes the lowered count at once.
            ItemMovesPlusOn = false;
            ItemMovesPlusHave--;
            PlayerPrefs.Save();
            spareBall++;
        }
    }

    void Update()
    {
        // The debug menu follows its static flag every frame, even after the game ends.
        debugMenu.SetActive(DebugMenuFlg);
        if (endFlg)
        {
            return;
        }
        // With DebugBarrierFlg set, the barrier is re-armed whenever it is inactive.
        if (DebugBarrierFlg && !itemBarrier.activeSelf)
        {
            Barrier();
        }
        TapCheck();
        if (shootFlg)
        {
            // playTime grows only while a ball is flying, so time before launch or after a reset
            // does not count against the stars.
            playTime += Time.deltaTime;
            ItemUseCheck();
        }
        // Effect timers keep counting down even when no ball is in flight.
        ItemTimerCheck();
        warpTimer -= Time.deltaTime;
    }

    /// <summary>
    /// タッチ：バーが指を追い、離すと発射
    /// </summary>
    void TapCheck()
    {
        // The bar moves only while stunTimer is below 0; a positive slowTimer turns the jump into
        // a glide.
        if (Input.GetMouseButton(0) && movingBar.stunTimer < 0)
        {
            Vector3 tapPos = cam.ScreenToWorldPoint(Input.mousePosition);
            Vector3 barPos = movingBar.transform.position;
            float x = Mathf.Clamp(tapPos.x, -BarLimitX, BarLimitX);
            if (movingBar.slowTimer > 0)
            {
                // Example: bar at 0, finger at 2 and deltaTime 0.1 move the bar to 0.2 this frame.
                x = Mathf.MoveTowards(barPos.x, x, BarSlowSpeed * Time.deltaTime);
            }
            movingBar.transform.position = new Vector3(x, barPos.y, barPos.z);
        }
        // Release launches at most one ball, the first in ballList not yet in flight.
        if (Input.GetMouseButtonUp(0))
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if (!ballList[i].shootFlg)
                {
                    Shoot(ballList[i]);
                    return;
                }
            }
            // Only when every ball is already flying does release free the balls held by the
            // magnet.
            MagnetRelease();
        }
    }

    void Shoot(ShootBall ball)
    {
        shootFlg = true;
        ball.shootFlg = true;
        // ballSpeed2 comes from DebugNowSpeed, while the launch velocity uses ballSpeed. The
        // direction (1, 2, 0) normalized points up and right, about 63° above the x axis.
        ball.ballSpeed2 = DebugNowSpeed;
        // Moving the ball under its own myParent detaches it from the holder it waited in.
        ball.transform.SetParent(ball.myParent.transform);
        ball.rigidBody.velocity = new Vector3(1f, 2f, 0f).normalized * ball.ballSpeed;
        movingBar.Frick();
    }

    void BallReset(ShootBall ball)
    {
        // Reached only with a single ball left, so clearing the shared shootFlg pauses playTime
        // and item use until the next launch.
        shootFlg = false;
        ball.shootFlg = false;
        ball.rigidBody.velocity = Vector3.zero;
        ball.transform.SetParent(ballHolder);
    }

    /// <summary>
    /// 選択中のアイテムを使う
    /// </summary>
    void ItemUseCheck()
    {
        // Runs every frame in flight, but each block fires once because its On flag is cleared
        // first; penetration then lasts 10 s from launch.
        if (ItemPenetrateOn)
        {
            ItemPenetrateOn = false;
            UsingPenetrate = false;
            ItemPenetrationHave--;
            penetrateTimer = ItemTime;
            Penetrate(true);
            PlayerPrefs.Save();
        }
        if (ItemBarrierOn)
        {
            ItemBarrierOn = false;
            UsingBarrier = false;
            ItemBarrierHave--;
            Barrier();
            PlayerPrefs.Save();
        }
        if (ItemShotOn)
        {
            ItemShotOn = false;
            UsingShot = false;
            ItemShotHave--;
            // Shot only starts its timer here; ItemTimerCheck fires the shots.
            shotTimer = ItemTime;
            PlayerPrefs.Save();
        }
    }

    void ItemTimerCheck()
    {
        if (TimeUp(ref speedTimer))
        {
            BallSpeedSet(1f);
        }
        if (TimeUp(ref penetrateTimer))
        {
            Penetrate(false);
        }
        if (TimeUp(ref giantTimer))
        {
            BallScaleSet(1f);
        }
        if (TimeUp(ref flashTimer))
        {
            BallFlashSet(false);
        }
        if (TimeUp(ref powerTimer))
        {
            dropShootBallAtk = 1;
        }
        if (TimeUp(ref magnetTimer))
        {
            dropMagnetFlg = false;
            MagnetRelease();
        }
        if (TimeUp(ref barTimer))
        {
            BarScaleSet(1f);
        }
        // While shotTimer lasts and a ball is flying, a shot fires every 0.3 s. The interval timer
        // starts at 0, so the first shot comes on the first frame.
        if (shotTimer > 0)
        {
            shotTimer -= Time.deltaTime;
            shotIntervalTimer -= Time.deltaTime;
            if (shotIntervalTimer < 0 && shootFlg)
            {
                shotIntervalTimer = ShotInterval;
                ShotGenerate();
            }
        }
    }

    /// <summary>
    /// Returns true only on the frame a positive timer reaches 0 or below; e.g. 0.05 left with
    /// deltaTime 0.1 becomes -0.05 and returns true, and later frames return false without changing
    /// it.
    /// </summary>
    bool TimeUp(ref float timer)
    {
        if (timer <= 0)
        {
            return false;
        }
        timer -= Time.deltaTime;
        return timer <= 0;
    }

    public void Hit(ShootBall ball, Vector3 vec)
    {
        EffectGenerate(effectHit, vec);
    }

    /// <summary>
    /// 床に落ちた
    /// </summary>
    public void FloorHit(ShootBall ball)
    {
        // Ignores balls not in ballList and any fall after the game has ended.
        if (endFlg || !ballList.Contains(ball))
        {
            return;
        }
        // Extra balls are simply destroyed; only the last one can use a spare or end the game.
        if (ballList.Count > 1)
        {
            ballList.Remove(ball);
            Destroy(ball.gameObject);
            return;
        }
        // The spare ball is the fallen ball itself, reset and parked until the next release.
        if (spareBall > 0)
        {
            spareBall--;
            BallReset(ball);
            return;
        }
        GameOver();
    }

    public void BrickHit(Brick brick)
    {
        EffectGenerate(effectBrickHit, brick.transform.position);

        // Breaks only a breakable brick that is not yet broken and has hitPoint 0 or less;
        // hitPoint itself is not changed here.
        if (!brick.breakFlg || brick.noneFlg || brick.hitPoint > 0)
        {
            return;
        }
        //Break.
        brick.noneFlg = true;
        // With noneFlg set first, later hits return early. The brick is hidden, not destroyed, so
        // it stays in brickList.
        brick.gameObject.SetActive(false);
        EffectGenerate(effectBrickBreak, brick.transform.position);
        DropItemGenerate(brick.transform.position);
        // Checked after every break, so the last breakable brick triggers Clear within this call.
        ClearCheck();
    }

    public void EnemyDeath(Brick brick, GameObject go)
    {
        GameObject instObj = EffectGenerate(go, brick.transform.position);
        // worldPositionStays true keeps the effect where it spawned while moving it under the
        // brick's parent.
        instObj.transform.SetParent(brick.transform.parent, true);
    }

    public void EffectComeOut(Brick brick, int comeOutSwitch)
    {
        // Only switch value 1 spawns the come-out effect; other values do nothing.
        if (comeOutSwitch == 1)
        {
            EffectGenerate(effectComeOut, brick.transform.position);
        }
    }

    public void GimmickWarp(Brick brick, ShootBall ball)
    {
        // Sends the ball to the first other live Warp brick with the same warpPairString; with no
        // match, the ball is left unchanged.
        for (int i = 0; i < brickList.Count; i++)
        {
            Brick pair = brickList[i];
            if (pair == null || pair == brick || pair.noneFlg || pair.brickType != Brick.BrickType.Warp || pair.warpPairString != brick.warpPairString)
            {
                continue;
            }
            ball.warpBrick = pair;
            ball.warpFlg = true;
            ball.warpGenerateFlg = true;
            ball.warpTimer = WarpTime;
            return;
        }
    }

    public void BossRoar(Roar roar)
    {
        // Clones the roar template at the template's own position and scale under brickParent.
        Roar instRoar = Instantiate(roar);
        instRoar.transform.SetParent(brickParent);
        instRoar.transform.localScale = roar.transform.localScale;
        instRoar.transform.position = roar.transform.position;
        instRoar.gameObject.SetActive(true);
    }

    public void BossPuddle(Brick brick)
    {
        Brick instPuddle = Instantiate(puddle);
        instPuddle.transform.SetParent(brickParent);
        instPuddle.transform.localScale = puddle.transform.localScale;
        // Puddle x is random in -2..2, and y lies between -0.9 and the boss's y.
        instPuddle.transform.position = new Vector3(Random.Range(-2f, 2f), Random.Range(-0.9f, brick.transform.position.y), brick.transform.position.z);
        // puddleFlg makes ClearCheck skip it, and it is never added to brickList in any case.
        instPuddle.puddleFlg = true;
        instPuddle.gameObject.SetActive(true);
    }

    public void BossDupe(Brick brick, int count)
    {
        // Each clone joins brickList, so ClearCheck waits for it if it is breakable, and dupeList,
        // for the BossDupeJudge cap.
        for (int i = 0; i < count; i++)
        {
            Brick instDupe = Instantiate(dupe);
            instDupe.transform.SetParent(brickParent);
            instDupe.transform.localScale = dupe.transform.localScale;
            instDupe.transform.position = brick.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
            instDupe.gameObject.SetActive(true);
            brickList.Add(instDupe);
            dupeList.Add(instDupe);
        }
    }

    /// <summary>
    /// Counts clones that still exist and are not broken; e.g. 5 live and 3 broken gives 5, so this
    /// returns true.
    /// </summary>
    public bool BossDupeJudge()
    {
        int count = 0;
        for (int i = 0; i < dupeList.Count; i++)
        {
            if (dupeList[i] != null && !dupeList[i].noneFlg)
            {
                count++;
            }
        }
        return count < DupeMax;
    }

    void DropItemGenerate(Vector3 vec)
    {
        if (Random.Range(0, DropRate) != 0)
        {
            return;
        }
        // Random.Range's int maximum is exclusive, so the +1 lets Diamond be drawn. Every type
        // from 0 through Diamond is equally likely, and t also indexes dropItemSpriteList, which
        // needs a sprite for each.
        int t = Random.Range(0, (int)DropItem.DropItemType.Diamond + 1);
        DropItem.DropItemType type = (DropItem.DropItemType)t;
        DropItem item = Instantiate(dropItem);
        item.transform.SetParent(dropItem.transform.parent);
        item.transform.position = vec;
        // SpeedUp, Flashing, PowerDown and Shrink are marked negative, and every other type
        // positive.
        item.positiveFlg = type != DropItem.DropItemType.SpeedUp && type != DropItem.DropItemType.Flashing
            && type != DropItem.DropItemType.PowerDown && type != DropItem.DropItemType.Shrink;
        item.Initialize(t, dropItemSpriteList[t]);
        item.gameObject.SetActive(true);
    }

    public void DropItemGet(DropItem item)
    {
        // A timed pickup resets its countdown to 10 s rather than stacking. Opposite pairs share a
        // timer, so SpeedDown after SpeedUp replaces the speed and ends 10 s after the later
        // pickup.
        switch (item.itemType)
        {
            case DropItem.DropItemType.SpeedUp:
                speedTimer = ItemTime;
                BallSpeedSet(1.3f);
                break;
            case DropItem.DropItemType.SpeedDown:
                speedTimer = ItemTime;
                BallSpeedSet(0.7f);
                break;
            case DropItem.DropItemType.Division:
                Division();
                break;
            case DropItem.DropItemType.Penetration:
                penetrateTimer = ItemTime;
                Penetrate(true);
                break;
            case DropItem.DropItemType.Giant:
                giantTimer = ItemTime;
                BallScaleSet(2f);
                break;
            case DropItem.DropItemType.Flashing:
                flashTimer = ItemTime;
                BallFlashSet(true);
                break;
            case DropItem.DropItemType.PowerUp:
                powerTimer = ItemTime;
                dropShootBallAtk = 2;
                break;
            case DropItem.DropItemType.PowerDown:
                powerTimer = ItemTime;
                dropShootBallAtk = 0;
                break;
            // Shot and Magnet only set a timer or flag; ItemTimerCheck and the balls do the work.
            case DropItem.DropItemType.Shot:
                shotTimer = ItemTime;
                break;
            case DropItem.DropItemType.Magnet:
                magnetTimer = ItemTime;
                dropMagnetFlg = true;
                break;
            case DropItem.DropItemType.Extend:
                barTimer = ItemTime;
                BarScaleSet(1.5f);
                break;
            case DropItem.DropItemType.Shrink:
                // Shrink goes through DropBarShrinkSet with 10 seconds, then also tells the bar
                // itself.
                DropBarShrinkSet((int)ItemTime);
                movingBar.Small();
                break;
            case DropItem.DropItemType.Barrier:
                Barrier();
                break;
            case DropItem.DropItemType.Diamond:
                ItemManager.Coin++;
                break;
        }
    }

    public void DropBarShrinkSet(int time)
    {
        // Shares barTimer with Extend, so shrink and extend replace each other, and the bar
        // returns to full size when the timer runs out.
        barTimer = time;
        BarScaleSet(0.6f);
    }

    void BarScaleSet(float scale)
    {
        // Only x scales; e.g. 1.5 makes the bar half again as wide while y and z keep their start
        // values.
        movingBar.transform.localScale = new Vector3(barScale.x * scale, barScale.y, barScale.z);
    }

    void BallSpeedSet(float speed)
    {
        // Applies only to balls already listed; a ball cloned later by Division carries whatever
        // it copied from its source.
        for (int i = 0; i < ballList.Count; i++)
        {
            ballList[i].dropItemSpeedUp = speed;
        }
    }

    void BallScaleSet(float scale)
    {
        for (int i = 0; i < ballList.Count; i++)
        {
            ballList[i].transform.localScale = ballScale * scale;
        }
    }

    void BallFlashSet(bool flg)
    {
        for (int i = 0; i < ballList.Count; i++)
        {
            ballList[i].effectDropItemFlashAnim.enabled = flg;
        }
    }

    /// <summary>
    /// 貫通：ブロックをすり抜けながら壊す
    /// </summary>
    void Penetrate(bool flg)
    {
        // Turning breakable bricks' colliders into triggers lets balls pass through them.
        for (int i = 0; i < ballList.Count; i++)
        {
            ballList[i].penetrateFlg = flg;
        }
        for (int i = 0; i < brickList.Count; i++)
        {
            Brick brick = brickList[i];
            // Unbreakable and ComeOut bricks, and bricks without a collider, stay solid.
            if (brick == null || !brick.breakFlg || brick.boxCollider == null || brick.brickType == Brick.BrickType.ComeOut)
            {
                continue;
            }
            brick.boxCollider.isTrigger = flg;
        }
    }

    void Division()
    {
        // Iterates a snapshot, so clones added in the loop are not split again by the same pickup.
        // Each flying, non-magnet ball gains two clones, so 1 ball becomes 3.
        ShootBall[] balls = ballList.ToArray();
        for (int i = 0; i < balls.Length; i++)
        {
            ShootBall ball = balls[i];
            if (!ball.shootFlg || ball.dropItemMagnetFlg)
            {
                continue;
            }
            for (int j = -1; j <= 1; j += 2)
            {
                ShootBall instBall = Instantiate(ball);
                instBall.transform.SetParent(ball.myParent.transform);
                instBall.transform.localScale = ball.transform.localScale;
                instBall.transform.position = ball.transform.position;
                // The clones fly at +30° and -30° from the source ball's velocity, keeping its
                // speed.
                instBall.rigidBody.velocity = Quaternion.Euler(0, 0, 30 * j) * ball.rigidBody.velocity;
                ballList.Add(instBall);
            }
        }
    }

    void Barrier()
    {
        itemBarrier.SetActive(true);
        // Re-arming sets hit points back to 3 rather than adding to what is left.
        itemBarrierHitPoint = BarrierHitPoint;
    }

    void ShotGenerate()
    {
        DropItemShot shot = Instantiate(dropItemShot);
        shot.transform.SetParent(dropItemShot.transform.parent);
        shot.transform.position = movingBar.transform.position;
        shot.gameObject.SetActive(true);
        // Each shot is destroyed after 3 seconds, whatever it hit.
        Destroy(shot.gameObject, 3f);
    }

    void MagnetRelease()
    {
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].dropItemMagnetFlg)
            {
                ballList[i].DropItemMagnetStart();
            }
        }
    }

    void ClearCheck()
    {
        // The stage is clear when no tracked brick is breakable, unbroken and not a puddle;
        // destroyed entries (null) are skipped.
        for (int i = 0; i < brickList.Count; i++)
        {
            Brick brick = brickList[i];
            if (brick != null && brick.breakFlg && !brick.noneFlg && !brick.puddleFlg)
            {
                return;
            }
        }
        Clear();
    }

    /// <summary>
    /// クリア
    /// </summary>
    void Clear()
    {
        GameEnd();
        int stageNum = StageSelectManager.StageNum;
        // Unlocks the next stage only when this stage is the newest one; e.g. Level 4 after
        // clearing stage 5 becomes 5, while replaying stage 3 changes nothing.
        if (StageSelectManager.Level == stageNum - 1)
        {
            StageSelectManager.Level++;
        }
        // Traced: playTime 45 gives 3 stars, 90 gives 2, and 150 keeps 1.
        int star = 1;
        if (playTime <= Star2Time)
        {
            star = 2;
        }
        if (playTime <= Star3Time)
        {
            star = 3;
        }
        // Only a better result is recorded, so a slower replay never lowers the saved stars.
        if (StageSelectManager.StarLoad(stageNum) < star)
        {
            StageSelectManager.StarRecord(stageNum, star);
        }
        PlayerPrefs.Save();
        clearStar1.SetActive(true);
        clearStar2.SetActive(star >= 2);
        clearStar3.SetActive(star >= 3);
        clearDialog.SetActive(true);
    }

    /// <summary>
    /// ゲームオーバー
    /// </summary>
    void GameOver()
    {
        GameEnd();
        gameOverDialog.SetActive(true);
    }

    void GameEnd()
    {
        // Balls are hidden, not destroyed; endFlg makes Update return early and FloorHit ignore
        // later calls.
        endFlg = true;
        shootFlg = false;
        for (int i = 0; i < ballList.Count; i++)
        {
            ballList[i].gameObject.SetActive(false);
        }
    }

    GameObject EffectGenerate(GameObject go, Vector3 vec)
    {
        // Clones the template into the same parent with its local scale, places it at vec and
        // activates it; callers may reparent the returned copy.
        var instObj = (GameObject)Instantiate(go);
        instObj.transform.SetParent(go.transform.parent);
        instObj.transform.localScale = go.transform.localScale;
        instObj.transform.position = vec;
        instObj.SetActive(true);
        return instObj;
    }
}
