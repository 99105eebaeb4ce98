/*
 * Shows or hides the GameObject this component sits on: Open only shows it, and Tap flips its
 * current active state.
 */
using UnityEngine;

/// <summary>
/// ダイアログの開閉（このオブジェクトがダイアログ）
/// </summary>
public class DialogOpenClose : MonoBehaviour {

	public void Open() {
		gameObject.SetActive(true);
	}

	// 閉じていれば開き、開いていれば閉じる
	public void Tap() {
		gameObject.SetActive(!gameObject.activeSelf);
	}
}
