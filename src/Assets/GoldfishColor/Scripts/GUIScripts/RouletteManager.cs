/*
 * Runs a prize wheel that is unlocked by reward videos. A watched video reaches the parameterless
 * GetItem, which spends one saved watch, restarts the cooldown and calls TouchStart. TouchStart
 * calls CreateTarget, which builds one slice per reward row from the built-in or server table and
 * drops the pieces in with tweens; when every tween has finished, rouletteOkFlag turns on.
 * CatStart then picks a stop angle, and Update turns the board, slows it and, once it stops,
 * awards the slice under the pointer. Update also refreshes the cooldown label and the bonus
 * button on every frame.
 */
#pragma warning disable 0618
#pragma warning disable 0219
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RouletteManager : MonoBehaviour
{
    /// <summary>
    /// Fall tween settings: each piece starts at local y 400, drops back to its own y over 2
    /// seconds, and piece i waits (i + 1) * 0.1 seconds, so with 8 slices the last icon starts 0.8
    /// s after the first.
    /// </summary>
    private const float FallTime = 2.0f;
    private const float FallTop = 400.0f;
    private const float FallDelay = 0.1f;

    [SerializeField]
    private AdmobVideoMediationManager admobVideoManager;

    public GameObject getItemWindow;
    public UISprite getItemSprite;
    public UILabel getItemNumLabel;

    public BoxCollider startButtonCollider;
    public GameObject baloon;
    public UILabel baloonLabel;

    /// <summary>
    /// Template slice that CreateTarget clones once per category. It stays inactive between builds,
    /// and its item scale is the unhighlighted size that Update restores.
    /// </summary>
    public RouletteTarget targetBase;
    public UISprite finger;
    public GameObject board;

    /// <summary>
    /// Mirrors whether any watches remain in UserSave.RouletteWatchLimit. Start and
    /// VideoResultCheck set it, and Update uses it to show or hide rouletteButtonObject.
    /// </summary>
    public static bool RouletteBonusFlag = false;
    public static string RoulettePrize;
    /// <summary>
    /// Slices of the current wheel in drawing order, rebuilt by CreateTarget. Update and GetItem
    /// index targetList with the same i or targetNo, so the two lists are read as matching position
    /// by position.
    /// </summary>
    public List<Category> categoryList = new List<Category>();
    public List<RouletteTarget> targetList = new List<RouletteTarget>();
    public float rotSpeed = 20f;
    public float rotSpeedBuff = 20f;
    public float minusSpeed = -0.1f;
    /// <summary>
    /// Number of frames the deceleration takes. With a start speed of 20 degrees per frame, the
    /// rouletteFlag setter makes minusSpeed -20/300, about -0.067 per frame.
    /// </summary>
    public float rotFrame = 300f;
    public int targetNo;
    public int prizeNo;
    public float randomPercentage = 0;
    /// <summary>
    /// Total rotation in degrees the board must pass before it starts slowing down. rotTotal is
    /// compared against it.
    /// </summary>
    public float rotPrizeZ;
    public float rotTotal;

    public bool minusStart;
    public float fingerRotZ;
    public float fingerTime = 0.2f;
    public float fingerMove = 25f;
    public float timeMin = 0.05f;
    public float moveMin = 10f;
    public bool RouletteFlag;
    /// <summary>
    /// Set by TwitterSuccsess so that the bonus spin happens only once. While it is set, EnterItem
    /// shows nothing, and only the stop in Update (force = true) opens the result window.
    /// </summary>
    private bool replay = false;
    /// <summary>
    /// Makes sure a wheel pays out once. CreateTarget clears it and GetItem(bool) sets it, so later
    /// calls from EnterItemOnce or EndFinish add nothing.
    /// </summary>
    private bool getItemFlg = false;
    /// <summary>
    /// Becomes true only after every fall tween started by CreateTarget has finished, and false
    /// when a spin stops. Update shows the balloon and enables the start collider only while this
    /// is true and the wheel is idle.
    /// </summary>
    public bool rouletteOkFlag;
    public bool createFlag;
    public GameObject backFilter;

    /// <summary>
    /// Setting this to true also derives the slow-down rate from the current rotSpeed. The speed
    /// must therefore be assigned first, as CatStart does, or the old speed is used.
    /// </summary>
    public bool rouletteFlag
    {
        get { return RouletteFlag; }
        set
        {
            RouletteFlag = value;
            // Settings
            if (value)
            {
                // Negative step that brings rotSpeed to zero in rotFrame frames. rotSpeedBuff
                // keeps the starting speed.
                minusSpeed = -(rotSpeed / rotFrame);
                rotSpeedBuff = rotSpeed;
            }
        }
    }

    /// <summary>
    /// One row of the reward table. r_id selects which wheel the row belongs to, weight is its
    /// chance out of 100, e_cat is the ElementType number of the prize and e_vol is the amount
    /// given.
    /// </summary>
    [System.Serializable]
    public class RouletteList
    {
        public int id;
        public int r_id;
        public string name;
        public int weight;
        public int e_cat;
        public int e_id;
        public int e_vol;

        public RouletteList(int id, int r_id, string name,
            int weight, int e_cat, int e_id, int e_vol)
        {
            this.id = id;
            this.r_id = r_id;
            this.name = name;
            this.weight = weight;
            this.e_cat = e_cat;
            this.e_id = e_id;
            this.e_vol = e_vol;
        }
    }

    /// <summary>
    /// Built-in table for wheel 1, whose weights add up to exactly 100. ServerRouletteGet replaces
    /// it when the server returns rows.
    /// </summary>
    private List<RouletteList> roulette_list = new List<RouletteList>()
    {
        new RouletteList(1, 1, "コイン", 20, 1, 1, 100),
        new RouletteList(2, 1, "アイテム1", 20, 2, 1, 1),
        new RouletteList(3, 1, "コイン", 10, 1, 1, 200),
        new RouletteList(4, 1, "アイテム1", 10, 3, 1, 1),
        new RouletteList(5, 1, "コイン", 10, 1, 1, 300),
        new RouletteList(6, 1, "アイテム1", 10, 4, 1, 1),
        new RouletteList(7, 1, "コイン", 10, 1, 1, 400),
        new RouletteList(8, 1, "アイテム1", 10, 5, 1, 1),
    };

    private List<RouletteList> serverRouletteList = new List<RouletteList>();

    /// <summary>
    /// Prize kinds. The integer values 1 to 10 match e_cat and presentId, and None (0) is never
    /// produced because out-of-range values are clamped to Coin.
    /// </summary>
    public enum ElementType
    {
        None,
        Coin,
        ItemHasteGrowth,
        ItemSuperGrowth,
        ItemFeverGrowth,
        ItemDogsBone,
        ItemRareFeverGrowth,
        ItemHighQualityGrowth,
        Asset1,
        Asset2,
        Diamond,
    }
    /// <summary>
    /// Runtime slice built from a RouletteList row. presentId comes from e_cat, itemNum from e_vol,
    /// and percentage from weight.
    /// </summary>
    [System.Serializable]
    public class Category
    {
        public int id = 1;
        public int r_id = 1;
        public int presentId = 1;
        public int itemId = 1;
        public int itemNum = 1;
        /// <summary>
        /// Weight in percent. The last slice is always stretched to close the circle, so the drawn
        /// angles stay whole even if the weights do not add up to 100.
        /// </summary>
        public float percentage;
    }
    /// <summary>
    /// When true, slices are drawn with equal widths, but CatStart still picks the prize by weight
    /// and then lands at a random spot inside the chosen equal slice.
    /// </summary>
    public static bool DispPercentageEqualFlag = true;
    /// <summary>
    /// Radius in local units at which item icons are placed around the board centre.
    /// </summary>
    public float distance = 65;

    private Vector3 board3DRot = new Vector3(66, 0f, 0f);

    private Vector3 cat3DPos = new Vector3(0, -62, -1000);
    private Vector3 cat2DPos = new Vector3(0, -145, -1000);
    private Vector3 finger3DPos = new Vector3(-6, 60, 0f);
    private Vector3 finger2DPos = new Vector3(-6, 220, 0f);
    private Vector3 baloon3DPos = new Vector3(0, -155, 0);
    private Vector3 baloon2DPos = new Vector3(0, -250, 0);
    /// <summary>
    /// Static, so the 2D or 3D choice made by Change3D lasts for the whole session across
    /// instances.
    /// </summary>
    private static bool board3DFlag = true;

    [SerializeField]
    private GameObject videoDialog;
    [SerializeField]
    private UILabel videoRestNumUILabel;
    [SerializeField]
    private GameObject guardWall;

    [SerializeField]
    private GameObject videoButtonGuarud;
    [SerializeField]
    private UILabel videoShowMessageUILabel;

    /// <summary>
    /// Seconds taken off the cooldown in RouletVideoTimerCheck. TouchStart sets it back to 0.
    /// </summary>
    private int videoTimeCorrect = 0;

    /// <summary>
    /// Scratch vectors shared by CreateTarget, FallTween and the stop step in Update. Each use
    /// overwrites them completely before reading.
    /// </summary>
    private Vector3 pos;
    private Vector3 rot;
    /// <summary>
    /// Number of fall tweens still running. FallTween increments it and FallTweenEnd decrements it.
    /// </summary>
    private int fallCount;

    /// <summary>
    /// Hides the wheel and result UI, starts the server table request, and prepares the video
    /// callbacks.
    /// </summary>
    void Start()
    {
        activeFalseObject.SetActive(false);
        getItemWindow.SetActive(false);
        backFilter.SetActive(false);

        if (UserSave.RouletteWatchLimit <= 0)
        {
            RouletteBonusFlag = false;
        }
        else
        {
            RouletteBonusFlag = true;
        }

        ServerRouletteGet();
        // An empty saved time would break DateTime.Parse in RouletVideoTimerCheck. MinValue puts
        // the last watch far in the past, so the cooldown has already elapsed.
        if (string.IsNullOrEmpty(UserSave.RouletteTime))
        {
            UserSave.RouletteTime = DateTime.MinValue.ToString();
            PlayerPrefs.Save();
        }

        VideoInitialize();
        //動画ロード
        AppLovin.LoadRewardedInterstitial();
    }

    /// <summary>
    /// Runs once per frame. The UI refresh always runs, but the spin steps only run while
    /// rouletteFlag is true.
    /// </summary>
    void Update()
    {
        VideoResultCheck();
        RouletVideoTimerCheck();

        // The balloon and the start button share one condition, so the wheel cannot be restarted
        // mid-spin or before the pieces have landed.
        baloon.SetActive(!rouletteFlag && rouletteOkFlag);
        rouletteButtonObject.SetActive(RouletteBonusFlag);

        if (startButtonCollider != null)
        {
            startButtonCollider.enabled = !rouletteFlag && rouletteOkFlag;
        }

        if (!rouletteFlag)
        {
            return;
        }
        // Vector3.back turns the board clockwise by rotSpeed degrees each frame, and rotTotal adds
        // up the distance turned.
        board.transform.localEulerAngles += Vector3.back * rotSpeed;
        rotTotal += rotSpeed;
        // Truncates the angle to one decimal. An angle that truncates to 0 is treated as 360, so
        // targetZ becomes 0 rather than 1 at the top.
        double rotZ = ToRoundDown(board.transform.localEulerAngles.z, 1);
        if (rotZ == 0)
        {
            rotZ = 360;
        }
        float categoryFrom = 0f;
        float categoryTo = 0f;
        // Turns the board angle into the fraction of the circle under the fixed pointer. For
        // example, z = 270 gives 1 - 0.75 = 0.25, which is inside the third of eight equal slices
        // (0.25 to 0.375).
        double targetZ = 1 - rotZ / 360;
        // Gives the equal slice width as a fraction, for example 1/8 = 0.125 for 8 categories. It
        // is only used while DispPercentageEqualFlag is set.
        float value = GetEqualPercentage(1.0f);
        int lastTargetNo = targetNo;
        for (int i = 0, imax = categoryList.Count; i < imax; i++)
        {
            if (categoryList[i] == null)
            {
                continue;
            }

            categoryFrom = categoryTo;
            if (DispPercentageEqualFlag)
            {
                categoryTo += value;
            }
            else
            {
                categoryTo += categoryList[i].percentage / 100;
            }
            // Forces the final boundary to 1, so rounding in the widths cannot leave a gap at the
            // top of the circle.
            if (i == imax - 1)
            {
                categoryTo = 1;
            }

            // Boundaries are inclusive on both sides. At an exact boundary both slices match, and
            // the later one wins because targetNo is overwritten in loop order.
            if (targetZ >= categoryFrom && targetZ <= categoryTo)
            {
                targetList[i].itemObject.transform.localScale = targetBase.itemObject.transform.localScale  * 1.5f;
                targetNo = i;
            }
            else
            {
                targetList[i].itemObject.transform.localScale = targetBase.itemObject.transform.localScale;
            }
        }
        // When the target distance is reached, slowing begins. On the first such frame the board
        // gets one more partial turn.
        if (rotTotal >= rotPrizeZ)
        {
            if (!minusStart)
            {
                minusStart = true;
                // Extra turn of rotSpeed minus the overshoot. For example, with speed 20,
                // rotPrizeZ 500 and rotTotal 510, the board turns another 10 degrees.
                board.transform.localEulerAngles += Vector3.back * (rotSpeed - (rotTotal - rotPrizeZ));
            }

            // Adds the negative step every frame from this point, so with the default values the
            // board coasts about 20 × 300 / 2 = 3000 degrees before stopping.
            rotSpeed += minusSpeed;
        }
        // Stop step: the setter is cleared, the board is snapped to the truncated angle used for
        // slice detection, and the prize is the slice at targetNo, the one under the pointer, not
        // prizeNo.
        if (rotSpeed <= 0f)
        {
            rouletteFlag = false;
            rouletteOkFlag = false;
            this.rot = board.transform.localEulerAngles;
            this.rot.z = (float)rotZ;
            board.transform.localEulerAngles = rot;
            // Both branches pass force = true, so the result window opens after every stop,
            // including the replay spin.
            if(!replay)
                EnterItemOnce(true);
            else
				EnterItemOnce(true);
        }

        // The finger ticks only when the pointer crosses into a different slice.
        if (targetNo != lastTargetNo)
        {
            float rotSpeedCal = 1f;
            if (rotSpeed >= 1)
            {
                rotSpeedCal = rotSpeed;
            }
            // Faster spins give smaller, quicker ticks, with floors. At speed 20, move 25/20 =
            // 1.25 is raised to 10 and time 0.01 is raised to 0.05. At speed 1 or below, the full
            // 25 degrees over 0.2 s is used.
            float move = fingerMove / rotSpeedCal;
            float time = fingerTime / rotSpeedCal;
            if (time < timeMin)
            {
                time = timeMin;
            }
            if (move < moveMin)
            {
                move = moveMin;
            }
            // Pushes the finger out from its resting angle. ReturnFinger is called when this tween
            // finishes, to bring it back.
            iTween.RotateTo(finger.gameObject, iTween.Hash(
                "z", fingerRotZ + move,
                "islocal", true,
                "time", time,
                "easetype", iTween.EaseType.easeOutBack,
                "oncompletetarget", this.gameObject,
                "oncomplete", "ReturnFinger"));
        }
    }

    /// <summary>
    /// Divides defaultValue by the slice count only in equal mode. Otherwise it returns
    /// defaultValue unchanged, and it also does so for an empty list, which avoids a division by
    /// zero.
    /// </summary>
    float GetEqualPercentage(float defaultValue)
    {
        float value = defaultValue;
        if (DispPercentageEqualFlag && categoryList != null && categoryList.Count > 0)
        {
            value = value / categoryList.Count;
        }
        return value;
    }

    /// <summary>
    /// Returns the finger to the resting angle stored in CreateTarget, with the same speed-based
    /// time and floor as the outward tick.
    /// </summary>
    private void ReturnFinger()
    {
        float rotSpeedCal = 1f;
        if (rotSpeed >= 1)
        {
            rotSpeedCal = rotSpeed;
        }
        float time = fingerTime / rotSpeedCal;
        if (time < timeMin)
        {
            time = timeMin;
        }
        iTween.RotateTo(finger.gameObject, iTween.Hash(
            "z", fingerRotZ,
            "islocal", true,
            "time", time,
            "easetype", iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Assigning true again runs the setter, so changes to rotSpeed made in the inspector during a
    /// spin recalculate minusSpeed.
    /// </summary>
    void OnValidate()
    {
        if (rouletteFlag && rotSpeed > 0)
        {
            rouletteFlag = true;
        }
    }

    /// <summary>
    /// Pays out the slice at targetNo into UserSave and, outside debug mode, records the prize id,
    /// amount and wheel number through InsertCommonHistory.
    /// </summary>
    private void GetItem(bool sceneLoadFlag)
    {
        if (getItemFlg) return;

        getItemFlg = true;
        // Calls the two-argument overload, which clamps the type and adds itemNum to the matching
        // saved counter.
        int type = GetItem(categoryList[targetNo].presentId, categoryList[targetNo].itemNum);

        if (!GoldFishManager.DebugMode)
        {
            Cross.WebService.Service.InsertCommonHistory(16, Utility.GenerateId, UserSave.DogName, null,
             categoryList[targetNo].presentId, categoryList[targetNo].itemNum, UserSave.RouletteCount, null, null,
             null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, Utility.VersionCode, null, null, null);
        }
    }

    public GameObject activeFalseObject;
    public GameObject fillterPanelObject;

    /// <summary>
    /// Truncates toward zero at iDigits decimals. With 1 digit, 123.47 becomes floor(1234.7) / 10 =
    /// 123.4, and -1.25 becomes ceiling(-12.5) / 10 = -1.2.
    /// </summary>
    public static double ToRoundDown(double dValue, int iDigits)
    {
        double dCoef = System.Math.Pow(10, iDigits);

        return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef :
                            System.Math.Ceiling(dValue * dCoef) / dCoef;
    }

    /// <summary>
    /// Shrinks the wheel panel vertically over 0.5 s, then EndFinish hides it.
    /// </summary>
    public void EndAnime()
    {
        iTween.ScaleTo(activeFalseObject, iTween.Hash("y", 0, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "oncompletetarget", this.gameObject,
            "oncomplete", "EndFinish"));

        backFilter.SetActive(false);
    }

    private void EndFinish()
    {
        activeFalseObject.SetActive(false);
        fillterPanelObject.SetActive(false);
        // Grants the prize as the panel closes. This adds nothing if the stop in Update has
        // already paid out, because getItemFlg is still set.
        GetItem(true);
    }

    /// <summary>
    /// Rebuilds the wheel for the given r_id. It clears the payout guard, destroys the old slice
    /// objects, copies the matching table rows into categoryList, clones one slice per category and
    /// starts the fall animations that will set rouletteOkFlag.
    /// </summary>
    public void CreateTarget(int rouletteNum)
    {
        getItemFlg = false;
        createFlag = true;
        RouletteTarget target = null;
        targetBase.gameObject.SetActive(true);

        fallCount = 0;
        fingerRotZ = finger.transform.localEulerAngles.z;
        // The previous clones must be destroyed before the list is cleared, or they stay in the
        // scene.
        for (int i = 0; i < targetList.Count; i++)
        {
            Destroy(targetList[i].gameObject);
        }
        targetList.Clear();

        // categoryList is only rebuilt when the table has rows. If no rows match rouletteNum, it
        // ends up empty and no slices are made.
        if (roulette_list != null && roulette_list.Count > 0)
        {
            categoryList.Clear();

            Category category = null;

            for (int i = 0, imax = roulette_list.Count; i < imax; i++)
            {
                if (roulette_list[i] == null)
                {
                    continue;
                }

                if (rouletteNum != roulette_list[i].r_id)
                {
                    continue;
                }

                category = new Category();
                category.id = roulette_list[i].id;
                category.r_id = roulette_list[i].r_id;
                category.presentId = roulette_list[i].e_cat;
                category.itemId = roulette_list[i].e_id;
                category.itemNum = roulette_list[i].e_vol;
                // weight is copied straight across as a percentage, so the table's weights are
                // read as parts of 100.
                category.percentage = roulette_list[i].weight;
                categoryList.Add(category);
            }
        }

        float categoryFrom;
        float categoryTo = 0f;
        // Uses the same boundary steps as Update, so the drawn slices line up with the pointer
        // detection.
        float value = GetEqualPercentage(1.0f);
        double rotZ = 0.0f;

        for (int i = 0, imax = categoryList.Count; i < imax; i++)
        {
            if (categoryList[i] == null)
            {
                continue;
            }
            // The clone takes the template's parent and transform, so every slice is stacked on
            // the same spot and only its fill amount differs.
            target = GameObject.Instantiate(targetBase) as RouletteTarget;
            target.transform.parent = targetBase.transform.parent;
            target.transform.localPosition = targetBase.transform.localPosition;
            target.transform.localScale = targetBase.transform.localScale;
            target.transform.localEulerAngles = targetBase.transform.localEulerAngles;

            categoryFrom = categoryTo;
            
            if (DispPercentageEqualFlag)
            {
                categoryTo += value;
            }
            else
            {
                categoryTo += categoryList[i].percentage / 100;
            }
            if (i == imax - 1)
            {
                categoryTo = 1;
            }

            target.itemSprite.spriteName = SetSpriteName(categoryList[i].presentId);
            // Each slice is a filled sprite from 0 to categoryTo, and earlier slices get lower
            // depth values. With layering, only each slice's own band stays visible.
            target.frameSprite.depth = targetBase.frameSprite.depth - i - 1;
            // Cumulative end, not width. With 8 equal slices, slice 2 fills to 0.375 and the
            // slices in front show 0 to 0.25.
            target.frameSprite.fillAmount = categoryTo;
            if (i % 2 == 1)
            {
                target.frameSprite.color = new Color(1, 1, 1);
            }
            target.itemNum.text = "x" + categoryList[i].itemNum;

            // Puts the icon at the middle of its band, offset by 90 degrees. For 8 equal slices,
            // slice 0 has midpoint 0.0625, giving 22.5 + 90 = 112.5 degrees and a position of
            // about (-24.9, 60.1) at radius 65.
            rotZ = (360f * (categoryFrom + ((categoryTo - categoryFrom) / 2f)) + 90) * System.Math.PI / 180;
            pos.x = (float)(Math.Cos(rotZ)) * distance;
            pos.y = (float)(Math.Sin(rotZ)) * distance;
            pos.z = 0;
            target.itemObject.gameObject.transform.localPosition = pos;

            target.gameObject.SetActive(true);
            targetList.Add(target);
        }
        targetBase.gameObject.SetActive(false);
        // Icons and amount labels drop one after another in slice order, while the board and the
        // finger drop at once. fallCount ends at 2 × slices + 2.
        for (int i = 0, imax = targetList.Count; i < imax; i++)
        {
            if (targetList[i] == null)
            {
                continue;
            }
            FallTween(targetList[i].itemSprite.gameObject, (i + 1) * FallDelay, iTween.EaseType.easeOutBounce);
            FallTween(targetList[i].itemNum.gameObject, (i + 1) * FallDelay, iTween.EaseType.easeOutBounce);
        }
        // The board and finger use a bounce-back ease with no delay.
        FallTween(board.gameObject, 0f, iTween.EaseType.easeOutBack);
        FallTween(finger.gameObject, 0f, iTween.EaseType.easeOutBack);

        // Resets every icon to the unhighlighted scale, in case one was left enlarged from the
        // last spin.
        for (int i = 0, imax = targetList.Count; i < imax; i++)
        {
            if (targetList[i] == null)
            {
                continue;
            }
            targetList[i].itemObject.transform.localScale = targetBase.itemObject.transform.localScale;
        }

    }

    /// <summary>
    /// Moves the object up to FallTop right away, then tweens it back to its original local y.
    /// FallTweenEnd is called on completion.
    /// </summary>
    private void FallTween(GameObject target, float delay, iTween.EaseType easeType)
    {
        fallCount++;
        // The original y must be read before pos is overwritten, because it is the landing height
        // of the tween.
        float localY = target.transform.localPosition.y;
        pos = target.transform.localPosition;
        pos.y = FallTop;
        target.transform.localPosition = pos;

        iTween.MoveTo(target, iTween.Hash("y", localY, "islocal", true,
            "time", FallTime, "delay", delay, "easetype", easeType,
            "oncompletetarget", this.gameObject,
            "oncomplete", "FallTweenEnd"));
    }

    /// <summary>
    /// rouletteOkFlag turns on when the last running fall tween finishes.
    /// </summary>
    private void FallTweenEnd()
    {
        fallCount--;
        if (fallCount <= 0)
        {
            rouletteOkFlag = true;
        }
    }

    /// <summary>
    /// Starts a spin at 20 degrees per frame and picks the prize by weight: a random number from 0
    /// to 100 is compared against running weight totals, and the first total above it wins.
    /// </summary>
    public void CatStart()
    {
        rotSpeed = 20;
        rouletteFlag = true;

        randomPercentage = UnityEngine.Random.value * 100;
        float total = 0f;
        // In equal mode this is the slice width in percent, for example 100 / 8 = 12.5.
        float value = GetEqualPercentage(100f);
        for (int i = 0, imax = categoryList.Count; i < imax; i++)
        {
            if (categoryList[i] == null)
            {
                continue;
            }

            // Running total of weights. The last category's total is forced to 100, so the draw
            // always lands somewhere.
            total += categoryList[i].percentage;
            if (i == imax - 1)
            {
                total = 100;
            }
            if (randomPercentage < total)
            {
                if (DispPercentageEqualFlag)
                {
                    // Random angle inside the chosen equal slice. For i = 2 with width 12.5, the
                    // result lies between 25 × 3.6 = 90 and 37.5 × 3.6 = 135 degrees.
                    rotPrizeZ = (i * value + (UnityEngine.Random.value * value)) * 3.6f;
                }
                else
                {
                    // In weighted mode the drawn number itself, times 3.6, is the angle, so the
                    // landing spot matches the weighted band.
                    rotPrizeZ = randomPercentage * 3.6f;
                }
                prizeNo = i;
                break;
            }
        }
        // Adds a fixed 230 degrees plus the current board angle before slowing begins. Update then
        // resets rotTotal against this target.
        rotPrizeZ = rotPrizeZ + 230 + board.transform.localEulerAngles.z;
        rotTotal = 0f;
        minusStart = false;
    }

    /// <summary>
    /// Switches the board between its tilted and flat views and moves the finger and balloon to
    /// match.
    /// </summary>
    private void Change3D()
    {
        board3DFlag = !board3DFlag;
        if (board3DFlag)
        {
            board.transform.eulerAngles = board3DRot;
            finger.transform.localPosition = finger3DPos;
            baloon.transform.localPosition = baloon3DPos;
        }
        else
        {
            board.transform.eulerAngles = Vector3.zero;
            finger.transform.localPosition = finger2DPos;
            baloon.transform.localPosition = baloon2DPos;
        }
    }

    /// <summary>
    /// Opens a new wheel: it shows the panel, resets the board angle, moves on to the next wheel
    /// number and rebuilds the slices.
    /// </summary>
    public void TouchStart()
    {
        activeFalseObject.SetActive(true);
        activeFalseObject.transform.localScale = Vector3.one;
        fillterPanelObject.SetActive(true);

        board.transform.eulerAngles = Vector3.zero;

        // Wheel numbers go from 1 up to roulette_list.Count / 8 and then back to 1. With 16 rows
        // this gives 1, 2, 1, 2. With fewer than 8 rows the limit is 0, so the number is always 1.
        UserSave.RouletteCount++;
        if (UserSave.RouletteCount < 1)
        {
            UserSave.RouletteCount = 1;
        }

        if (UserSave.RouletteCount > roulette_list.Count / 8)
        {
            UserSave.RouletteCount = 1;
        }
        CreateTarget(UserSave.RouletteCount);
        getItemWindow.SetActive(false);
        backFilter.SetActive(true);
        videoTimeCorrect = 0;
    }

    /// <summary>
    /// One-time replay on wheel 1. The replay field blocks a second call, and createFlag is cleared
    /// first.
    /// </summary>
    public void TwitterSuccsess()
    {
        if (replay) return;
        activeFalseObject.SetActive(true);
        activeFalseObject.transform.localScale = Vector3.one;
        fillterPanelObject.SetActive(true);

        board.transform.eulerAngles = Vector3.zero;

        createFlag = false;
        CreateTarget(1);
        replay = true;
    }

    /// <summary>
    /// Public entry that does not force the window, so it does nothing while replay is set.
    /// </summary>
    public void EnterItem()
    {
        EnterItemOnce(false);
    }

    /// <summary>
    /// Shows the sprite and amount of the slice at targetNo in the result window, then pays it out
    /// through GetItem(bool).
    /// </summary>
    private void EnterItemOnce(bool force)
    {
        if (replay && !force) return;
        getItemSprite.spriteName = SetSpriteName(categoryList[targetNo].presentId);
        getItemNumLabel.text = "x" + categoryList[targetNo].itemNum;
        getItemWindow.SetActive(true);

        GetItem(false);

    }

    /// <summary>
    /// Turns a prize type into a sprite name. Values outside 1 to 10 become 1 (Coin), and since
    /// every value from 1 to 10 has a case, the first assignment is always replaced.
    /// </summary>
    private string SetSpriteName(int type)
    {
        string name = string.Empty;

        if(type == 1) name = "coin_image";
        else name = "item_1";

        ElementType elementType;
        if (type < 1 || type > 10)
        {
            type = 1;
        }
        elementType = (ElementType)type;
        switch (elementType)
        {
            case ElementType.Coin:
                name = "coin_image";
                break;
            case ElementType.ItemHasteGrowth:
                name = "item_1";
                break;
            case ElementType.ItemSuperGrowth:
                name = "item_2";
                break;
            case ElementType.ItemFeverGrowth:
                name = "item_3";
                break;
            case ElementType.ItemDogsBone:
                name = "item_4";
                break;
            case ElementType.ItemRareFeverGrowth:
                name = "item_5";
                break;
            case ElementType.ItemHighQualityGrowth:
                name = "item_6";
                break;
            case ElementType.Asset1:
                name = "assets_1";
                break;
            case ElementType.Asset2:
                name = "assets_2";
                break;
            case ElementType.Diamond:
                name = "diamond_1";
                break;
        }
        return name;
    }

    /// <summary>
    /// Adds num to the saved counter for the prize type and returns the type after clamping.
    /// Out-of-range types are paid as coins.
    /// </summary>
    private int GetItem(int type, int num)
    {
        ElementType elementType;
        if (type < 1 || type > 10)
        {
            type = 1;
        }
        elementType = (ElementType)type;
        switch (elementType)
        {
            case ElementType.Coin:
                UserSave.StatusCoin = UserSave.StatusCoin + num;
                break;
            case ElementType.ItemHasteGrowth:
                UserSave.StatusConsumeItemHasteGrowthHave = UserSave.StatusConsumeItemHasteGrowthHave + num;
                break;
            case ElementType.ItemSuperGrowth:
                UserSave.StatusConsumeItemSuperGrowthHave = UserSave.StatusConsumeItemSuperGrowthHave + num;
                break;
            case ElementType.ItemFeverGrowth:
                UserSave.StatusConsumeItemFeverGrowthHave = UserSave.StatusConsumeItemFeverGrowthHave + num;
                break;
            case ElementType.ItemDogsBone:
                UserSave.StatusConsumeItemDogsBoneHave = UserSave.StatusConsumeItemDogsBoneHave + num;
                break;
            case ElementType.ItemRareFeverGrowth:
                // Types 6 to 10 write into the first entry of NewUser2List, so that list must have
                // at least one entry.
                UserSave.NewUser2List[0].rare_fever_growth_have = UserSave.NewUser2List[0].rare_fever_growth_have + num;
                break;
            case ElementType.ItemHighQualityGrowth:
                UserSave.NewUser2List[0].high_quality_growth_have = UserSave.NewUser2List[0].high_quality_growth_have + num;
                break;
            case ElementType.Asset1:
                UserSave.NewUser2List[0].status_asset1 = UserSave.NewUser2List[0].status_asset1 + num;
                break;
            case ElementType.Asset2:
                UserSave.NewUser2List[0].status_asset2 = UserSave.NewUser2List[0].status_asset2 + num;
                break;
            case ElementType.Diamond:
                UserSave.NewUser2List[0].int02 = UserSave.NewUser2List[0].int02 + num;
                break;
        }
        // The value returned is the clamped type, for example 0 becomes 1.
        return type;
    }

    /// <summary>
    /// Requests the wheel table from the server. The callback runs later, so CreateTarget uses the
    /// built-in table until the table is replaced here.
    /// </summary>
    private void ServerRouletteGet()
    {
        Cross.WebService.RouletteService.LoadRoulette(m =>
        {
        	// A null or empty reply, or one whose first entry is null, hides the wheel button and
        	// keeps the current table.
        	if (m == null || m.list.Length == 0 || m.list[0] == null)
        	{
                rouletteButtonParent.gameObject.SetActive(false);
        		return;
        	}
            serverRouletteList = new List<RouletteList>();
            for (int i = 0; i < m.list.Length; i++)
            {
                if (m.list[i] == null)
                {
                    continue;
                }
                if (m.list[i].name == null)
                {
                    continue;
                }

                // Ids come from the position in the reply (i + 1), not from the server. The
                // nullable fields are read with .Value.
                serverRouletteList.Add(new RouletteList(
                    (i + 1),
                    m.list[i].roulette_id.Value,
                    m.list[i].name,
                    m.list[i].weigth.Value,
                    m.list[i].element_category.Value,
                    m.list[i].element_id.Value,
                    m.list[i].element_volume.Value
                    ));
                // The button is shown only once at least one row has been kept.
                rouletteButtonParent.gameObject.SetActive(true);
            }
            // Replaces the table that TouchStart and CreateTarget read from.
            roulette_list = serverRouletteList;
        });
    }

    /// <summary>
    /// Shows either the time left before the next watch or the number of watches left, and toggles
    /// the guard object over the video button.
    /// </summary>
    private void RouletVideoTimerCheck()
    {
        //デバッグ用
        if (GoldFishManager.DebugMode)
        {
            UserSave.RouletteTime = DateTime.MinValue.ToString();
            UserSave.RouletteWatchLimit = 3;
        }
        if (GoldFishManager.VideoDebug)
        {
            UserSave.RouletteTime = DateTime.MinValue.ToString();
            UserSave.RouletteWatchLimit = 3;
        }

        // Time left = last watch time + cooldown seconds − videoTimeCorrect − now.
        TimeSpan time = DateTime.Parse(UserSave.RouletteTime) + new TimeSpan(0, 0, 0, ServerKeyGet.ServerVideoCoolTimeLife - videoTimeCorrect) - DateTime.Now;
        // TimeSpan parts carry the sign of the whole span. Any remaining time keeps minutes and
        // seconds at zero or above, while a span of -30 s has Seconds = -30, so it goes to the
        // ready branch.
        if (time.Minutes >= 0 && time.Seconds >= 0)
        {
            //まだタイムが経過していない
            string hourString = string.Empty;

            // Hours are shown only when above zero, and days are not shown. For example, 1 h 5 m 3
            // s shows "01:05:03", and 4 m 9 s shows "04:09".
            if (time.Hours > 0)
            {
                int hour = time.Hours;
                hourString = hour.ToString();
                if (hourString.Length < 2) hourString = "0" + hourString;
            }
            int min = time.Minutes;
            string minString = min.ToString();
            if (minString.Length < 2) minString = "0" + minString;

            string sec = time.Seconds.ToString();
            if (sec.Length < 2) sec = "0" + sec;

            string timerString = string.Empty;
            if (hourString.Length > 0)
            {
                timerString = hourString + ":" + minString + ":" + sec;
            }
            else
            {
                timerString = minString + ":" + sec;
            }
            // During the cooldown, the guard object is shown over the video button.
            videoButtonGuarud.gameObject.SetActive(true);
            if (LocalizeData.LanguageType == 1)
            {
                videoRestNumUILabel.text = "[ff0000]" + timerString + "[-]";
                videoShowMessageUILabel.text = "[603718FF]次に回せるまであと[-]\n[ff0000]" + timerString + "[-]";
            }
            else
            {
                videoRestNumUILabel.text = "[ff0000]" + timerString + "[-]";
                videoShowMessageUILabel.text = "[603718FF]Wait a minute.[-]\n[ff0000]" + timerString + "[-]";
            }
        }
        else
        {
            videoButtonGuarud.gameObject.SetActive(false);
            if (LocalizeData.LanguageType == 1)
            {
                videoRestNumUILabel.text = "[000000]本日あと" +
                                UserSave.RouletteWatchLimit.ToString() +
                               "回！[-]";
                videoShowMessageUILabel.text = "[603718FF]動画を見てルーレットに\n挑戦しよう！[-]";
            }
            else
            {
                videoRestNumUILabel.text = "[000000]Today " +
                                UserSave.RouletteWatchLimit.ToString() +
                               " more times.[-]";
                videoShowMessageUILabel.text = "[603718FF]Watch videos to roulette![-]";
            }
        }
    }

    /// <summary>
    /// Video試聴画面表示
    /// </summary>
    public void VideoShow()
    {
        // Closes the offer dialog and raises the guard wall. It then registers the parameterless
        // GetItem as the reward action and tries to play a video.
        videoDialog.gameObject.SetActive(false);
        guardWall.gameObject.SetActive(true);
        VideoInitialize();
        SetVideoRiwardEndAction(GetItem);
        ShowVideoRiward();
    }

    /// <summary>
    /// Rebinds the AdColony and Chartboost callbacks to this instance. Setting the Chartboost
    /// actions to null first removes any earlier handler before the new one is assigned.
    /// </summary>
    private void VideoInitialize()
    {
        AdColony.OnVideoFinished = OnVideoFinished;
        ChartboostCustom.RewardAction = null;
        ChartboostCustom.RewardAction = ChartboostReward;
        ChartboostCustom.CloseAction = null;
        ChartboostCustom.CloseAction = ChartboostClose;
    }

    /// <summary>
    /// Stores the same reward action for the AdMob manager and for the Adfurikun path.
    /// </summary>
    public void SetVideoRiwardEndAction(System.Action action)
    {
        admobVideoManager.SetAction(action);
        adfurikunAction = action;
    }

    /// <summary>
    /// Adfurikun is tried with a server-set chance. Range(0, 100) gives 0 to 99, so a percent value
    /// of 30 passes for 30 of 100 values. If it is not chosen or not ready, AdMob is tried.
    /// </summary>
    public void ShowVideoRiward()
    {
        if (ServerKeyGet.ServerAdfurikunPercent > UnityEngine.Random.Range(0, 100) && AdfurikunMovieRewardUtility.instance.isPreparedMovieReward())
        {
            AdfurikunMovieRewardUtility.instance.setMovieRewardSrcObject(gameObject);
            Debug.Log("adfuri");
            videoDialog.gameObject.SetActive(false);
            GoldFishManager.VideoFlg = true;
            AdfurikunMovieRewardUtility.instance.playMovieReward();
        }
        else if ((admobVideoManager.rewardBasedVideo.IsLoaded()))
        {
            videoDialog.gameObject.SetActive(false);
            GoldFishManager.VideoFlg = true;
            admobVideoManager.Show();
        }
        else
        {
            // If no video can be shown, the guard wall is removed so the player can try again.
            guardWall.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adfurikun status callback. vars holds the status code, a message and the network key, in
    /// that order.
    /// </summary>
    private void MovieRewardCallback(System.Collections.ArrayList vars)
    {
        int status = (int)vars[0];
        string message = (string)vars[1];
        string adnetworkKey = (string)vars[2];

        switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)status)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
                // 動画リワード広告の準備成功時に呼ばれる。
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_FAILURE:
                // 動画リワード広告の準備失敗時に呼ばれる。
                break;
            // A fully watched video puts the screen back to portrait and grants a new wheel
            // through the parameterless GetItem.
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
                // 動画広告を最後まで見たら呼ばれる。
                Screen.orientation = ScreenOrientation.Portrait;
                GetItem();
                GoldFishManager.VideoFlg = false;
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
                // 動画広告の再生が始まった時に呼ばれる

                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR_PLAY:
                // 動画の再生失敗時に呼ばれる。

                Screen.orientation = ScreenOrientation.Portrait;

                break;
            default:
                break;
        }
    }

    private void UnityAdsShow()
    {
        // UnityAds
        Cross.UnityAdsManager.Show(this.UnityAdsEnd);
    }

    /// <summary>
    /// Fallback order that starts with AppLovin, then AdColony and Chartboost (each gated by a
    /// server flag), and ends with Unity Ads.
    /// </summary>
    private void AppLovinShow()
    {
        // アプリロビン
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();

            //動画再生中にゲーム終了でエラーになる問題の対策。AppLovinからイベント取得する。
            AppLovin.SetUnityAdListener("Roulette Manager");
        }
        else if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active") // アドカロニー
        {
            AdColonyButton.PlayAVideo();

        }
        else if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)//ChartBoost
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else // UNITY ADS
        {
            UnityAdsShow();
        }
    }

    /// <summary>
    /// The same fallback idea as AppLovinShow, but it starts with AdColony and then gates AppLovin
    /// and Chartboost on server flags.
    /// </summary>
    public void AdColonyShow()
    {
        // アドカロニー
        if (AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        // アプリロビン
        else if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();

            //動画再生中にゲーム終了でエラーになる問題の対策。AppLovinからイベント取得する。
            AppLovin.SetUnityAdListener("Roulette Manager");
        }
        else if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)//ChartBoost
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        // UNITY ADS
        else
        {
            UnityAdsShow();
        }
    }

    /// <summary>
    /// Tries Chartboost first, then AppLovin and AdColony if their server flags allow, then Unity
    /// Ads.
    /// </summary>
    public void ChartBoostShow()
    {
        //ChartBoost
        if (ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        //アプリロビン
        else if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();

            //動画再生中にゲーム終了でエラーになる問題の対策。AppLovinからイベント取得する。
            AppLovin.SetUnityAdListener("Roulette Manager");
        }
        // アドカロニー
        else if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();

        }
        // UNITY ADS
        else
        {
            UnityAdsShow();
        }
    }

    /// <summary>
    /// Every Unity Ads result, whatever its value, goes on to grant a new wheel.
    /// </summary>
    private void UnityAdsEnd(UnityEngine.Advertisements.ShowResult s)
    {
        //試聴結果
        GetItem();
    }
    
    /// <summary>
    /// Handles AppLovin events: a reward approval grants the wheel, and a hidden-rewarded event
    /// loads the next video.
    /// </summary>
    public void onAppLovinEventReceived(string ev)             //AppLovinからの動画再生イベント
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))              //試聴完了
        {
            GetItem();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();            // AppLovinの広告の取得。
        }
    }

    /// <summary>
    /// An AdColony finish grants the wheel whether or not ad_was_shown is set.
    /// </summary>
    private void OnVideoFinished(bool ad_was_shown)
    {
        // AdColony Ended
        GetItem();
    }

    /// <summary>
    /// The Chartboost reward can arrive before or after the close event. While VideoPlaying is
    /// true, the grant waits for ChartboostClose.
    /// </summary>
    private void ChartboostReward()
    {
        chartReward = true;
        if (!VideoPlaying)
        {
            GetChartboostReward();
        }
    }

    /// <summary>
    /// Clears VideoPlaying first, then pays out a reward that arrived while the video was open.
    /// </summary>
    private void ChartboostClose()
    {
        VideoPlay(false);
        if (chartReward)
        {
            GetChartboostReward();
        }
    }

    /// <summary>
    /// Clears chartReward before granting, so one reward and close pair grants only once.
    /// </summary>
    private void GetChartboostReward()
    {
        chartReward = false;
        GetItem();
    }

    /// <summary>
    /// Set when Chartboost reports a reward that has not been paid out yet.
    /// </summary>
    bool chartReward = false;

    /// <summary>
    /// Static, and set to true just before a Chartboost video is shown.
    /// </summary>
    public static bool VideoPlaying = false;

    private System.Action adfurikunAction;
    private bool adfurikunFlag = false;

    private void VideoPlay(bool play)
    {
        VideoPlaying = play;
    }

    /// <summary>
    /// Shows the video offer dialog with a chance of ServerVideoCoolTimeBoost in 100. It does
    /// nothing when NGUILifeRepairManager.LifeWatchLimit is zero or below.
    /// </summary>
    private void VideoJudge()
    {
        if (NGUILifeRepairManager.LifeWatchLimit <= 0)
        {
            return;
        }
        int allCount = 0;
        //広告カウント
        allCount = allCount + ServerKeyGet.ServerVideoCoolTimeBoost;

        // Fills the rest of 100 slots with non-matching entries. For example, a boost of 25 gives
        // 25 ones and 75 fives, which is a 25% chance. At 100 or more, every slot is a one.
        int okNum2 = 0;
        if (allCount < 100)
        {
            okNum2 = 100 - allCount;
        }

        List<int> num = new List<int>();
        for (int i = 0; i < allCount; i++)
        {
            num.Add(1);
        }

        for (int i = 0; i < okNum2; i++)
        {
            num.Add(5);
        }

        // Picks one slot uniformly, and only a value of 1 opens the dialog.
        int ran = UnityEngine.Random.Range(0, num.Count);

        int r = num[ran];
        switch (r)
        {
            case 1:
                videoDialog.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Common reward handler. It removes the guard wall, spends one watch without going below 0,
    /// stamps the cooldown start, saves, and opens a new wheel through TouchStart.
    /// </summary>
    public void GetItem()
    {
        guardWall.gameObject.SetActive(false);
        if (UserSave.RouletteWatchLimit > 0)
        {
            UserSave.RouletteWatchLimit--;
        }
        // Stored as text, and RouletVideoTimerCheck parses it back with DateTime.Parse.
        UserSave.RouletteTime = System.DateTime.Now.ToString();
        PlayerPrefs.Save();
        TouchStart();
    }

    /// <summary>
    /// Recalculates RouletteBonusFlag every frame, so the button reacts when the watch limit
    /// changes, including the debug resets.
    /// </summary>
    private void VideoResultCheck()
    {
        if (UserSave.RouletteWatchLimit <= 0)
        {
            RouletteBonusFlag = false;
        }
        else
        {
            RouletteBonusFlag = true;
        }
    }

    /// <summary>
    /// Wheel button that Update shows or hides from RouletteBonusFlag on every frame.
    /// </summary>
    public GameObject rouletteButtonObject;

    public UILabel rouletteButtonLabel;

    [SerializeField]
    private GameObject rouletteButtonParent;

}
