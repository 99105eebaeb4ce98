/*
 * Each time it is enabled, also in edit mode, sets the Text on the same object to the Japanese or
 * English string; without a Text component it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UGUILocalization : MonoBehaviour
{
    [SerializeField]
    private Text text;

    [SerializeField]
    private string jp;

    [SerializeField]
    private string us;

    private void OnEnable()
    {
        this.text = this.gameObject.GetComponent<Text>();

        if (this.text == null)
        {
            return;
        }
        if (Utility.Japanese)
        {
            this.text.text = this.jp;
        }
        else
        {
            this.text.text = this.us;
        }

    }
}
