/*
 * Records the Image's current color into colorList from the Inspector, with each channel truncated
 * to two decimals and alpha forced to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageColorListSet : MonoBehaviour {

    [SerializeField]
    private Image image;
    [SerializeField]
    private bool set;
    [SerializeField]
    private List<Color> colorList = new List<Color>();

    public List<Color> ColorList
    {
        get
        {
            return this.colorList;
        }
    }

    private void Initialize()
    {
        if(this.image == null)
        {
            this.image = this.GetComponent<Image>();
        }
    }

    private void OnValidate()
    {
        Initialize();

        if (this.set)
        {
            // Resetting the flag makes the checkbox a one-shot button; each tick adds one entry,
            // even if that color is already listed.
            this.set = !set;
            ColorSet();
        }
    }

    private void Start()
    {
        Initialize();
    }

    private void ColorSet()
    {
        if (this.image == null)
        {
            return;
        }

        this.colorList.Add(new Color(ToRoundDown(this.image.color.r, 2), ToRoundDown(this.image.color.g, 2), ToRoundDown(this.image.color.b, 2), 1));
    }

    public static float ToRoundDown(float fValue, int iDigits)
    {
        float fCoef = Mathf.Pow(10.0f, iDigits);

        // Truncates toward zero: 0.567 with two digits gives 56.7, floored to 56, so 0.56; -0.567
        // gives -56.7, ceiled to -56, so -0.56.
        return (fValue > 0.0f) ?
                 Mathf.Floor(fValue * fCoef) / fCoef :
                 Mathf.Ceil(fValue * fCoef) / fCoef;
    }
}
