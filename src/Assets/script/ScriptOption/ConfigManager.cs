/*
 * Runs the options screen: the dog name input, the display of Utility.GenerateId, the sound toggle
 * and five notice switches, all stored in UserSave. OnEnable loads the saved state into the
 * widgets, Update refreshes the name button effect and notice markers every frame, and the public
 * button methods change the saved values.
 */
using UnityEngine;

public class ConfigManager : MonoBehaviour {
    [SerializeField]
    private UIInput uiInput;
    [SerializeField]
    private UILabel uiInputUILabel;

    //犬の名前を更新するボタンのエフェクト
    [SerializeField]
    private GameObject nameButtonEffect;

    //鍵コードを表示するためのラベル
    [SerializeField]
    private UILabel generateIdUILabel;

    //サウンドを切り替えるボタン
    [SerializeField]
    private UISprite soundUISprite;
    [SerializeField]
    private Sprite onSprite;
    [SerializeField]
    private Sprite offSprite;

    //通知のテキスト
    [SerializeField]
    private GameObject fishFoodNotice;
    [SerializeField]
    private GameObject fishDogLoveNotice;
    [SerializeField]
    private GameObject fishFishGrowthNotice;
    [SerializeField]
    private GameObject aquariumFishNotice;
    [SerializeField]
    private GameObject aquariumSellNotice;

    void OnEnable(){
        uiInputUILabel.text = UserSave.DogName;

        generateIdUILabel.text = Utility.GenerateId;

        // A saved SoundVolume of 0 means sound on, with full listener volume and the on sprite;
        // any other value mutes.
        if(UserSave.SoundVolume == 0){
            AudioListener.volume = 1;
            soundUISprite.spriteName = onSprite.name;
        } else {
            AudioListener.volume = 0;
            soundUISprite.spriteName = offSprite.name;
        }
    }

    void Update(){
        // The effect shows only while the field holds text that differs from the saved name, that
        // is, when pressing the button would change something.
        if(uiInput.value.Length > 0 && UserSave.DogName != uiInput.value){
            nameButtonEffect.SetActive(true);
        } else {
            nameButtonEffect.SetActive(false);
        }

        // All five notice objects are updated only when fishFoodNotice is assigned; each is shown
        // while its saved key is 0.
        if(fishFoodNotice != null){
            if(UserSave.KeyFishFoodNotice == 0){
                fishFoodNotice.gameObject.SetActive(true);
            } else {
                fishFoodNotice.gameObject.SetActive(false);
            }
            if(UserSave.KeyDogLoveNotice == 0){
                fishDogLoveNotice.gameObject.SetActive(true);
            } else {
                fishDogLoveNotice.gameObject.SetActive(false);
            }
            if(UserSave.KeyFishGrowthNotice == 0){
                fishFishGrowthNotice.gameObject.SetActive(true);
            } else {
                fishFishGrowthNotice.gameObject.SetActive(false);
            }
            if(UserSave.KeyAquariumFishNotice == 0){
                aquariumFishNotice.gameObject.SetActive(true);
            } else {
                aquariumFishNotice.gameObject.SetActive(false);
            }
            if(UserSave.KeyAquariumSellNotice == 0){
                aquariumSellNotice.gameObject.SetActive(true);
            } else {
                aquariumSellNotice.gameObject.SetActive(false);
            }
        }
    }

    //犬のなまえ
    //入力欄が空の場合には入力できないようにする
    //ヌルの場合にも入力出来ないようにする
    public void DogNameSetButton(){
        // Nothing is saved for empty input; otherwise the name is stored and written with SaveDog,
        // the field is cleared, and the label shows the saved value.
        if(uiInput.value.Length == 0 || string.IsNullOrEmpty(uiInput.value)){
            return;
        }

        UserSave.DogName = uiInput.value;
        UserSave.SaveDog();
        uiInput.value = null;
        uiInputUILabel.text = UserSave.DogName;
    }

    //音声切り替え
    //ボタンの切り替え
    public void ConfigButtonSoundChange(){
        // Flips the saved flag and applies it straight away, with the same 0 = on mapping as
        // OnEnable.
        if(UserSave.SoundVolume == 0){
            UserSave.SoundVolume = 1;
            AudioListener.volume = 0;
            soundUISprite.spriteName = offSprite.name;
        } else {
            UserSave.SoundVolume = 0;
            AudioListener.volume = 1;
            soundUISprite.spriteName = onSprite.name;
        }
    }

    /// <summary>
    /// This and the four toggles below map 1 to 0 and any other value to 1, so an unexpected stored
    /// value becomes 1 on the first press.
    /// </summary>
    public void ConfigButtonPushNotice(){
        if(UserSave.KeyFishFoodNotice == 1){
            UserSave.KeyFishFoodNotice = 0;
        } else {
            UserSave.KeyFishFoodNotice = 1;
        }
    }
    
    public void ConfigButtonDogLovePushNotice(){
        if(UserSave.KeyDogLoveNotice == 1){
            UserSave.KeyDogLoveNotice = 0;
        } else {
            UserSave.KeyDogLoveNotice = 1;
        }
    }
    
    public void ConfigButtonFishGrowthPushNotice(){
        if(UserSave.KeyFishGrowthNotice == 1){
            UserSave.KeyFishGrowthNotice = 0;
        } else {
            UserSave.KeyFishGrowthNotice = 1;
        }
    }
    
    public void ConfigButtonAquariumFishPushNotice(){
        if(UserSave.KeyAquariumFishNotice == 1){
            UserSave.KeyAquariumFishNotice = 0;
        } else {
            UserSave.KeyAquariumFishNotice = 1;
        }
    }
    
    public void ConfigButtonAquariumSellPushNotice(){
        if(UserSave.KeyAquariumSellNotice == 1){
            UserSave.KeyAquariumSellNotice = 0;
        } else {
            UserSave.KeyAquariumSellNotice = 1;
        }
    }
}
