/*
 * Steps through an aquarium tutorial held in static state, showing only the tutorial object for
 * the current step.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialAquarium : MonoBehaviour {
    public const int GiftAsset1Num = 5;
    public const int GiftAsset2Num = 300;

    public static bool TutorialAruariumFlg = false; //水槽のチュートリアル
    public static bool NextFlg = false; //次にします信号
    public static int TutorialCount = 0;
    public static int GenerateCount = 0;

    [SerializeField]
    private List<GameObject> tutorialObjectList = new List<GameObject>();

    void Update(){
        TutorialObjectActiveCheck();
    }

    void TutorialObjectActiveCheck(){
        // TutorialNext only raises NextFlg and this consumes it, so several requests within one
        // frame advance a single step.
        if(NextFlg){
            TutorialCount++;
            NextFlg = false;

            // Reaching step 9 grants 300 of asset2, and reaching step 13 grants 5 of asset1.
            if(TutorialCount == 9){
                UserSave.NewUser2List[0].status_asset2 += GiftAsset2Num;
            }
            if(TutorialCount == 13){
                UserSave.NewUser2List[0].status_asset1 += GiftAsset1Num;
            }
        }

        // Once the count passes the last object, the tutorial switches off and every object is
        // hidden.
        if(TutorialCount >= tutorialObjectList.Count){
            TutorialAruariumFlg = false;
        }
        //即座にチェックして
        if(TutorialAruariumFlg){
            for(int i = 0,max = tutorialObjectList.Count;i < max;i++){
                if(tutorialObjectList[i] == null){
                    continue;
                }
                if(i == TutorialCount){
                    tutorialObjectList[i].gameObject.SetActive(true);
                } else {
                    tutorialObjectList[i].gameObject.SetActive(false);
                }
            }
        } else {
            //チュートリアルオフの処理
            for(int i = 0,max = tutorialObjectList.Count;i < max;i++){
                if(tutorialObjectList[i] == null){
                    continue;
                }
                tutorialObjectList[i].gameObject.SetActive(false);
            }
        }
    }

    //次へボタン
    public void NextButton(){
        TutorialNext();
    }

    public static void TutorialNext(){
        // Ignored while the tutorial is off, so NextButton does nothing then.
        if(!TutorialAruariumFlg){
            return;
        }
        NextFlg = true;
    }
}
