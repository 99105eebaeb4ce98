/*
 * Drives one fish sprite in an NGUI tank. Initialize sets its number, kind, growth stage and
 * timers, and Update then runs each frame: random timed moves, clamping to the tank box,
 * animation, and growth from egg (0) through baby (1) and juvenile (2) to adult (3), with 4 as the
 * sick state. MoveChange picks a direction from a list filtered by per-side cooldowns that
 * WallHitCall sets, and Limit also forces a new pick at the edge. ImageSet rebuilds the two
 * alternating sprite names on each stage change, and presses on stage 3 or 4 fish go to
 * GoldFishManager.FishCatch.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fish : MonoBehaviour
{
    public UISprite uiSprite;
    [SerializeField] GoldFishManager goldFishManager;
    [SerializeField] BoxCollider boxCollider;

    public int fishNumber;     //個体識別番号
    public bool deathFlg;      //死亡か
    public int kindNumber = 200; //魚の種番号
    public string fishMotionString1 = "";
    public string fishMotionString2 = "";
    /// <summary>
    /// Countdown shared by both animations in MotionChangeCheck: the sprite-frame swap while moving
    /// or sick, and the left/right flip while idle.
    /// </summary>
    private float motionTimer = 0.5f;
    public float moveSpeed = 0.1f;
    public float moveSpeedX = 1f;
    public float moveSpeedY = 1f;
    /// <summary>
    /// Half-width and vertical bounds of the tank in local coordinates, enforced by Limit and
    /// LimitJudge.
    /// </summary>
    private float limitX = 170f;
    private float limitTopY = 115f;
    private float limitBottomY = -115f;
    public float growthMaxTime = 30f;  //成長にかかる時間
    public float growthRestTime = 30f;  //残り成長時間

    /// <summary>
    /// 0 = standing still, 1 = moving diagonally, 2 = idle turning in place; set only by
    /// MoveChange.
    /// </summary>
    private int movingType;
    public int motionType;
    private int moveVec;
    private float moveTimer = 0f;
    private float moveX;
    private float moveY;
    /// <summary>
    /// Per-side cooldowns that WallHitCall sets and MoveCheck counts down. A diagonal is offered
    /// only while both of its sides are below zero.
    /// </summary>
    private float moveNextTimerU;
    private float moveNextTimerR;
    private float moveNextTimerD;
    private float moveNextTimerL;

    public int fishGrowth;

    /// <summary>
    /// Seconds an egg keeps sinking after Initialize; Update uses it both as the timer and as the
    /// sink-speed factor.
    /// </summary>
    public float eggTimer = 1f;

    public int special;
    [SerializeField] GameObject specialGameObject;

    //====================================================================================================
    public void Initialize(int num, int kind, int growth, float posX, float posY,int special)
    {
        fishNumber = num;
        kindNumber = kind;
        fishGrowth = growth;
        transform.localPosition = new Vector3(posX, posY, 0);;

        // The pump factor from the master table scales the growth duration. Max and rest time get
        // separate ±5 s random offsets, so they can start up to 10 s apart.
        float pumpSpeed = MasterSave.PumpSpeedListList[0][UserSave.MyPumpType()];
        growthMaxTime = UserSave.FixFishGrowthTimeMax * MasterSave.PumpSpeedListList[0][UserSave.MyPumpType()] + Random.Range(-5f, 5f);
        growthRestTime = UserSave.FixFishGrowthTimeMax * MasterSave.PumpSpeedListList[0][UserSave.MyPumpType()] + Random.Range(-5f, 5f);

        // Kinds below 200 are raised to 200, so numberCast never yields less than 1.
        if (kindNumber < 200)//エラー防止
        {
            kindNumber = 200;
        }
        // A fish created sick is always stored as kind 201.
        if (fishGrowth == 4)
        {
            kindNumber = 201;
        }

        ImageSet();
        eggTimer = 1f;

        this.special = special;
        // The badge is mirrored against the fish's current facing and drawn at full size for
        // adults and half size otherwise. Update overwrites this scale every frame.
        if (special == 1)
        {
            specialGameObject.gameObject.SetActive(true);
            if (fishGrowth == 3)
            {
                if (transform.localScale == new Vector3(1f, 1f, 1f))
                {
                    specialGameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
                }
                else 
                {
                    specialGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            else
            {
                if (transform.localScale == new Vector3(1f, 1f, 1f))
                {
                    specialGameObject.transform.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
                }
                else
                {
                    specialGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
            }
        }
        else
        {
            specialGameObject.gameObject.SetActive(false);
        }
    }

    //====================================================================================================
    void Update()
    {
        // Movement runs before Limit so a step past the edge is clamped in the same frame, before
        // the sprite is drawn.
        MoveCheck();
        Limit();
        MotionChangeCheck();
        GrowthCheck();

        // Eggs sink at 40 × eggTimer units per second while eggTimer falls from 1 to 0, which
        // drops them about 20 units over one second before they stop.
        if (fishGrowth == 0)
        {
            eggTimer -= Time.deltaTime;
            if (eggTimer > 0)
            {
                var pos = transform.localPosition;
                transform.localPosition = new Vector3(pos.x, pos.y - Time.deltaTime * 40f * eggTimer, pos.z);
            }
        }

        // Re-applied every frame so the badge follows changes to special made after Initialize.
        if (special == 1)
        {
            specialGameObject.gameObject.SetActive(true);
            if (fishGrowth == 3)
            {
                specialGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                specialGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
        }
        else
        {
            specialGameObject.gameObject.SetActive(false);
        }
        
        // Sick fish lose the special mark. The badge is hidden from the next frame on.
        if (fishGrowth == 4)
        {
            special = 0;
        }
    }

    //====================================================================================================
    void MoveCheck()//移動
    {
        moveNextTimerU -= Time.deltaTime;
        moveNextTimerR -= Time.deltaTime;
        moveNextTimerD -= Time.deltaTime;
        moveNextTimerL -= Time.deltaTime;

        moveTimer -= Time.deltaTime;
        if (moveTimer < 0)
        {
            MoveChange();
        }
        else
        {
            Move();
        }
    }
    //====================================================================================================
    void MoveChange()
    {
        // The next pick happens after 0.5–2 s. Each axis speed is drawn from 0.5–2, with a 50%
        // chance of being redrawn from 1–2.5.
        moveTimer = Random.Range(0.5f, 2f);
        moveSpeedX = Random.Range(0.5f, 2f);
        moveSpeedY = Random.Range(0.5f, 2f);
        if (Random.Range(0, 2) == 0)
        {
            moveSpeedX = Random.Range(1f, 2.5f);
        }
        if (Random.Range(0, 2) == 0)
        {
            moveSpeedY = Random.Range(1f, 2.5f);
        }
        // Three zero entries make "stay still" the most likely result. With every cooldown expired
        // the list is {0,0,0,5,6,7,8,9}, so stillness has 3/8 odds and each diagonal or idle-turn
        // has 1/8.
        var moveVecList = new List<int>();

        moveVecList.Add(0);
        moveVecList.Add(0);
        moveVecList.Add(0);
        if (moveNextTimerU < 0f && moveNextTimerR < 0f)
        {
            moveVecList.Add(5);
        }
        if (moveNextTimerD < 0f && moveNextTimerR < 0f)
        {
            moveVecList.Add(6);
        }
        if (moveNextTimerD < 0f && moveNextTimerL < 0f)
        {
            moveVecList.Add(7);
        }
        if (moveNextTimerL < 0f && moveNextTimerU < 0f)
        {
            moveVecList.Add(8);
        }
        moveVecList.Add(9);

        if (moveVecList.Count == 1)
        {
            moveTimer = Random.Range(0f, 0.1f);
        }

        int randomPos = Random.Range(0, moveVecList.Count);
        moveVec = moveVecList[randomPos];

        // After an idle-turn phase (movingType 2), the next pick is always standing still.
        if (movingType == 2)
        {
            moveVec = 0;
        }
        // Eggs and sick fish never move, whatever was drawn.
        if (fishGrowth == 4 || fishGrowth == 0)
        {
            moveVec = 0;
        }

        switch (moveVec)
        {
            case 0:
                moveX = 0f;
                moveY = 0f;
                movingType = 0;
                break;
            case 1:
                moveX = 0f;
                moveY = +1f;
                movingType = 1;
                break;
            case 2:
                moveX = +1f;
                moveY = 0f;
                movingType = 1;
                break;
            case 3:
                moveX = 0f;
                moveY = -1f;
                movingType = 1;
                break;
            case 4:
                moveX = -1f;
                moveY = 0f;
                movingType = 1;
                break;
            case 5:
                moveX = +1f;
                moveY = +1f;
                movingType = 1;
                break;
            case 6:
                moveX = +1f;
                moveY = -1f;
                movingType = 1;
                break;
            case 7:
                moveX = -1f;
                moveY = -1f;
                movingType = 1;
                break;
            case 8:
                moveX = -1f;
                moveY = +1f;
                movingType = 1;
                break;
            case 9:
                moveX = 0f;
                moveY = 0f;
                movingType = 2;
                break;
        }
    }

    //====================================================================================================
    void Move()
    {
        if (fishGrowth == 4 || fishGrowth == 0)
        {
            return;
        }
        // Per-frame step is moveSpeed × axis speed × frame time, e.g. 0.1 × 2 × 0.016 ≈ 0.0032
        // units, which is then multiplied by the −1/0/+1 direction.
        float moveXX = moveSpeed * moveSpeedX * Time.deltaTime;
        float moveYY = moveSpeed * moveSpeedY * Time.deltaTime;

        transform.position = new Vector3(transform.position.x + (moveX * moveXX), transform.position.y + (moveY * moveYY), transform.position.z);

        // Facing changes only while moving on both axes: a mirrored scale when heading toward +x,
        // normal scale when heading toward −x.
        if (moveX != 0 && moveY != 0)
        {
            if (moveX >= 0)
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            else
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    //====================================================================================================
    void Limit()
    {
        // Each crossed bound is clamped separately and triggers its own MoveChange, so a corner
        // can re-pick the move twice in one frame.
        if (transform.localPosition.x > limitX)
        {
            transform.localPosition = new Vector3(limitX, transform.localPosition.y, transform.localPosition.z);
            MoveChange();
        }
        if (transform.localPosition.x < -limitX)
        {
            transform.localPosition = new Vector3(-limitX, transform.localPosition.y, transform.localPosition.z);
            MoveChange();
        }
        if (transform.localPosition.y > limitTopY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, limitTopY, transform.localPosition.z);
            MoveChange();
        }
        if (transform.localPosition.y < limitBottomY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, limitBottomY, transform.localPosition.z);
            MoveChange();
        }

    }
    //====================================================================================================
    public bool LimitJudge()
    {
        // Clamps only the first axis found outside the box and returns false; returns true only
        // when the fish is already inside.
        if (transform.localPosition.x > limitX)
        {
            transform.localPosition = new Vector3(limitX, transform.localPosition.y, transform.localPosition.z);
            return false;
        }
        if (transform.localPosition.x < -limitX)
        {
            transform.localPosition = new Vector3(-limitX, transform.localPosition.y, transform.localPosition.z);
            return false;
        }
        if (transform.localPosition.y > limitTopY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, limitTopY, transform.localPosition.z);
            return false;
        }
        if (transform.localPosition.y < limitBottomY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, limitBottomY, transform.localPosition.z);
            return false;
        }
        return true;
    }


    //====================================================================================================
    public void WallHitCall(int t)
    {
        // t gives the wall: 1 top, 2 right, 3 bottom, 4 left. Two side timers are blocked for 0.4
        // s. For example, t = 2 blocks up and right, which leaves only diagonal 7 (down-left)
        // available if the down and left timers have run out. Any other t blocks nothing but still
        // forces a new pick.
        float timer = 0.4f;//方向切替可能になる時間

        switch (t)
        {
            case 1://上
                moveNextTimerU = timer;
                moveNextTimerL = timer;
                break;
            case 2://右
                moveNextTimerU = timer;
                moveNextTimerR = timer;
                break;
            case 3://下
                moveNextTimerD = timer;
                moveNextTimerR = timer;
                break;
            case 4://左
                moveNextTimerD = timer;
                moveNextTimerL = timer;
                break;
        }

        MoveChange();
    }

    //====================================================================================================
    void MotionChangeCheck()
    {
        // While moving, frame swaps speed up with movement speed: 0.5 / speedX / speedY seconds,
        // e.g. 0.5 / 2 / 1.25 = 0.2 s. Sick fish always swap every 0.5 s.
        if (movingType == 1 || fishGrowth == 4)//移動中
        {
            motionTimer -= Time.deltaTime;
            if (motionTimer < 0)
            {
                if (motionType == 0)
                {
                    uiSprite.spriteName = fishMotionString2;
                    motionType = 1;
                }
                else
                {
                    uiSprite.spriteName = fishMotionString1;
                    motionType = 0;
                }
                motionTimer = 0.5f / moveSpeedX / moveSpeedY;
                if (fishGrowth == 4)
                {
                    motionTimer = 0.5f;
                }

            }
        }

        // While idle-turning, the fish flips left and right every 0.4 s instead of swapping
        // frames.
        if (movingType == 2 && fishGrowth != 4)//停止
        {
            motionTimer -= Time.deltaTime;
            if (motionTimer < 0)
            {
                if (motionType == 0)
                {
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                    motionType = 1;
                }
                else
                {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                    motionType = 0;
                }
                motionTimer = 0.4f;
            }
        }
    }

    //====================================================================================================
    void GrowthCheck()
    {
        // While either fever status is positive, a fixed amount is taken off the rest time every
        // frame, regardless of frame time and the food gauge. Otherwise the food gauge drives
        // time-scaled growth. In both cases nothing grows during the tutorial.
        if(UserSave.StatusConsumeItemFeverGrowthTime>0 || UserSave.StatusConsumeItemRareFeverGrowthTime>0)//エサゲージバグ対応
        {
            if (TutorialAquarium.TutorialAruariumFlg == false)
            {
                growthRestTime -= 18.88889f;
            }
        }
        else if (UserSave.StatusFishFoodGauge > 0f)
        {
            if (TutorialAquarium.TutorialAruariumFlg == false)
            {
                growthRestTime -= Time.deltaTime * GoldFishManager.FishFoodSpeed();
            }
        }

        // The three checks run in order in one call, so a large drop can advance several stages in
        // one frame. For example, with max 30 and rest falling to 14, the fish goes from egg to
        // baby (16 s elapsed > 10) and then to juvenile (14 < 15). Stages 3 and 4 never change
        // here.
        if (fishGrowth == 0)
        {
            if (growthMaxTime - growthRestTime > 10f)
            {
                fishGrowth = 1;
                ImageSet();
            }
        }
        if (fishGrowth == 1)
        {
            if (growthMaxTime / 2 > growthRestTime)
            {
                fishGrowth = 2;
                ImageSet();
            }
        }
        if (fishGrowth == 2)
        {
            if (growthRestTime <= 0)
            {
                fishGrowth = 3;
                ImageSet(); 
            }
        }
    }

    //====================================================================================================
    void ImageSet()
    {
        // Sprite names follow "fish{n}_{frame}". Babies and sick fish use n = 0, while juveniles
        // and adults use numberCast(kind), e.g. kind 203 gives "fish4_3"/"fish4_4" as an adult.
        switch (fishGrowth)
        {
            case 0://卵
                fishMotionString1 = "egg";
                fishMotionString2 = "egg";
                break;
            case 1://赤ちゃん
                fishMotionString1 = "fish" + 0 + "_" + 1;
                fishMotionString2 = "fish" + 0 + "_" + 2;
                break;
            case 2://幼魚
                fishMotionString1 = "fish" + numberCast(kindNumber) + "_" + 1;
                fishMotionString2 = "fish" + numberCast(kindNumber) + "_" + 2;
                break;
            case 3://成魚
                fishMotionString1 = "fish" + numberCast(kindNumber) + "_" + 3;
                fishMotionString2 = "fish" + numberCast(kindNumber) + "_" + 4;
                break;
            case 4://病気
                fishMotionString1 = "fish" + 0 + "_" + 3;
                fishMotionString2 = "fish" + 0 + "_" + 4;
                break;
        }

        uiSprite.spriteName = fishMotionString1;

        // Eggs get a lower NGUI depth than the other stages, so hatched fish draw over them.
        if (fishGrowth == 0)
        {
            uiSprite.depth = 50;
        }
        else
        {
            uiSprite.depth = 51;
        }

        var size = boxCollider.size;
        // Only the collider depth changes: 15 for adults and sick fish, 13 otherwise.
        if (fishGrowth == 3 || fishGrowth == 4)
        {
            boxCollider.size = new Vector3(size.x, size.y,15);
        }
        else
        {
            boxCollider.size = new Vector3(size.x, size.y,13);
        }

    }

    //====================================================================================================
    void OnPress(bool isDown)
    {
        if (isDown)
        {
            TapSelect();
        }
    }
    //====================================================================================================
    void OnHover(bool isOver)
    {
    }
    //====================================================================================================
    void OnDragOver(GameObject draggedObject)
    {
        // Dragging across a fish counts as a tap only while GoldFishManager.TapFlg is set.
        if (GoldFishManager.TapFlg == false)
        {
            return;
        }
        TapSelect();
    }
    //====================================================================================================
    void TapSelect()
    {
        // Only adults and sick fish can be caught. Adults report their own kind, while sick fish
        // always report kind 2.
        if (fishGrowth == 3)
        {
            goldFishManager.FishCatch(fishNumber, kindNumber, this);
        }
        if (fishGrowth == 4)
        {
            goldFishManager.FishCatch(fishNumber, 2, this);
        }
    }

    //====================================================================================================
    int numberCast(int bigNumber)
    {
        // Maps kind 200 to 1, 201 to 2 and so on, for the sprite names.
        int smallNumber = bigNumber - 200 + 1;
        return smallNumber;
    }
 }
