// Stand-in for the Adfurikun movie reward plugin (AdfurikunMovieRewardUtility): a movie is always prepared; playing it
// prints "[ad] Adfurikun movie reward" and sends MovieRewardCallback(ArrayList [int status, string, string]) to the
// source object on following frames: START, then FINISH.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility
{
	// two plugin versions name the same statuses differently; the callers use both sets
	public enum ADF_MovieStatus
	{
		PREPARE_SUCCESS,
		PREPARE_FAILED,
		START,
		PLAY_FINISH,
		PLAY_ERROR,
		PLAY_DISUSE_CLOSE,
		PREPARE_FAILURE = PREPARE_FAILED,
		FINISH = PLAY_FINISH,
		ERROR_PLAY = PLAY_ERROR,
	}

	public static readonly AdfurikunMovieRewardUtility instance = new AdfurikunMovieRewardUtility();

	private GameObject srcObject;

	public bool isPreparedMovieReward() { return true; }

	public void setMovieRewardSrcObject(GameObject gameObject) { srcObject = gameObject; }

	public void playMovieReward()
	{
		Debug.Log("[ad] Adfurikun movie reward");
		GameObject target = srcObject;
		World.NextFrame(() =>
		{
			Send(target, ADF_MovieStatus.START);
			World.NextFrame(() => Send(target, ADF_MovieStatus.FINISH));
		});
	}

	private static void Send(GameObject target, ADF_MovieStatus status)
	{
		if (target == null) return;
		target.SendMessage("MovieRewardCallback", new ArrayList { (int)status, string.Empty, string.Empty }, SendMessageOptions.DontRequireReceiver);
	}
}
