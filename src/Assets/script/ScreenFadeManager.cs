/*
 * Fades a full-screen sprite in or out with one coroutine. Each public call stops any running
 * fade. Fade then lerps the alpha over time, sets the final alpha, keeps the sprite active only if
 * it ends visible and calls the callback.
 */
using System.Collections;
using UnityEngine;
using Cross;

/// <summary>
/// 画面全体のフェード
/// </summary>
public class ScreenFadeManager : Singleton<ScreenFadeManager> {

	public delegate void OnComplete();

	// 画面全体を覆うスプライト
	[SerializeField]
	private UISprite fadeUISprite;

	// 色からフェードして消える
	public void FadeIn(float time, Color color, OnComplete callback) {
		// Stopping first also drops the earlier fade's callback.
		StopAllCoroutines();
		StartCoroutine(Fade(time, color, 1f, 0f, callback));
	}

	// 色へフェードして覆う
	public void FadeOut(float time, Color color, OnComplete callback) {
		StopAllCoroutines();
		StartCoroutine(Fade(time, color, 0f, 1f, callback));
	}

	IEnumerator Fade(float time, Color color, float from, float to, OnComplete callback) {
		fadeUISprite.gameObject.SetActive(true);
		// With time 0 or less the loop is skipped and the end alpha is set at once.
		for (float t = 0f; t < time; t += Time.deltaTime) {
			color.a = Mathf.Lerp(from, to, t / time);
			fadeUISprite.color = color;
			yield return null;
		}
		color.a = to;
		fadeUISprite.color = color;
		fadeUISprite.gameObject.SetActive(to > 0f);
		if (callback != null) {
			callback();
		}
	}
}
