/*
 * Fades the screen to black over half a second, then reloads the currently loaded scene once the
 * fade completes.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour {

	public void OnClick(){
		var manager = ScreenFadeManager.Instance;

		// フェードアウトの引数は左から順に
		// フェードアウトにかかる時間、表示する色、コールバック

		// 完了した後呼ばれるコールバック
		manager.FadeOut (0.5f, Color.black, () => {
			Debug.Log ("フェードアウト完了");

			// ステージをリロードする
			Application.LoadLevel (Application.loadedLevel);
		});
	}
}
