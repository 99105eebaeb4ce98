/*
 * Unity button component whose click forwards to ButtonTap, and which fills its animator field
 * from the assigned dialog while editing.
 */
using UnityEngine;

public class OpenButtonOriginal : MonoBehaviour
{
    [SerializeField] GameObject dialog;
    [SerializeField] bool pause = false;
    [SerializeField] Animator anim;
    [SerializeField] Animator secondAnim;
    [SerializeField] UILabel messageLabel;
    AnimatorStateInfo animInfo;

    void OnEnable()
    {
    }

    public void OnClick()
    {
        ButtonTap();
    }

    void OnValidate()
    {
        // Unity calls OnValidate when inspector values change, so any hand-set anim is replaced by
        // the dialog's own Animator.
        anim = dialog.gameObject.GetComponent<Animator>();
    }

    public void ButtonTap()
    {
    }
}
