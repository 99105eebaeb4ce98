/*
 * Shows a rate-the-app dialog in Japanese or English and records the player's answer in
 * PlayerPrefs. Each dialog button names Positive, Neutral or Negative on this GameObject as its
 * handler.
 */
using UnityEngine;
using Cross.Android;

public class ReviewDialog : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key behind AppRateFlg; Positive and Neutral set it to 1.
    /// </summary>
    public const string AppRateFlgSave = "AppRateFlgSave";

    [SerializeField]
    private AlertDialog.Paramater japanese;

    [SerializeField]
    private AlertDialog.Paramater english;

    [SerializeField]
    private bool reset;

    public static int AppRateFlg
    {
        get
        {
            return PlayerPrefs.GetInt(AppRateFlgSave);
        }
        set
        {
            PlayerPrefs.SetInt(AppRateFlgSave, value);
        }
    }

    /// <summary>
    /// Inspector helper: ticking reset rebuilds both dialogs and keeps their title and message. It
    /// resets the icon and gives the three buttons empty text, wired to this object's handlers,
    /// then clears the tick.
    /// </summary>
    private void OnValidate()
    {
        if (this.reset)
        {
            this.reset = false;
        
            this.japanese = new AlertDialog.Paramater(
                R.drawable.none, 
                this.japanese.Title, 
                this.japanese.Message, 
                new AlertDialog.Paramater.Button(string.Empty, this.gameObject, "Positive", string.Empty), 
                new AlertDialog.Paramater.Button(string.Empty, this.gameObject, "Neutral", string.Empty), 
                new AlertDialog.Paramater.Button(string.Empty, this.gameObject, "Negative", string.Empty));
        
            this.english = new AlertDialog.Paramater(
                R.drawable.none, 
                this.english.Title, 
                this.english.Message, 
                new AlertDialog.Paramater.Button(string.Empty, this.gameObject, "Positive", string.Empty), 
                new AlertDialog.Paramater.Button(string.Empty, this.gameObject, "Neutral", string.Empty), 
                new AlertDialog.Paramater.Button(string.Empty, this.gameObject, "Negative", string.Empty));
        }
    }

    public void Show()
    {
        Debug.Log ("Review::::");
        if (Utility.Japanese)
        {
            AlertDialog.Show(this.japanese);
        }
        else
        {
            AlertDialog.Show(this.english);
        }
    }

    /// <summary>
    /// Opens the store page, then records that the player has answered.
    /// </summary>
    private void Positive()
    {
        Application.OpenURL ("market://details?id=com.obveza.circleshoot");
		
        PlayerPrefs.SetInt(AppRateFlgSave, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Records an answer without opening the store.
    /// </summary>
    private void Neutral()
    {
        PlayerPrefs.SetInt(AppRateFlgSave, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes 6 under the separate key appRateSave and leaves AppRateFlg unchanged.
    /// </summary>
    private void Negative()
    {
        //ダイアログ出さない
        //sessionで出現
        PlayerPrefs.SetInt("appRateSave", 6);
        PlayerPrefs.Save();
    }
}
