/*
 * Start runs DialogCheck, which asks Service.LoadServerTime for the time. In its callback,
 * dialogObject is opened once if the version settings read from ServerKeyGet allow it. The Yes and
 * No handlers clear GoldFishManager.MarketUpdateFlg.
 */
using UnityEngine;
using System.Collections;
using Cross.WebService;

public class MarketInduction : MonoBehaviour {
	[SerializeField] private GameObject dialogObject;
	[SerializeField] private GameObject closeButton;
	[SerializeField] private UILabel titleUILabel;
	[SerializeField] private UILabel titleSubUILabel;
	[SerializeField] private UILabel yesButtonUILabel;
	[SerializeField] private UILabel noButtonUILabel;
	
	public static bool ShowFlg;

	void Start () {
		StartCoroutine(DialogCheck(0));
	
	}
	
	/// <summary>
	/// はいを押したとき命令
	/// </summary>
	public void YesButton () {
	

		Application.OpenURL("market://details?id=com.obveza.goldfish");

		GoldFishManager.MarketUpdateFlg = false;
	
	}
	
	
	/// <summary>
	/// いいえを押したとき命令
	/// </summary>
	public void NoButton () {
	
		DialogOpenClose dialogOpenClose = dialogObject.gameObject.GetComponent<DialogOpenClose>();
		if (dialogOpenClose != null) {
			dialogOpenClose.Tap ();
		}
		
		else {
			gameObject.SetActive (false);
		}

		GoldFishManager.MarketUpdateFlg = false;

	}
	
	//---------------------------------------------------------------------
	IEnumerator DialogCheck(float wait){
	
	yield return new WaitForSeconds(wait);
		 
		Service.LoadServerTime(null, null, (m) => {
		
		// A default DateTime counts as a failed fetch. ShowFlg is still set, which blocks the
		// prompt while the flag stays true.
		if (m == default(System.DateTime)) {
		Debug.Log("時間とれないよ：LoginBonus");
		ShowFlg = true;
		return;
		}
		
		
		Debug.Log("アプリ更新判定 "+  m);
		
		
		
		// Example: version code 5 with lower bound 3 and server version 6 shows the dialog;
		// version code 6 does not.
		if (!ShowFlg && ServerKeyGet.ServerAppShow == 1 &&
		Utility.VersionCode < ServerKeyGet.ServerAppVer &&
		Utility.VersionCode >= ServerKeyGet.ServerAppVerLower) {
		
			dialogObject.gameObject.SetActive(true);
			ShowFlg = true;
			GoldFishManager.MarketUpdateFlg = true;
		}
		
		 
		});
		
		// Runs as soon as the request is issued rather than in its callback, so it uses
		// ServerAppForce as it stands at that moment.
		if (ServerKeyGet.ServerAppForce == 0) {
			closeButton.gameObject.SetActive(true);
		}

		else {
			closeButton.gameObject.SetActive(false);
		}
	
	}

}
