/*
 * Shows the saved asset1 balance in a UILabel and counts toward changes instead of jumping.
 * OnEnable fetches the label if none is assigned and snaps nowCoin to the saved value. Each Update
 * then steps nowCoin closer and prints it truncated to an int.
 */
using UnityEngine;

public class HaveAsset1UILabelSet : MonoBehaviour
{
	[SerializeField]
	private UILabel uILabel;

	private float nowCoin;

	private void OnEnable()
	{
		if (uILabel == null)
		{
			uILabel = base.gameObject.GetComponent<UILabel>();
		}
		if (uILabel != null)
		{
			uILabel.text = UserSave.NewUser2List[0].status_asset1.ToString();
		}
		nowCoin = UserSave.NewUser2List[0].status_asset1;
	}

	private void Update()
	{
		if (uILabel != null)
		{
			CoinCheck();
		}
	}

	private void CoinCheck()
	{
		if (nowCoin < UserSave.NewUser2List[0].status_asset1)
		{
			// The step is 1 plus a tenth of the gap. From 0 toward 100 the first step is 11 and
			// the next is 9.9, giving 20.9; the clamp below stops overshoot.
			nowCoin += 1f + Mathf.Abs(Mathf.Abs(UserSave.NewUser2List[0].status_asset1) - Mathf.Abs(nowCoin)) / 10f;
			if (nowCoin > (float)UserSave.NewUser2List[0].status_asset1)
			{
				nowCoin = UserSave.NewUser2List[0].status_asset1;
			}
		}
		if (nowCoin > UserSave.NewUser2List[0].status_asset1)
		{
			nowCoin -= 1f + Mathf.Abs(Mathf.Abs(UserSave.NewUser2List[0].status_asset1) - Mathf.Abs(nowCoin)) / 10f;
			if (nowCoin < (float)UserSave.NewUser2List[0].status_asset1)
			{
				nowCoin = UserSave.NewUser2List[0].status_asset1;
			}
		}
		uILabel.text = ((int)nowCoin).ToString();
	}
}
