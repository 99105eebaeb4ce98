/*
 * Builds the status screen listing the fish held by AquariumManager, handles buying extra tank
 * slots, and prepares the farewell (sell) dialog. FishButton clones the statusFish template once
 * per slot, sorts the occupied slots by share count with empty ones last, and lays them out in two
 * columns. Update, also run once from OnEnable, keeps labels, the capacity text and the farewell
 * controls in step with the fish's goodByeFlg values. Buying a slot charges status_asset1, writes
 * the new count, regenerates the fish and rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusManager : MonoBehaviour {
    //魚獲得時に足りない場合には海外の設定で交換を行う
    //多分ゲームないで使われていない
    private const int ShortTicketNum = 1;
    private const int ShortTicketAsset = 10;

    //拡張の最大
    public const int ReleaseAquariumMax = 14;

    //拡張アイテムで拡張する数
    public const int ReleaseAquariumOne = 1;

    //最初の水槽の数
    public const int ReleaseAquariumFirst = 10;

    /// <summary>
    /// Current slot price, refreshed from ReleaseAquariumPriceArray by AquariumMaxCheck each frame.
    /// </summary>
    public static int ReleaseAquariumPrice = ShortTicketAsset;

    /// <summary>
    /// Indexed by the number of slots already bought: 15 entries cover counts 0 through
    /// ReleaseAquariumMax (14), so after three purchases the next costs 5.
    /// </summary>
    public static int[] ReleaseAquariumPriceArray = { 2,3,4,5,6,7,8,9,10,11,12,13,14,15,15 };

    [SerializeField]
    private AquariumManager aquariumManager;
    [SerializeField]
    private UIScrollView uIScrollView;
    
    //魚表示スクリプト
    [SerializeField]
    private StatusFish statusFish;
    [SerializeField]
    private List<StatusFish> statusFishList;
    [SerializeField]
    private StatusDialogNormanl statusDialogNormal;

    [SerializeField]
    private UILabel titleUILabel;
    [SerializeField]
    private UISprite buttonUISprite;
    [SerializeField]
    private Sprite buttonFishSprite;
    [SerializeField]
    private Sprite buttonDogSprite;

    //水槽追加ダイアログ
    [SerializeField]
    private GameObject aquariumMaxReleaseDialog;
    [SerializeField]
    private UILabel aquariumMaxReleaseLabel;
    [SerializeField]
    private GameObject aquariumReleaseButton;
    [SerializeField]
    private UILabel aquariumReleasePriceLabel;

    //さよなら系
    [SerializeField]
    private List<GoodByeFish> goodByeFishList;
    public bool goodByeShowFlg;
    [SerializeField]
    private GameObject goodByeDialog;
    [SerializeField]
    private GameObject goodByeDialogOpenButton;
    [SerializeField]
    private GameObject goodByeCheck;
    public int goodByeSumCoin;
    [SerializeField]
    private UILabel goodByeSumCoinUILabel;
    [SerializeField]
    private UILabel goodByeFishNumUILabel;
    [SerializeField]
    private GameObject goodByeMaxDialog;

    void OnEnable(){
        statusFish.gameObject.SetActive(false);
        FishButton();
        // Calling Update here fills labels and buttons before the first frame is shown.
        Update();
    }

    void Update(){
        ImageTextSet();
        AquariumMaxCheck();

        if(goodByeShowFlg){
            goodByeCheck.gameObject.SetActive(true);
        } else {
            goodByeCheck.gameObject.SetActive(false);
        }

        int num = 0; //お別れを選択している数
        // Counts fish marked for farewell; the open button appears as soon as one is marked.
        for(int i = 0,max = aquariumManager.aquariumFishList.Count;i < max;i++){
            if(aquariumManager.aquariumFishList[i] == null){
                continue;
            }
            if(aquariumManager.aquariumFishList[i].goodByeFlg){
                num++;
            }
        }

        if(num >= 1){
            goodByeDialogOpenButton.gameObject.SetActive(true);
        } else {
            goodByeDialogOpenButton.gameObject.SetActive(false);
        }
    }

    //魚のステータスボタンを配置する
    public void FishButton(){
        // Destroys the previous clones first, so rebuilding doesn't leave old rows behind.
        if(statusFishList != null && statusFishList.Count > 0){
            //現在あるリストのスクリプトを削除する
            for(int i = 0,max = statusFishList.Count;i < max;i++){
                if(statusFishList[i] == null){
                    continue;
                }
                Destroy(statusFishList[i].gameObject);
            }
        }

        statusFishList = new List<StatusFish>();

        //位置調節値
        float iPos = 0;

        //添字から判断して魚を作っていく
        for(int i = 0,max = aquariumManager.aquariumFishList.Count;i < max;i++){
            if(aquariumManager.aquariumFishList[i] == null){
                continue;
            }

            // Clones share the template's parent and scale; even indices go to the left column (x
            // -100), odd ones to the right (x 100), and the row drops 180 after each odd index.
            StatusFish statusFishInstance = Instantiate(statusFish) as StatusFish;
            statusFishInstance.transform.parent = statusFish.transform.parent;
            statusFishInstance.transform.localScale = statusFish.transform.localScale;
            float pos = -100f;
            if(i % 2 == 1){
                pos = 100f;
            }
            statusFishInstance.transform.localPosition = new Vector3(pos,statusFish.transform.localPosition.y - iPos,statusFish.transform.localPosition.z);
            statusFishInstance.gameObject.SetActive(true);


            //番号から画像を決定する
            int fishImageNumber = aquariumManager.aquariumFishList[i].kindNumber - 200;
            // Image names come from kindNumber minus 200: a result of 1 maps to fish0_3 and any
            // other n to fish(n+1)_3, so kind 203 shows fish4_3.
            string fishImage = string.Empty;
            if(fishImageNumber == 1){
                fishImage = "fish" + 0 + "_3";
            } else {
                fishImage = "fish" + (fishImageNumber + 1) + "_3";
            }

            //決められた名前
            Mst_Fish fishMst = MasterSave.LoadSelectFishMst(aquariumManager.aquariumFishList[i].kindNumber);
            string fishNameString = "???";
            // LanguageType 1 picks the Japanese master name; every other value picks the English
            // one.
            if(LocalizeData.LanguageType == 1){
                fishNameString = fishMst.name_jp;
            } else {
                fishNameString = fishMst.name_us;
            }

            //空欄の場合には空欄の表示を行ってあげる
            if(aquariumManager.aquariumFishList[i].fishGrowth == -1){
                // fishGrowth -1 marks an empty slot, shown with no image and a localized empty
                // name.
                fishImage = string.Empty;

                if(LocalizeData.LanguageType == 1){
                    fishNameString = "空";
                } else {
                    fishNameString = "Empty";
                }
            }

            statusFishInstance.Initialize(i,aquariumManager.aquariumFishList[i].fishGrowth,fishImage,fishNameString,fishImageNumber,aquariumManager.aquariumFishList[i]);
            statusFishList.Add(statusFishInstance);

            if(i % 2 == 1){
                iPos += 180f;
            }
            statusFishInstance.name = "Status Fish " + (i+1);
        }

        //リストの整理を行う
        List<StatusFish> choiceStatusFishList = new List<StatusFish>();
        for(int i = 0,max = statusFishList.Count;i < max;i++){
            if(statusFishList[i] == null){
                continue;
            }
            //ioが-1出ない場合にはリストに追加する
            if(aquariumManager.aquariumFishList[i].fishGrowth != -1){
                choiceStatusFishList.Add(statusFishList[i]);
            }
        }

        //シェアしたのが少ない順に並び替えを行う
        for(int i = 0;i < choiceStatusFishList.Count;i++){
            // Exchange sort by sheardCount, lowest first: counts 3, 1, 2 become 1, 3, 2 after the
            // first pass and 1, 2, 3 after the second.
            for(int k = i+1;k < choiceStatusFishList.Count;k++){
                if(choiceStatusFishList[i].aquariumFish.sheardCount > choiceStatusFishList[k].aquariumFish.sheardCount){
                    StatusFish statusFishChange = choiceStatusFishList[i];
                    choiceStatusFishList[i] = choiceStatusFishList[k];
                    choiceStatusFishList[k] = statusFishChange;
                }
            }
        }

        //ioが-1の場合にはリストに突っ込む
        for(int i = 0,max = statusFishList.Count;i < max;i++){
            if(statusFishList[i] == null){
                continue;
            }
            // Empty slots are appended after the sorted ones, in slot order.
            if(aquariumManager.aquariumFishList[i].fishGrowth == -1){
                choiceStatusFishList.Add(statusFishList[i]);
            }
        }


        //表示位置の整理整頓を行う
        float iPos2 = 0;
        // Repositions rows by the new order with the same two-column rule, so the sort changes
        // only where rows appear, not the slot index each one was initialized with.
        for(int i = 0,max = choiceStatusFishList.Count;i < max;i++){
            if(choiceStatusFishList[i] == null){
                continue;
            }
            float pos = -100f;
            if(i % 2 == 1){
                pos = 100f;
            }
            choiceStatusFishList[i].transform.localPosition = new Vector3(pos,statusFish.transform.localPosition.y - iPos2,statusFish.transform.localPosition.z);

            if(i % 2 == 1){
                iPos2 += 180f;
            }
        }


        // Resets the scroll view to fit the rebuilt content.
        uIScrollView.ResetPosition();
    }

    public void StasuShow(StatusFish pb){
        statusDialogNormal.Initialize(pb.aquariumFish,pb.uiSprite.spriteName,pb.nameUILabel.text,1,10);
        statusDialogNormal.gameObject.SetActive(true);
    }

    //テキストの見た目を色々と弄るやつ
    void ImageTextSet(){
        buttonUISprite.spriteName = buttonFishSprite.name;

        if(LocalizeData.LanguageType == 1){
            titleUILabel.text = "ステータス";
        } else {
            titleUILabel.text = "Status";
        }
    }

    //水槽の拡張か最大を見て値を色々と変更する
    void AquariumMaxCheck(){
        int status_aquarium_max_buy = UserSave.NewUser2List[0].status_aquarium_max_buy;
        ReleaseAquariumPrice = ReleaseAquariumPriceArray[status_aquarium_max_buy];
        
        //現在の水槽の人数
        int len = 0;
        for(int i = 0,df = aquariumManager.aquariumFishList.Count;i < df;i++){
            if(aquariumManager.aquariumFishList[i] == null){
                continue;
            }
            if(aquariumManager.aquariumFishList[i].fishGrowth != -1){
                len++;
            }
        }

        // Shows occupied slots over capacity, capacity being 10 plus one per purchase: 7 fish
        // after 3 purchases reads 7/13.
        aquariumMaxReleaseLabel.text = len + "/" + (ReleaseAquariumFirst +  (UserSave.NewUser2List[0].status_aquarium_max_buy * ReleaseAquariumOne)).ToString();
        
        // The buy button hides once 14 slots have been bought.
        if (UserSave.NewUser2List[0].status_aquarium_max_buy >= ReleaseAquariumMax) {
            aquariumReleaseButton.gameObject.SetActive(false);
        } else {
            aquariumReleaseButton.gameObject.SetActive(true);
        }
        aquariumReleasePriceLabel.text = "x" + ReleaseAquariumPrice;
    }

    //水槽の拡張ボタン
    public void AquariumMaxBuyButton(){
        if(UserSave.NewUser2List[0].status_aquarium_max_buy < ReleaseAquariumMax){
            // In DebugMode the purchase is free; otherwise status_asset1 must cover the price, and
            // a shortfall only raises NotEnoughAsset1Flg.
            if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_asset1 >= ReleaseAquariumPrice){
                if(!GoldFishManager.DebugMode){
                    UserSave.NewUser2List[0].status_asset1 -= ReleaseAquariumPrice;
                }
                UserSave.NewUser2List[0].status_aquarium_max_buy += ReleaseAquariumOne;
                PlayerPrefs.Save();

                // Calls InsertAquariumFish for every index from 0 up to the new capacity, then
                // saves the in-memory fish, reloads the list, regenerates the fish and reloads
                // again before rebuilding the buttons.
                for(int i = 0,max = ReleaseAquariumFirst + (UserSave.NewUser2List[0].status_aquarium_max_buy * ReleaseAquariumOne);i < max;i++){
                    UserSave.oRMAccess.InsertAquariumFish(i);
                }
                aquariumManager.SaveAquariumFishAll();
                UserSave.UserAquariumFishList = UserSave.LoadAquariumFishList();
                aquariumManager.FishGenerate();
                UserSave.UserAquariumFishList = UserSave.LoadAquariumFishList();
                FishButton();

                aquariumMaxReleaseDialog.gameObject.SetActive(false);
            } else { 
                AquariumManager.NotEnoughAsset1Flg = true;
            }
        }
    }

    //さよなら系
    public void GoodByeCheckButton(){
        // Turning selection mode off also clears every fish's goodByeFlg, so leaving the mode
        // drops the selection.
        if(goodByeShowFlg){
            goodByeShowFlg = false;

            for(int i = 0,max = aquariumManager.aquariumFishList.Count;i < max;i++){
                if(aquariumManager.aquariumFishList[i] == null){
                    continue;
                }
                aquariumManager.aquariumFishList[i].goodByeFlg = false;
            }
        } else {
            goodByeShowFlg = true;
        }
    }

    public void GoodByeDialogSetButton(){
        //まずは全員non-flaget and 消えているやつ
        for(int i = 0,max = goodByeFishList.Count;i < max;i++){
            if(goodByeFishList[i] == null){
                continue;
            }
            // Every row is reset to hidden first, so rows from an earlier, larger selection don't
            // remain.
            goodByeFishList[i].Initialize(false,null);
        }

        //選択している魚のリストを作る
        List<AquariumFish> goodByeList = new List<AquariumFish>();
        for(int i = 0,max = aquariumManager.aquariumFishList.Count;i < max;i++){
            if(aquariumManager.aquariumFishList[i] == null){
                continue;
            }
            if(aquariumManager.aquariumFishList[i].goodByeFlg){
                goodByeList.Add(aquariumManager.aquariumFishList[i]);
            }
        }

        // Rows are filled by position in the selection, so goodByeFishList needs at least as many
        // rows as fish marked; the total sums each fish's bye_price, e.g. 100 and 50 give x150.
        goodByeSumCoin = 0;
        //選択している物だけ表示してあげる
        for(int i = 0,max = goodByeList.Count;i < max;i++){
            if(goodByeList[i] == null){
                continue;
            }
            goodByeFishList[i].Initialize(true,goodByeList[i]);

            Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(goodByeList[i].kindNumber);
            goodByeSumCoin += mst.bye_price;
        }

        goodByeSumCoinUILabel.text = "x" + goodByeSumCoin;
        if(LocalizeData.LanguageType == 1){
            goodByeFishNumUILabel.text = "選択した" + goodByeList.Count + "匹とお別れします";
        } else {
            goodByeFishNumUILabel.text = "Sell the selected " + goodByeList.Count + " goldfish.";
        }

        goodByeDialog.gameObject.SetActive(true);
    }

    //ステータスダイアログの閉じるを押したときにステータスで選択状態(円がある)を外してあげる
    public void StatusDialogCloseButton(){
        // Only leaves selection mode; the fish's goodByeFlg values are kept, unlike in
        // GoodByeCheckButton.
        goodByeShowFlg = false;
    }

    public void GoodbyeMax(){
        // Deactivating first makes the dialog run its disable and enable callbacks again, even if
        // it is already open.
        goodByeMaxDialog.gameObject.SetActive(false);
        goodByeMaxDialog.gameObject.SetActive(true);
    }
}
