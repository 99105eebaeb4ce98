/*
 * Flips a boolean on each click, then reports the new value to the plain listener, to the On or
 * Off hook, and last to the async listener, which receives OnAsync and OffAsync to call when its
 * own work is done.
 */
using UnityEngine;

// 拡張ボタン
public class SwitchButton : MonoBehaviour {
  [SerializeField]
  protected bool status = false;
  protected bool Status { get { return status; } }

  // イベント
  System.Action<bool> onClickEvent = null;
  /// <summary>
  /// Each setter holds one listener, and setting again replaces the previous one.
  /// </summary>
  public void SetOnClickEvent (System.Action<bool> @event ) { onClickEvent = @event; }

  // イベント
  System.Action<bool, System.Action, System.Action> onClickEventAsync = null;
  public void SetOnClickEventAsync (System.Action<bool, System.Action, System.Action> @event ) { onClickEventAsync = @event; }

  // 押下時
  protected virtual void OnClick() {
    status = !status;
    if (onClickEvent != null) { onClickEvent(status); }
    if (status) { On(); } else { Off(); }

    // Action
    if (onClickEventAsync != null) { onClickEventAsync(status, OnAsync, OffAsync); }
  }

  protected virtual void On() { }
  protected virtual void Off() { }
  protected virtual void OnAsync() {}
  protected virtual void OffAsync() {}
}
