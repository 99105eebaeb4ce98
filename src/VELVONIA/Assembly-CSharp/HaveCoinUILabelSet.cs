/*
 * Displays UserSave.StatusCoin in a UILabel. OnEnable snaps the shown value to it, and each frame
 * the float nowCoin then eases toward it and is printed as a truncated int.
 */
using UnityEngine;

public class HaveCoinUILabelSet : MonoBehaviour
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
			uILabel.text = UserSave.StatusCoin.ToString();
		}
		nowCoin = UserSave.StatusCoin;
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
		if (nowCoin < UserSave.StatusCoin)
		{
			nowCoin += 1f + Mathf.Abs(Mathf.Abs(UserSave.StatusCoin) - Mathf.Abs(nowCoin)) / 10f;
			if (nowCoin > (float)UserSave.StatusCoin)
			{
				nowCoin = UserSave.StatusCoin;
			}
		}
		if (nowCoin > (float)UserSave.StatusCoin)
		{
			// Falling counts mirror rising ones. From 50 down to 0 the first step is 1 + 50/10 =
			// 6, leaving 44; the clamp stops exactly at the target.
			nowCoin -= 1f + Mathf.Abs(Mathf.Abs(UserSave.StatusCoin) - Mathf.Abs(nowCoin)) / 10f;
			if (nowCoin < (float)UserSave.StatusCoin)
			{
				nowCoin = UserSave.StatusCoin;
			}
		}
		uILabel.text = ((int)nowCoin).ToString();
	}
}
