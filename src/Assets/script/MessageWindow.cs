/// <summary>
/// Declares the settings and private state of a message window that opens and closes with a tween.
/// Its fields cover a window object, a title label with two title strings, a text label and two
/// filter objects. They also hold the open and close tween kinds, the tween duration, objects tied
/// to tweening, and callback lists for when opening and closing finish.
/// </summary>
public class MessageWindow : UnityEngine.MonoBehaviour
{
    private const float OutScreenX = 480f;

    private const float OutScreenY = 800f;
    public UnityEngine.GameObject window;
    public UILabel titleLabel;
    public string titleJp;
    public string titleEn;
    public UILabel textMesh;
    public UnityEngine.GameObject fillter;
    public UnityEngine.GameObject endMyFillter;

    public TweenType openTweenType;

    private UnityEngine.Vector3 defaultScale;
    private UnityEngine.Vector3 defaultPosition;
    private bool openFlagValue;

    public System.Collections.Generic.List<Cross.CallMethod> openFinishMethodList = new System.Collections.Generic.List<Cross.CallMethod>();
    public System.Collections.Generic.List<Cross.CallMethod> closeFinishMethodList = new System.Collections.Generic.List<Cross.CallMethod>();

    public float tweenTime = 0.5f;
    public TweenType closeTweenType;

    public System.Collections.Generic.List<UnityEngine.GameObject> tweenInvisibleObjects;

    public bool displayFillterActveFlag = true;

    /// <summary>
    /// 閉じる終了時に、StartMethodで登録されているメソッドを消すかどうか
    /// </summary>
    public bool finishMethodClearFlag;
    private bool first = true;
    private UnityEngine.Vector3 pos;

    /// <summary>
    /// Animation kinds for openTweenType and closeTweenType; None is the first value, so both
    /// fields default to None.
    /// </summary>
    public enum TweenType
    {
        None,
        Scale,
        Slide_Right,
        Slide_Up,
        Slide_Left,
        Slide_Down,
        OpenY
    }
}
