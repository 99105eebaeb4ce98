/*
 * Pages through a list of help page objects, showing only the one at the current index and hiding
 * the back button on the first page and the next button on the last. Start draws page zero, and
 * NextButton and BackButton step the shared index, redraw through PageSet, then play the page
 * sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishHelpManager : MonoBehaviour
{
    /// <summary> ページオブジェクトリスト /// </summary>
    [SerializeField]
    private List<GameObject> pageObjectList;

    /// <summary> 次へボタン /// </summary>
    [SerializeField]
    private UISprite nextButton;

    /// <summary> 戻るボタン /// </summary>
    [SerializeField]
    private UISprite backButton;

    /// <summary> ページ番号ラベル /// </summary>
    [SerializeField]
    private UILabel pageUILabel;

    /// <summary> ページ番号 /// </summary>
    private int pageInt;

    /// <summary> 
    /// 起動時処理
    /// </summary>
    void Start ()
    {
        PageSet();
    }

    /// <summary> 
    /// ページ設定
    /// </summary>
    private void PageSet()
    {
        // Null entries are skipped, so a missing page leaves a blank slot. With five pages and
        // pageInt 2, only element 2 stays active.
        for (int i = 0, max = pageObjectList.Count; i < max; i++)
        {
            if (pageObjectList[i] == null)
            {
                continue;
            }

            if (i == pageInt)
            {
                pageObjectList[i].gameObject.SetActive(true);
            }
            else
            {
                pageObjectList[i].gameObject.SetActive(false);
            }
        }

        if (pageInt == 0)
        {
            backButton.gameObject.SetActive(false);
        }
        else
        {
            backButton.gameObject.SetActive(true);
        }

        // The index is never clamped, so its range depends on these buttons being hidden at the
        // ends.
        if (pageInt == (pageObjectList.Count - 1))
        {
            nextButton.gameObject.SetActive(false);
        }
        else
        {
            nextButton.gameObject.SetActive(true);
        }
    }

    /// <summary> 
    /// 次へボタン
    /// </summary>
    public void NextButton()
    {
        pageInt++;

        // Redrawing right after the step keeps page and button visibility in sync with the new
        // index.
        PageSet();

        AudioManager.Play(Audio.se_page);
    }

    /// <summary> 
    /// 戻るボタン
    /// </summary>
    public void BackButton()
    {
        pageInt--;

        PageSet();

        AudioManager.Play(Audio.se_page);
    }

}
