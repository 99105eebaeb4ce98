/*
 * Shows the diamond count in a UILabel, counting toward the stored value instead of jumping.
 */
using UnityEngine;

public class DiamondTextSet : MonoBehaviour {
	[SerializeField]
	private UILabel uILabel;
	private float nowDiamon;

	/// <summary>
	/// Snaps to the current value on enable, so only later changes animate; with no user row it
	/// starts at 0.
	/// </summary>
	void OnEnable () {
		if (uILabel == null) {
			uILabel = gameObject.GetComponent<UILabel> ();
		}
		if(uILabel != null && UserSave.NewUser2List != null && UserSave.NewUser2List.Count > 0){
			uILabel.text = UserSave.NewUser2List [0].int02.ToString ();		
		}
		if (UserSave.NewUser2List != null && UserSave.NewUser2List.Count > 0) {
			nowDiamon = UserSave.NewUser2List [0].int02;
		} else {
			nowDiamon = 0;
		}
	}
	void Update () {
		if(uILabel != null){
			CoinCheck ();
		}
	}

	/// <summary>
	/// Each frame moves by 1 plus a tenth of the gap, clamped at the target; from 0 to 100 it shows
	/// 11, then 20, and so on.
	/// </summary>
	void CoinCheck(){
		if(nowDiamon < UserSave.NewUser2List[0].int02){
			nowDiamon += 1 + Mathf.Abs(Mathf.Abs(UserSave.NewUser2List[0].int02)-Mathf.Abs(nowDiamon))/10;
			if (nowDiamon > UserSave.NewUser2List[0].int02) {
				nowDiamon = UserSave.NewUser2List[0].int02;
			}
		}
		if(nowDiamon > UserSave.NewUser2List[0].int02){
			nowDiamon -= 1 + Mathf.Abs(Mathf.Abs(UserSave.NewUser2List[0].int02)-Mathf.Abs(nowDiamon))/10;
			if (nowDiamon < UserSave.NewUser2List[0].int02) {
				nowDiamon = UserSave.NewUser2List[0].int02;
			}
		}
		uILabel.text = ((int)nowDiamon).ToString();
	}

	void Init(){
	}
}
