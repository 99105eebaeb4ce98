/*
 * Keeps a draggable decoration inside a fixed box in the tank's local space and reports presses
 * and releases to the GoldFishManager. LateUpdate clamps it every frame after other updates have
 * moved it, while LimitJudge lets a caller test the position and correct one axis per call.
 */
using UnityEngine;

public class DecorationItem : MonoBehaviour {
    //リストに移動させる為の参照用
    [SerializeField]
    private GoldFishManager goldFishManager;

    //参照用
    public UISprite uiSprite;

    //タップフラグ
    private bool tapFlg;

    //オブジェクト判別用
    public int type = 1;

    //限界地点座標
    private float limitX = 214;        //ポジティブな数値で入れておく
    private float limitTopY = 280;     
    private float limitBottomY = -280; 

    /// <summary>
    /// Passes this instance to the manager on press and on release, so the manager knows which
    /// decoration is held; tapFlg follows the same state.
    /// </summary>
    void OnPress(bool isDown){
        if(isDown){
            goldFishManager.DecorationItemTap(this);
            tapFlg = true;
        } else {
            goldFishManager.DecorationItemRelease(this);
            tapFlg = false;
        }
    }

    void LateUpdate(){
        LimitCheck();
    }

    //判定用
    //限界値から外に出ないようにする
    public bool LimitJudge(){
        //リミットのチェック
        //ここでポジションを変更すると振動が止まるらしい
        Vector3 pos = transform.localPosition;
        // Clamps only the first axis found out of range, in the order right, left, top, bottom,
        // and returns false; true means the position was already inside. E.g. (250, 300) becomes
        // (214, 300) with false, and y is left for a later call or LimitCheck.
        if(pos.x > limitX) {
            transform.localPosition = new Vector3(limitX,transform.localPosition.y,transform.localPosition.z);
            return false;
        }
        Vector3 pos2 = transform.localPosition;
        if(pos2.x < -limitX) {
            transform.localPosition = new Vector3(-limitX,transform.localPosition.y,transform.localPosition.z);
            return false;
        }
        Vector3 pos3 = transform.localPosition;
        if(pos3.y > limitTopY) {
            transform.localPosition = new Vector3(transform.localPosition.x,limitTopY,transform.localPosition.z);
            return false;
        }
        Vector3 pos4 = transform.localPosition;
        if(pos4.y < limitBottomY) {
             transform.localPosition = new Vector3(transform.localPosition.x,limitBottomY,transform.localPosition.z);
             return false;
        }

        return true;
    }

    //強制の限界超えをさせない
    public void LimitCheck(){
        //リミットのチェック
        Vector3 pos3 = transform.localPosition;
        // Unlike LimitJudge, this checks all four edges in turn and rereads the position after
        // each clamp, so (250, 300) ends at (214, 280) in a single call.
        if(pos3.x > limitX) transform.localPosition = new Vector3(limitX,transform.localPosition.y,transform.localPosition.z);
        Vector3 pos = transform.localPosition;
        if(pos.x < -limitX) transform.localPosition = new Vector3(-limitX,transform.localPosition.y,transform.localPosition.z);
        Vector3 pos2 = transform.localPosition;
        if(pos2.y > limitTopY) transform.localPosition = new Vector3(transform.localPosition.x,limitTopY,transform.localPosition.z);
        Vector3 pos4 = transform.localPosition;
        if(pos4.y < limitBottomY) transform.localPosition = new Vector3(transform.localPosition.x,limitBottomY,transform.localPosition.z);
    }
}
