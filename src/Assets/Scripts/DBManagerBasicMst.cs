using UnityEngine;

public class DBManagerBasicMst : MonoBehaviour
{
    /// <summary>
    /// Static, so the flag outlives scene loads and only the first instance is kept.
    /// </summary>
    static bool objCreated = false;

    //最初に実行される
    private void Awake()
    {
        //DBManagerBasicのobjectが未作成ならば作成
        if (!objCreated)
        {
            DontDestroyOnLoad(gameObject);
            objCreated = true;
        }
        else
        {
            // Reloading a scene that holds this object creates a copy; removing it keeps one.
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnApplicationQuit()
    {

    }
}
