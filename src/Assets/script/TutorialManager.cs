/*
 * Steps through tutorial pages by showing only the object at tutorialCount. The first page
 * advances once a dog name is saved and later pages advance through NextButton. The manager
 * deactivates itself after the last page.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> tutorialObjectList = new List<GameObject>();

    private int tutorialCount;

    void Update()
    {
        //名前が決まれば次へ
        if (tutorialCount == 0 && !string.IsNullOrEmpty(UserSave.DogName))
        {
            tutorialCount++;
        }

        if (tutorialCount >= tutorialObjectList.Count)
        {
            gameObject.SetActive(false);
            return;
        }

        for (int i = 0, len = tutorialObjectList.Count; i < len; i++)
        {
            tutorialObjectList[i].SetActive(i == tutorialCount);
        }
    }

    //次へボタン
    public void NextButton()
    {
        tutorialCount++;
    }
}
