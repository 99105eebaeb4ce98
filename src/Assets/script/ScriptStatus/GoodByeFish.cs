/*
 * Shows or hides a sprite of a departing fish, naming it from kindNumber minus 200.
 */
using UnityEngine;

public class GoodByeFish : MonoBehaviour {
    public UISprite uiSprite;

    public void Initialize(bool show,AquariumFish aquariumFish){
        gameObject.SetActive(show);
        if(!show){
            return;
        }

        int fishImageNumber = aquariumFish.kindNumber - 200;
        // Image 1 maps to fish0_3 and other images shift up one, e.g. kindNumber 203 gives
        // fish4_3.
        if(fishImageNumber == 1){
            uiSprite.spriteName = "fish" + 0 + "_3";
        } else {
            uiSprite.spriteName = "fish" + (fishImageNumber + 1) + "_3";
        }
    }
}
