/*
 * Moves a dummy fish in a straight line from where it started to targetObject, then destroys it.
 */
using UnityEngine;

public class CatchDummyFish : MonoBehaviour {
    [SerializeField]
    private GameObject targetObject;

    //ぽいんとー
    private Vector3 firstPosition = new Vector3();
    //めのしん
    private float moStartTime = 0;
    //ポイントへの移動タイミング
    private float moMoveTime = 0;
    //ドットをぼやかしていく
    [SerializeField]
    private BubbleManager bubbleManager;
    private float moMoveSpeed = 2f;
    private float scaleCorrect = 0.99f;
    [SerializeField]
    private float scaleSpeed = 0.99f;

    [SerializeField]
    private bool scaleFlg;

    void Start(){
        if(scaleFlg){
            scaleCorrect = scaleSpeed;
        }
        firstPosition = transform.position;
    }

    void Update(){
        moStartTime -= Time.deltaTime;
        if(moStartTime > 0){
        } else {//ターゲットに近づけていく
            // With moMoveSpeed 2 the interpolation factor reaches 1 after half a second; it is
            // clamped so the last Lerp lands exactly on the target, since Destroy only takes
            // effect after this frame.
            moMoveTime += Time.deltaTime * moMoveSpeed;

            if(moMoveTime > 1){
                moMoveTime = 1;
                Destroy(gameObject);
            }

            transform.position = Vector3.Lerp(firstPosition,targetObject.transform.position,moMoveTime);
        }
    }
 }
