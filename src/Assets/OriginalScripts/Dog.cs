/*
 * Animates a wandering dog each frame. A random timer picks stopping, diagonal walking, turning in
 * place or a special EX pose, and walking is clamped to a rectangle of local coordinates. A double
 * tap dashes the dog to a point, a press strokes it, and standing near the food object makes it
 * eat. While the cat attacks and DogLove is above 14400, it barks and follows the cat. Every pose
 * goes through dogMotionType, and MotionChange shows the matching child object of motionList; the
 * dash and bark flags decide which of these paths Update runs on a given frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dog : MonoBehaviour {
    [SerializeField]
    private GoldFishManager goldFishManager;
    [SerializeField]
    private Cat cat;
    [SerializeField]
    private FishAchieveManager fishAchieveManager;
    [SerializeField]
    private PictureBookManager pictureBookManager;

    /// <summary>
    /// Each member's numeric value indexes motionList, so the list's child objects must follow this
    /// order, from Stop at 0 to EX at 10.
    /// </summary>
    public enum DogMotionType {
        Stop, Walk, Turn, Dash, Stroke, Food, BarkStepUp, BarkStepDown, BarkUp, BarkDown, EX,
    }
    private DogMotionType dogMotionType;
    private int turnType;
    /// <summary>
    /// Seconds until the next facing flip while turning; the first flip comes after 0.5 s, later
    /// ones every 0.4 s.
    /// </summary>
    private float turnTimer = 0.5f;
    private float moveTimer;
    private int moveVec;
    private float moveX;
    private float moveY;

    /// <summary>
    /// Per-direction timers that gate the diagonal choices in MoveChange; in this class they are
    /// only ever decremented, so once MoveCheck has run they are negative and every diagonal is
    /// allowed.
    /// </summary>
    private float moveNextTimerU;
    private float moveNextTimerR;
    private float moveNextTimerD;
    private float moveNextTimerL;

    /// <summary>
    /// Walking speed in world units per second before the random 1–2 per-axis multipliers; e.g. 0.1
    /// × 1.5 moves 0.15 units per second.
    /// </summary>
    public float moveSpeed = 0.1f;
    private float moveSpeedX = 1;
    private float moveSpeedY = 1;

    /// <summary>
    /// Walk and dash bounds in local coordinates; crossing one clamps the dog back onto it.
    /// </summary>
    private float limitRightX = 185;
    private float limitLeftX = -103;
    private float limitTopY = 60;
    private float limitBottomY = -40;

    /// <summary>
    /// Pose objects indexed by DogMotionType; the last entry is replaced by one of motionExList
    /// whenever the EX pose is rolled.
    /// </summary>
    public List<GameObject> motionList = new List<GameObject>();
    public List<GameObject> motionExList = new List<GameObject>();
    private Vector3 dashTargetPosition = new Vector3();
    private Vector3 dashFirstPosition = new Vector3();
    private float dashMoveTime;
    /// <summary>
    /// Dash progress added per second, so at 1.5 a full dash lasts about 0.67 s.
    /// </summary>
    private float dashMoveSpeed = 1.5f;
    private bool dashFlg;
    /// <summary>
    /// While this is positive, a second tap counts as a double tap and starts a dash.
    /// </summary>
    private float doubleTapTimer;

    [SerializeField]
    private GameObject foodGameObject;
    /// <summary>
    /// Seconds until eating may start again: 3 at start, 30 after each meal.
    /// </summary>
    private float foodNextTimer = 3;
    public List<UISprite> motionSpriteList = new List<UISprite>();

    private bool barkFlg;
    private float soundTimer;
    private float strokeTimer;

    /// <summary>
    /// BarkCheck runs first so barking can take over the frame. Wandering, limits, turning and food
    /// run only when neither dashing nor barking, and dash progress is skipped while barking.
    /// </summary>
    void Update () {
        BarkCheck();
        if (!PriorityMotionJudge() && !barkFlg) {
            MoveCheck();
            Limit ();
            MotionChangeCheck ();
            FoodCheck();
        }
        if (!barkFlg)
        {
            DogDashCheck();
        }
        // Every 0.5 s the eating or barking sound repeats while that pose is shown, giving a
        // steady loop rather than one sound per frame.
        soundTimer -= Time.deltaTime;
        if (soundTimer < 0) {
            if (dogMotionType==DogMotionType.Food) {
                AudioManager.Play (Audio.se_taberu);
            }
            if (dogMotionType == DogMotionType.BarkDown || dogMotionType == DogMotionType.BarkUp || dogMotionType == DogMotionType.BarkStepDown
                 || dogMotionType == DogMotionType.BarkStepUp) {
                AudioManager.Play (Audio.se_hoeru);
            }
            soundTimer = 0.5f;
        }
        // Counted down here so StrokeButton can refuse presses within 0.6 s of the last one.
        strokeTimer -= Time.deltaTime;
	}

	/// <summary>
	/// All timers tick together; when moveTimer runs out a new motion is rolled, otherwise the
	/// current walk continues.
	/// </summary>
	void MoveCheck(){
        moveNextTimerU -= Time.deltaTime;
        moveNextTimerR -= Time.deltaTime;
        moveNextTimerD -= Time.deltaTime;
        moveNextTimerL -= Time.deltaTime;
        moveTimer -= Time.deltaTime;
		if (moveTimer < 0) {
			MoveChange ();
		} else {
			Move ();
		}
	}

    /// <summary>
    /// Rolls the next motion. It builds a weighted list of choices and picks one uniformly, forcing
    /// Stop after a turn, dash or meal. It then sets direction, pose and duration and shows the
    /// pose through MotionChange.
    /// </summary>
    private void MoveChange(){
        // Hides every EX object first, since an earlier EX roll may have swapped one of them into
        // motionList.
        for (int i = 0, max = motionExList.Count; i < max; i++) {
            if (motionExList [i] == null) {
                continue;
            }
            motionExList[i].gameObject.SetActive(false);
        }
		moveTimer = Random.Range (0.5f, 2f);
        moveSpeedX = Random.Range(1f, 2f);
        moveSpeedY = Random.Range(1f, 2f);
		int ran2;
        // The three zeros weight Stop. With all four diagonals and no EX the list is
        // {0,0,0,5,6,7,8,9}, so Stop has a 3 in 8 chance and each diagonal and the turn 1 in 8.
        List<int> hen = new List<int>();
        hen.Add(0);
        hen.Add(0);
        hen.Add(0);
        if (moveNextTimerU < 0 && moveNextTimerR < 0)
        {
            hen.Add(5);
        }
        if (moveNextTimerD < 0 && moveNextTimerR < 0)
        {
            hen.Add(6);
        }
        if (moveNextTimerD < 0 && moveNextTimerL < 0)
        {
            hen.Add(7);
        }
        if (moveNextTimerL < 0 && moveNextTimerU < 0)
        {
            hen.Add(8);
        }
        hen.Add (9);
        //picturebookが開いてる時はEX犬出さない
        if (MasterSave.MstDogHouseList.Count > 1 && !pictureBookManager.gameObject.activeSelf) {
            hen.Add (10);
        }
        if (hen.Count == 1) {
            moveTimer = Random.Range (0, 0.1f);
        }
        ran2 = Random.Range (0, hen.Count);
        moveVec = hen [ran2];
        // A finished turn, dash or meal always falls back to Stop for the next interval.
        if (dogMotionType == DogMotionType.Turn)
        {
            moveVec = 0;
        }
        //Dashが入ってたら強制終了
        if (dogMotionType == DogMotionType.Dash) {
			moveVec = 0;
            // Keeps the dog facing the way it dashed, with scale x of -1 when the dash went
            // rightward.
            if (dashFirstPosition.x < dashTargetPosition.x)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
        //Foodが入ってたら強制終了
        if (dogMotionType == DogMotionType.Food) {
			moveVec = 0;
            // The meal is paid for here, when the eating interval ends, one unit at a time and
            // never below zero.
            if (UserSave.NewUser2List[0].dog_food > 0)
            {
                UserSave.NewUser2List[0].dog_food -= 1;
            }
        }

        // Each code maps to a direction: 5 up-right, 6 down-right, 7 down-left and 8 up-left.
        // Codes 0, 9 and 10 stop, turn and show an EX pose, none of them moving.
        switch (moveVec) {
		case 0:
			moveX = 0;
			moveY = 0;
			dogMotionType = DogMotionType.Stop;
			break;
		case 1:
			moveX = 0;
			moveY = 1;
			dogMotionType = DogMotionType.Walk;
			break;
		case 2:
			moveX = 1;
			moveY = 0;
			dogMotionType = DogMotionType.Walk;
			break;
		case 3:
			moveX = 0;
			moveY = -1;
			dogMotionType = DogMotionType.Walk;
			break;
		case 4:
			moveX = -1;
			moveY = 0;
			dogMotionType = DogMotionType.Walk;
			break;
		case 5:
			moveX = 1;
			moveY = 1;
			dogMotionType = DogMotionType.Walk;
			break;
		case 6:
			moveX = 1;
			moveY = -1;
			dogMotionType = DogMotionType.Walk;
			break;
		case 7:
			moveX = -1;
			moveY = -1;
			dogMotionType = DogMotionType.Walk;
			break;
		case 8:
			moveX = -1;
			moveY = 1;
			dogMotionType = DogMotionType.Walk;
			break;
		case 9:
			moveX = 0;
			moveY = 0;
			dogMotionType = DogMotionType.Turn;
			break;
        case 10:
                moveX = 0;
                moveY = 0;
                dogMotionType = DogMotionType.EX;
                //犬EX数取得、タップ時犬ランダムタイム長くする
                int valueNum = 0;
                for (int i = 0,max = UserSave.UserItemsList.Count;i<max;i++) {
                    if (UserSave.UserItemsList[i] == null) {
                        continue;
                    }
                    if (UserSave.UserItemsList[i].category_id==6 && UserSave.UserItemsList[i].item_id!=600) {
                        valueNum++;
                    }
                }
                if (valueNum > motionExList.Count - 1) {
                    valueNum = motionExList.Count - 1;
                }
                // With 3 such items and 5 EX objects, valueNum is 3 and ran is 0, 1 or 2. With no
                // such items the last motionList slot keeps whatever it held.
                if (valueNum > 0) {
                    int ran = Random.Range(0, valueNum);
                    motionList [motionList.Count-1] = motionExList [ran];
                    goldFishManager.DogMotion (ran);
                }
                // EX poses last 2–4 s, longer than ordinary moves.
                moveTimer = Random.Range (2f, 4f);
                break;
    }
        MotionChange(dogMotionType);
    }

    /// <summary>
    /// Moves in world space by direction × speed × frame time, each axis with its own multiplier.
    /// Only diagonal walks flip the sprite, facing right (scale -1) when moving rightward.
    /// </summary>
    void Move(){
		if (dogMotionType == DogMotionType.Walk) {
			float moveValueX = moveSpeed * moveSpeedX * Time.deltaTime;
            float moveValueY = moveSpeed * moveSpeedY * Time.deltaTime;
            transform.position = new Vector3 (transform.position.x + moveX * moveValueX,transform.position.y + moveY * moveValueY,transform.position.z);
			if (moveX != 0 && moveY != 0) {
				if (moveX >= 0) {
					transform.localScale = new Vector3 (-1, 1, 1);
				} else {
					transform.localScale = new Vector3 (1, 1, 1);
				}
			}
		}
	}

	/// <summary>
	/// Clamps each axis in local space, and a walk that hit an edge rolls a new motion at once; at
	/// a corner MoveChange may therefore run twice in one frame.
	/// </summary>
	void Limit(){
		if (transform.localPosition.x > limitRightX) {
			transform.localPosition = new Vector3 (limitRightX,transform.localPosition.y, transform.localPosition.z);
			if (dogMotionType == DogMotionType.Walk) {
				MoveChange ();
			}
		}
		if (transform.localPosition.x < limitLeftX) {
			transform.localPosition = new Vector3 (limitLeftX,transform.localPosition.y, transform.localPosition.z);
			if (dogMotionType == DogMotionType.Walk) {
				MoveChange ();
			}
		}
		if (transform.localPosition.y > limitTopY) {
			transform.localPosition = new Vector3 (transform.localPosition.x, limitTopY, transform.localPosition.z);
			if (dogMotionType == DogMotionType.Walk) {
				MoveChange ();
			}
		}
		if (transform.localPosition.y < limitBottomY) {
			transform.localPosition = new Vector3 (transform.localPosition.x, limitBottomY, transform.localPosition.z);
			if (dogMotionType == DogMotionType.Walk) {
				MoveChange ();
			}
		}
	}

    /// <summary>
    /// While turning, alternates the facing every 0.4 s, with turnType remembering which side is
    /// next.
    /// </summary>
    void MotionChangeCheck(){
        if (dogMotionType == DogMotionType.Turn) {
            turnTimer -= Time.deltaTime;
            if (turnTimer < 0) {
				if (turnType == 0) {
					transform.localScale = new Vector3 (-1, 1, 1);
					turnType = 1;
				} else {
					transform.localScale = new Vector3 (1, 1, 1);
					turnType = 0;
				}
                turnTimer = 0.4f;
            }
        }
    }

    //モーションを設定する関数
    void MotionChange(DogMotionType mt) {
        dogMotionType = mt;
        // Shows only the object at the enum's index and hides the rest, touching activation only
        // when it differs so objects aren't re-enabled every call.
        int mainType = (int)mt;
        for (int i = 0, max = motionList.Count; i < max; i++) {
            if (i == mainType) {
                if (!motionList[i].activeSelf) {
                    motionList[i].SetActive(true);
                }
            }
            else {
                if (motionList[i].activeSelf) {
                    motionList[i].SetActive(false);
                }
            }
        }
    }

    //優先度の高いモードのときはTrueを返す
    private bool PriorityMotionJudge() {
        if (dashFlg) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes a target world position. The first tap opens a 0.3 s window, and a second tap within
    /// it dashes from the current position to the target at the dog's own z. Taps are ignored while
    /// barking or already dashing.
    /// </summary>
    public void DogDashButton(Vector3 vec) {
        if (barkFlg)
        {
            return;
        }
        if (dashFlg) {
            return;
        }
        //ダブルタップ判定時間内なら
        if (doubleTapTimer > 0) {
            dashMoveTime = 0;
            dashFlg = true;
            //原点
            dashFirstPosition = transform.position;
            //ダッシュ終点
            dashTargetPosition = new Vector3(vec.x,vec.y,transform.position.z);
            MotionChange(DogMotionType.Dash);
        }else{
            //ダブルタップ判定時間
            doubleTapTimer = 0.3f;
        }
    }

    /// <summary>
    /// The window count-down runs only here, so it pauses while barking.
    /// </summary>
    void DogDashCheck() {
        //ダブルタップ判定時間減らす
        doubleTapTimer -= Time.deltaTime;

        if (dashFlg) {
            dashMoveTime += Time.deltaTime * dashMoveSpeed;
            //壁に当たったらダッシュ終了
            if (dashMoveTime >= 1 || DushLimit()) {
                if (dashMoveTime >= 1) {
                    dashMoveTime = 1;
                }
                dashFlg = false;
                MoveChange ();
            }
            // Position is the straight-line interpolation at the current progress; e.g. 0.5 puts
            // the dog halfway.
            transform.position = Vector3.Lerp(dashFirstPosition, dashTargetPosition, dashMoveTime);
            if (dashFirstPosition.x < dashTargetPosition.x)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Like Limit, but stops at the first crossed bound, clamps only that axis and returns true so
    /// the dash ends.
    /// </summary>
    bool DushLimit() {
        if (transform.localPosition.x > limitRightX) {
            transform.localPosition = new Vector3(limitRightX, transform.localPosition.y, transform.localPosition.z);
            return true;
        }
        if (transform.localPosition.x < limitLeftX) {
            transform.localPosition = new Vector3(limitLeftX, transform.localPosition.y, transform.localPosition.z);
            return true;
        }
        if (transform.localPosition.y > limitTopY) {
            transform.localPosition = new Vector3(transform.localPosition.x, limitTopY, transform.localPosition.z);
            return true;
        }
        if (transform.localPosition.y < limitBottomY) {
            transform.localPosition = new Vector3(transform.localPosition.x, limitBottomY, transform.localPosition.z);
            return true;
        }
        return false;
    }



    /// <summary>
    /// Ignored while barking or within 0.6 s of the last stroke. Otherwise it cancels a dash and
    /// holds the stroke pose for 1–1.5 s until MoveChange. It also calls DogStroke on
    /// goldFishManager and checks achievement 0, 0.
    /// </summary>
    public void StrokeButton() {
        if (barkFlg) {
            return;
        }
        if (strokeTimer > 0) {
            return;
        }
        dashFlg = false;
        moveTimer = Random.Range(1f, 1.5f);
        MotionChange(DogMotionType.Stroke);
        goldFishManager.DogStroke();
        fishAchieveManager.GetAchieveJudge(0, 0);
        strokeTimer = 0.6f;
        //撫で音再生
        AudioManager.Play(Audio.se_naderu);
    }

    /// <summary>
    /// NGUI press callback; only the press-down edge strokes.
    /// </summary>
    void OnPress(bool isDown) {
        if (isDown) {
            StrokeButton();
        }
    }

    /// <summary>
    /// Takes over while the cat attacks, once DogLove exceeds 14400. Starting a bark holds
    /// moveTimer at 10 and picks the step pose by cat.catUp; ending it sets moveTimer to 0 so the
    /// next frame rolls a fresh motion.
    /// </summary>
    private void BarkCheck() {
        if (UserSave.DogLove <= 14400) {
            return;
        }
        if (!cat.attackFlg) {
            if (barkFlg) {
                moveTimer = 0;
                barkFlg = false;
            }
            return;
        }
        if (!barkFlg) {
            moveTimer = 10;
            if (cat.catUp) {
                MotionChange(DogMotionType.BarkStepUp);
            }
            else {
                MotionChange(DogMotionType.BarkStepDown);
            }
            barkFlg = true;
        }
        if (barkFlg) {
            dashFlg = false;
            if (cat.catUp) {
                if (transform.localPosition.y > 45) {
                }
                else {
                    // Eases toward the cat by deltaTime/2 of the remaining distance per frame,
                    // about 0.8 % at 60 fps.
                    transform.position = Vector3.Lerp(transform.position, cat.transform.position, Time.deltaTime/2);
                }
                transform.position = Vector3.Lerp(transform.position, cat.transform.position, Time.deltaTime/2);
            }
            else {
                // With the cat down, once the dog is below local y -20 the pose switches to
                // BarkDown.
                if (transform.localPosition.y < -20) {
                    MotionChange(DogMotionType.BarkDown);
                }
                else {
                    transform.position = Vector3.Lerp(transform.position, cat.transform.position, Time.deltaTime/2);
                }
            }
            // Keeps the chase inside the walk bounds.
            Limit();
        }
        // Faces the cat with mirrored scale choices for the up and down cases.
        if (cat.catUp) {
            if (transform.position.x >= cat.transform.position.x) {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else {
            if (transform.position.x >= cat.transform.position.x) {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else {
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Starts eating when the cool-down has passed, food is in stock, no dash is running and the
    /// dog is within 0.7 world units of the food object.
    /// </summary>
    private void FoodCheck(){
        foodNextTimer -= Time.deltaTime;
        if (foodNextTimer < 0 &&
            UserSave.NewUser2List[0].dog_food > 0 &&
            !PriorityMotionJudge() &&
            Vector3.Distance(transform.position, foodGameObject.transform.position) < 0.7f){
            MotionChange(DogMotionType.Food);
            // The meal lasts 1.5 s, after which MoveChange takes one food.
            moveTimer = 1.5f;
            foodNextTimer = 30;

            // Bumps a static counter kept on FishAchieveManager, then checks achievement 5, 0.
            FishAchieveManager.AchieveDogFood++;
            fishAchieveManager.GetAchieveJudge(5, 0);
        }
    }
}
