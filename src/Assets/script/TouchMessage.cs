/// <summary>
/// Forwards a click to a list of target objects. An OnClick message runs OnClickExecute unless
/// onClickFlag is false, and OnClickExecute can also be called directly. It walks sendObjects in
/// list order and sends each target its method name with its string parameter.
/// </summary>
public class TouchMessage : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Serializable so entries can be stored on the component, and the empty constructor lets
    /// serialization create them.
    /// </summary>
    [System.Serializable]
    public class SendObject
    {
        public UnityEngine.GameObject sendObject;
        public string methodName;
        public string stringParam;

        public SendObject(UnityEngine.GameObject sendObject, string methodName, string stringParam)
        {
            this.sendObject = sendObject;
            this.methodName = methodName;
            this.stringParam = stringParam;
        }

        public SendObject()
        {
        }
    }

    public System.Collections.Generic.List<SendObject> sendObjects;
    public string nextSceneName;
    public bool nextSceneSame;
    public bool sendObjectActivate = true;
    public bool playSound = true;

    public bool onClickFlag = true;

    private void OnClick()
    {
        if (!onClickFlag)
        {
            return;
        }

        OnClickExecute();
    }

    public void OnClickExecute()
    {
        for (int i = 0; i < sendObjects.Count; i++)
        {
            // Entries with a null target are skipped rather than failing the loop.
            if (sendObjects[i].sendObject != null)
            {
                // When sendObjectActivate is true, an inactive target is activated before its
                // message is sent.
                if (sendObjectActivate)
                {
                    if (!sendObjects[i].sendObject.activeSelf)
                    {
                        sendObjects[i].sendObject.SetActive(true);
                    }
                }

                // DontRequireReceiver skips targets without the method, and the empty catch
                // swallows receiver exceptions so the later targets still get their messages.
                try
                {
                    sendObjects[i].sendObject.SendMessage(sendObjects[i].methodName, sendObjects[i].stringParam, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                catch
                {
                }
            }
        }

        if (nextSceneSame)
        {
        }
        else if (!string.IsNullOrEmpty(nextSceneName))
        {
        }

        if (playSound)
        {
        }
    }
}
