/*
 * Builds a support-contact form from a popup list, an address input and labels, then opens the
 * device mail app with a prefilled mailto URL. SetText, run on OnEnable, fills the popup with
 * three localized categories, sets the input placeholder and the description and error labels, and
 * raises a flag so that LateUpdate copies the first category into the popup label. Update disables
 * the confirm collider while a popup list is open. It shows the contact button only when the
 * static ContactFlag is set and an address exists. OpenMailer checks the typed address and turns
 * it into a gmail.com address. It pairs the chosen category with its description by index, adds
 * device and user details, escapes the text and passes the URL to Application.OpenURL.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// お問い合わせマネージャー
/// </summary>
public class ContactManager : MonoBehaviour
{
    /// <summary> 改行コード </summary>
    const string NEW_LINE_STRING = "\n";
    /// <summary> 注意文バー </summary>
    const string CAUTION_STATEMENT_BAR = "---------";
    /// <summary>
    /// Added after a localized prefix to form the placeholder text of the address input.
    /// </summary>
    const string ExampleGmail = "etc@gmail.com";

    /// <summary> お問い合わせ：お問い合わせ表示フラグ （true：表示/false：非表示） </summary>
    public static bool ContactFlag = false;

    /// <summary> Popup_List </summary>
    [SerializeField] private UIPopupList popupList;
    /// <summary> Input_Gmail </summary>
    [SerializeField] private UIInput gmailInput;
    /// <summary> Label_Gmail </summary>
    [SerializeField] private UILabel gmailLabel;
    /// <summary> Label_Popup </summary>
    [SerializeField] private UILabel popupLabel;
    /// <summary> Label_Des </summary>
    [SerializeField] private UILabel desLabel;
    /// <summary> Label_Error </summary>
    [SerializeField] private UILabel errorLabel;
    /// <summary> Tween_error </summary>
    [SerializeField] private TweenScale errorTween;
    /// <summary> Collider_yes </summary>
    [SerializeField] private Collider yesCollider;
    /// <summary> Button_Contact </summary>
    [SerializeField] private GameObject contactButton;
    /// <summary> Button_Invite </summary>
    [SerializeField] private GameObject inviteButton;

    /// <summary> LateUpdateフラグ </summary>
    private bool lateUpdate;

    /// <summary> メールアドレス </summary>
    public static string MAIL_ADRESS = "support@studio.example";


    /// <summary>
    /// Gets the popup list.
    /// </summary>
    /// <value>The popup list.</value>
    private List<string> PopupList
    {
        get
        {
            // A new list is built on each access, in a fixed order; index i here pairs with index
            // i of Description in OpenMailer.
            List<string> listItems = new List<string>() {
                LocalizationCustom.Get("605", LocalizationCustom.LocalizeType.Button),
                LocalizationCustom.Get("606", LocalizationCustom.LocalizeType.Button),
                LocalizationCustom.Get("607", LocalizationCustom.LocalizeType.Button),
            };
            return listItems;
        }
    }
    /// <summary>
    /// 説明テキストリスト
    /// </summary>
    /// <value>The description.</value>
    private List<string> Description
    {
        get
        {
            // Must keep the same order and count as PopupList, because OpenMailer reads
            // Description[i] for the category matched at index i.
            List<string> listDescription = new List<string>() {
                LocalizationCustom.Get("608", LocalizationCustom.LocalizeType.Normal),
                LocalizationCustom.Get("609", LocalizationCustom.LocalizeType.Normal),
                LocalizationCustom.Get("610", LocalizationCustom.LocalizeType.Normal),
            };
            return listDescription;
        }
    }

    /// <summary>
    /// テキスト設定
    /// </summary>
    public void SetText()
    {
        if(popupList != null)
        {
            // Cleared first so that each OnEnable does not append a second copy of the categories.
            popupList.items.Clear();

            List<string> listPopup = new List<string>();
            listPopup = PopupList;
            for (int i = 0, max = listPopup.Count; i < max; i++)
            {
                if (listPopup[i] == null)
                    continue;

                popupList.items.Add(listPopup[i]);
            }
            // The default selection is written in LateUpdate instead of here, after the popup's
            // items have been refilled.
            lateUpdate = true;
        }

        if (gmailInput != null) gmailInput.defaultText = LocalizationCustom.Get("627", LocalizationCustom.LocalizeType.Button) + ExampleGmail;
        if ((gmailLabel != null) && (gmailInput != null) && (gmailLabel.text == gmailInput.defaultText)) gmailLabel.text = gmailInput.defaultText;

        if (desLabel != null)
        {
            desLabel.text = LocalizationCustom.Get("271", LocalizationCustom.LocalizeType.Normal);
            // Shows the description again and hides the error, which undoes any earlier
            // GmailError.
            desLabel.gameObject.SetActive(true);
        }
        if (errorLabel != null)
        {
            errorLabel.text = LocalizationCustom.Get("272", LocalizationCustom.LocalizeType.Normal);
            errorLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    void OnEnable()
    {
        SetText();
    }

    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
        if((yesCollider != null) && (popupList != null))
        {
            // While a popup list is open, the confirm collider is off, so taps on the open list
            // cannot also hit it.
            yesCollider.enabled = (!UIPopupList.isOpen);
        }

        // お問い合わせボタン
        if (contactButton != null)
        {
            // Shown only when both hold; for example, with ContactFlag true but MAIL_ADRESS empty,
            // the button stays hidden.
            contactButton.SetActive(ContactFlag && (!string.IsNullOrEmpty(MAIL_ADRESS)));
        }
    }

    /// <summary>
    /// Late Update
    /// </summary>
    void LateUpdate()
    {
        if(!lateUpdate)
            return;

        // Cleared at once, so the label is set only once for each SetText call.
        lateUpdate = false;

        if(popupLabel != null && popupList != null && popupList.items != null && popupList.items.Count > 0)
        {
            // The first category becomes the shown selection.
            popupLabel.text = popupList.items[0];
        }
    }

    /// <summary>
    /// Gmailエラー
    /// </summary>
    private void GmailError()
    {
        if(desLabel != null)
        {
            desLabel.gameObject.SetActive(false);
        }
        if(errorLabel != null)
        {
            errorLabel.gameObject.SetActive(true);

            if(errorTween != null)
            {
                // Rewinding before playing makes the error animation replay on every failed
                // attempt, not only the first.
                errorTween.ResetToBeginning();
                errorTween.PlayForward();
            }
        }
    }

    /// <summary>
    /// メーラー起動
    /// </summary>
    public void OpenMailer()
    {
        // Fails when a widget is missing, when the label still shows the placeholder, or when
        // nothing was typed.
        if((gmailLabel == null) ||
           (gmailInput == null) ||
           (gmailLabel.text == gmailInput.defaultText) ||
           string.IsNullOrEmpty(gmailLabel.text))
        {
            GmailError();
            return;
        }

        // Gmailは「@gmail.com」をつける
        int atMarkIdx = gmailLabel.text.IndexOf("@");

        if (atMarkIdx > 0)
        {
            // @以降を削除する
            gmailLabel.text = gmailLabel.text.Substring(0, atMarkIdx);

            gmailLabel.text += "@gmail.com";
        }
        else
        {
            // 先頭が「@」の場合は入力ミスなので、エラー表示にする
            if (atMarkIdx == 0)
            {
                GmailError();
                return;
            }

            gmailLabel.text += "@gmail.com";
        }

        if (gmailInput != null)
        {
            // Writes the normalized address back, so the input shows what will be sent.
            gmailInput.value = gmailLabel.text;
        }

        string subject = "Gold Fish";
        if(popupLabel != null)
        {
            // For a category "X", the subject becomes "Gold Fish 【X】".
            subject += " 【" + popupLabel.text + "】";
        }

        // ▼ 機種情報 ============================================================
        string model = SystemInfo.deviceModel;

        // 注意文
        string caution = CAUTION_STATEMENT_BAR + LocalizationCustom.Get("637", LocalizationCustom.LocalizeType.Normal) + CAUTION_STATEMENT_BAR + NEW_LINE_STRING;
        // 説明（本文）
        string description = string.Empty;
        List<string> listItems = new List<string>();
        listItems = PopupList;
        for(int i = 0, max = listItems.Count; i < max; i++)
        {
            if(listItems[i] == null)
                continue;

            // Compares the shown label with the freshly localized names. If none match,
            // description stays empty and the body starts with the blank lines.
            if(listItems[i] == popupLabel.text)
            {
                description = Description[i];
                break;
            }
        }

        // 改行
        string body = description;
        // Body layout: description, a blank line, the caution text between two bars, then one "key
        // : value" line per detail.
        body += NEW_LINE_STRING + NEW_LINE_STRING + caution + NEW_LINE_STRING;

        if (gmailLabel != null)             body += "Gmail    : " + gmailLabel.text + NEW_LINE_STRING;
                                            body += "ID       : " + Utility.GenerateId + NEW_LINE_STRING;
                                            body += "Ver      : 2.3.5" + NEW_LINE_STRING;
                                            body += "OS       : " + SystemInfo.operatingSystem + NEW_LINE_STRING;
                                            body += "Device   : " + model + NEW_LINE_STRING;
                                            body += "Language : " + Application.systemLanguage.ToString() + NEW_LINE_STRING;
                                            body += "Name     : " + UserSave.DogName + NEW_LINE_STRING;
                                            body += "PreID    : " + UserSave.OldGenerateId + NEW_LINE_STRING;
        // ▲ 機種情報 ============================================================

        // 文字列エンコード
        subject = System.Uri.EscapeDataString(subject);
        // Percent-encoding keeps spaces, newlines, & and ? inside the text from breaking the
        // mailto query string.
        body = System.Uri.EscapeDataString(body);

        // ▼ メール情報発行 ======================================================
        string mailTo = "mailto:" + MAIL_ADRESS + "?subject=" + subject + "&body=" + body;
        // The operating system decides which mail app handles the URL.
        Application.OpenURL(mailTo);
        // ▲ メール情報発行 ======================================================
    }

    /// <summary>
    /// Popupの中身を初期化する
    /// </summary>
    void TextReset()
    {
        // Uses fixed Japanese or English text by language type, not the localization tables.
        if (LocalizeData.LanguageType == (int)LocalizeData.LangType.Japanese)
        {
            popupLabel.text = "未反映商品";
        }
        else
        {
            popupLabel.text = "Item not received";
        }
    }

    /// <summary>
    /// PopUp Reset
    /// </summary>
    public void PopUpReset()
    {
        // Runs TextReset 0.01 seconds later, not at once. The method is found by its name string,
        // so renaming TextReset would break this call without a compile error.
        Invoke("TextReset", 0.01f);
    }
}
