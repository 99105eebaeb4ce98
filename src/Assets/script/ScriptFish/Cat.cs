/*
 * Drives a cat that appears at one of four tank corners, walks toward the middle, pauses to
 * target, then either runs off or attacks the goldfish through GoldFishManager. FirstSet starts a
 * run and sets job. Update calls every motion step each frame while job is true, and each step
 * acts only when catMotionType matches its own state, so one state change can let the next step
 * run in the same frame. MotionChange keeps the matching child object visible, TurnCheck flips the
 * sprite, and MotionEnd schedules the manager's next cat when a run finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cat : MonoBehaviour {
    [SerializeField]
    private GoldFishManager goldFishManager;

    //水槽のアイテムのスプライトを取得してくる
    public List<UISprite> motionSpriteList = new List<UISprite>();

    //各種動かすモシャのオブジェクト
    public List<GameObject> motionList = new List<GameObject>();

    private CatMotionType catMotionType;

    public bool catUp;
    public bool catRight;
    public bool job;
    private Vector3 firstPositionRightUp = new Vector3(270f,260f,0f);
    private Vector3 firstPositionLeftUp = new Vector3(-270f,260f,0f);
    private Vector3 firstPositionRightDown = new Vector3(270f,-280f,0f);
    private Vector3 firstPositionLeftDown = new Vector3(-270f,-280f,0f);

    //右の場合には110 左の場合は-110
    private float targettingPositionX = 110f;
    //ターゲットティングで止まる時間
    private float targettingTimer = 2f;
    /// <summary>
    /// Set true when the cat reaches its targeting spot and false when the targeting pause ends,
    /// marking the window in which a tap is allowed.
    /// </summary>
    public bool attackFlg; //タップを許す時のフラグ

    private Vector3 attackStartPosition = new Vector3(320f,80f,0f);

    private float escapeEndPositionX = 290f;

    /// <summary>
    /// The integer values double as indices into motionList, so the order of motionList must follow
    /// these values.
    /// </summary>
    public enum CatMotionType{
        WalkUp = 0,
        WalkDown = 1,
        TargettingUp = 2,
        TargettingDown = 3,
        Escape = 4,
        Attack = 5,
        AttackStep = 6,
    }

    void Update(){
        //実行する前に土台を作ってあげる
        if(job){
            // Order matters: Targetting runs right after Walk, so the targeting timer starts
            // counting in the frame the cat arrives, while Attack runs before AttackStep, so the
            // attack movement starts a frame after the jump.
            Walk();
            Targetting();
            Escape();
            Attack();
            AttackStep();
            TurnCheck();
        }
    }

    //ネコがその場所に現れた時に一番最初に実行する
    public void FirstSet(bool up,bool right){
        //更新ならば実行させない
        if(job){
            return;
        }
        // A cat already on a run has returned above, so a second FirstSet can't move it mid-run.
        job = true;

        //最初位置を設定する
        catUp = up;
        catRight = right;
        if(catUp && catRight){
            transform.localPosition = firstPositionRightUp;
            // Random.Range with int bounds excludes 2, so the top corners use y 335 instead of 260
            // half the time.
            if(UnityEngine.Random.Range(0,2) == 0){
                transform.localPosition = new Vector3(270f,335f,0f);
            }
            MotionChange(CatMotionType.WalkUp);
        }
        if(catUp && !catRight){
            transform.localPosition = firstPositionLeftUp;
            if(UnityEngine.Random.Range(0,2) == 0){
                transform.localPosition = new Vector3(-270f,335f,0f);
            }
            MotionChange(CatMotionType.WalkUp);
        }
        if(!catUp && catRight){
            transform.localPosition = firstPositionRightDown;
            MotionChange(CatMotionType.WalkDown);
        }
        if(!catUp && !catRight){
            transform.localPosition = firstPositionLeftDown;
            MotionChange(CatMotionType.WalkDown);
        }
        gameObject.SetActive(true);
    }

    //真ん中に近づくまで歩かす
    void Walk(){
        if(catMotionType != CatMotionType.WalkUp && catMotionType != CatMotionType.WalkDown){
            return;
        }

        Vector3 pos2 = transform.localPosition;

        //50px/sec
        float move = 50f * UnityEngine.Time.deltaTime;

        // At 50 px per second, a cat starting at x 270 reaches the stop at 110 after 3.2 seconds;
        // crossing the stop snaps it back onto it and starts a 2-second targeting pause.
        if(catRight){
            transform.localPosition = new Vector3(pos2.x - move,pos2.y,pos2.z);

            Vector3 pos = transform.localPosition;
            if(pos.x < targettingPositionX){
                transform.localPosition = new Vector3(targettingPositionX,pos2.y,pos2.z);
                
                if(catUp){
                    MotionChange(CatMotionType.TargettingUp);
                } else {
                    MotionChange(CatMotionType.TargettingDown);
                }

                targettingTimer = 2f;
                attackFlg = true;
            }
        } else {
            transform.localPosition = new Vector3(pos2.x + move,pos2.y,pos2.z);

            if(transform.localPosition.x > -targettingPositionX){
                transform.localPosition = new Vector3(-targettingPositionX,pos2.y,pos2.z);
                
                if(catUp){
                    MotionChange(CatMotionType.TargettingUp);
                } else {
                    MotionChange(CatMotionType.TargettingDown);
                }

                targettingTimer = 2f;
                attackFlg = true;
            }
        }
    }

    void Targetting(){
        if(catMotionType != CatMotionType.TargettingUp && catMotionType != CatMotionType.TargettingDown){
            return;
        }

        targettingTimer -= UnityEngine.Time.deltaTime;
        // When the pause runs out, the manager decides whether an attack is possible; attackFlg
        // drops either way, closing the tap window.
        if(targettingTimer > 0f){
            return;
        }

        //攻撃可能かを判断するメソッドを呼ぶだけにする
        if(goldFishManager.CatAttackJudge()){
            MotionChange(CatMotionType.AttackStep);
        } else {
            MotionChange(CatMotionType.Escape);
        }
        attackFlg = false;
    }

    void Escape(){
        if(catMotionType != CatMotionType.Escape){
            return;
        }

        Vector3 pos2 = transform.localPosition;

        //500px/sec
        float escapeStart = 500f;
        float escape = escapeStart * UnityEngine.Time.deltaTime;

        //反対方向に歩かせる
        transform.localPosition = new Vector3(pos2.x + escape,pos2.y,pos2.z);

        // Moves toward positive x at 500 px per second whichever side the cat came from, so a left
        // cat at -110 needs 400 px, 0.8 seconds, to pass 290; then the cat is hidden, job is
        // cleared and the next cat is scheduled.
        if(transform.localPosition.x > escapeEndPositionX){
            transform.localPosition = new Vector3(escapeEndPositionX,pos2.y,pos2.z);
            gameObject.SetActive(false);
            job = false;
            MotionEnd();
        }
    }

    void AttackStep(){//次のモーションの前に
        if(catMotionType != CatMotionType.AttackStep){
            return;
        }

        Vector3 pos2 = transform.localPosition;

        //500px/sec
        float escapeStart = 500f;
        float escape = escapeStart * UnityEngine.Time.deltaTime;

        //反対方向に歩かせる
        transform.localPosition = new Vector3(pos2.x + escape,pos2.y,pos2.z);

        // Same run as Escape, but on passing 290 the cat reappears at the attack start (320, 80)
        // instead of leaving.
        if(transform.localPosition.x > escapeEndPositionX){
            transform.localPosition = attackStartPosition;
            MotionChange(CatMotionType.Attack);
        }
    }

    /// <summary>
    /// Ends a run at once, passing the given value to CatAttack and skipping the attack movement.
    /// </summary>
    public void ForceAttack(int min){
        goldFishManager.CatAttack(min);
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
        job = false;
        MotionEnd();
    }

    void Attack(){
        if(catMotionType != CatMotionType.Attack){
            return;
        }

        Vector3 pos2 = transform.localPosition;

        //500px/sec
        float escapeStart = 500f;
        float escape = escapeStart * UnityEngine.Time.deltaTime;

        //反対方向に歩かせる
        transform.localPosition = new Vector3(pos2.x - escape,pos2.y,pos2.z);

        // From x 320 at 500 px per second the cat passes 0 after 0.64 seconds, then hits with a
        // value of 1 and ends the run.
        if(transform.localPosition.x < 0f){
            goldFishManager.CatAttack(1);
            transform.localPosition = Vector3.zero;
            gameObject.SetActive(false);
            job = false;
            MotionEnd();
            // Only the state field is reset here; the visible motion child stays until FirstSet
            // calls MotionChange on the next run.
            catMotionType = CatMotionType.WalkUp;
        }
    }

    //画像も色々と動いてくれる
    void MotionChange(CatMotionType mt){
        catMotionType = mt;

        int mti = (int)mt;
        // Shows the child at the enum's index and hides all others, calling SetActive only when a
        // child's state has to change.
        for(int i = 0,max = motionList.Count;i < max;i++){
            if(i == mti){
                if(!motionList[i].activeSelf){
                    motionList[i].SetActive(true);
                }
            } else {
                if(motionList[i].activeSelf){
                    motionList[i].SetActive(false);
                }
            }
        }
    }

    //こちら液じょうをむく
    void TurnCheck(){
        //右を向いている場合には
        if(catRight){
            if(catUp){
                transform.localScale = new Vector3(1f,1f,1f);
            } else {
                transform.localScale = new Vector3(-1f,1f,1f);
            }
        } else {//左を向いている場合には
            if(catUp){
                transform.localScale = new Vector3(-1f,1f,1f);
            } else {
                transform.localScale = new Vector3(1f,1f,1f);
            }
        }

        // Escape and AttackStep always use the flipped scale and Attack the normal one, overriding
        // the corner-based facing set above.
        if(catMotionType == CatMotionType.Escape || catMotionType == CatMotionType.AttackStep){
            transform.localScale = new Vector3(-1f,1f,1f);
        }

        if(catMotionType == CatMotionType.Attack){
            transform.localScale = new Vector3(1f,1f,1f);
        }
    }

    void MotionEnd(){
        // Delays the next cat by 10 percent more per unit of MyHouseType(): a value of 2 gives 1.2
        // times FixCatTimeMax.
        goldFishManager.catNextTimer = UserSave.FixCatTimeMax * (1f + (UserSave.MyHouseType() * 0.1f));
    }
}
