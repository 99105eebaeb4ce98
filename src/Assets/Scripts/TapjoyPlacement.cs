/*
 * Bridges the Tapjoy SDK to the game's offer wall and currency through static state, so that
 * ShowWall can be called from anywhere. Enabling the component subscribes to SDK events, and a
 * successful connect creates the placement. ShowWall either shows ready content or sets Show and
 * requests content, and the request-success handler then calls ShowWall again. Once content is
 * shown, the next content is requested ahead of time. Dismissing it queries the balance, which is
 * spent in full and added to UserSave.NewUser2List[0].int02.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyPlacement : MonoBehaviour 
{
	//プレースメントオブジェクト
	private static TJPlacement Placement;
	/// <summary>
	/// Set while a spend is in flight; only a successful spend response clears it.
	/// </summary>
	private static bool Exchange;
	/// <summary>
	/// Set while a content request is in flight, so RequestContent does not issue a second one.
	/// </summary>
	private static bool Request;
	/// <summary>
	/// Set when the wall was asked for before content was ready, so the request-success handler
	/// shows it.
	/// </summary>
	public static bool Show;
	//===============================================================================================
	//初期化
	//===============================================================================================
	void OnEnable() 
	{
		Tapjoy.OnConnectSuccess += HandleOnConnectSuccess;
		Tapjoy.OnConnectFailure += HandleOnConnectFailure;

		Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;

		Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;

		//TJPlacementのイベント登録
		TJPlacement.OnRequestSuccess += HandleOnRequestSuccess;
		TJPlacement.OnRequestFailure += HandleOnRequestFailure;
		TJPlacement.OnContentShow += HandleOnContentShow;
		TJPlacement.OnContentDismiss += HandleOnContentDismiss;
	}
	//===============================================================================================
	//後始末、削除
	//===============================================================================================
	void OnDisable() 
	{
		Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;

		Tapjoy.OnSpendCurrencyResponse -= HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure -= HandleSpendCurrencyResponseFailure;

		//削除
		TJPlacement.OnRequestSuccess -= HandleOnRequestSuccess;
		TJPlacement.OnRequestFailure -= HandleOnRequestFailure;
		TJPlacement.OnContentShow -= HandleOnContentShow;
		TJPlacement.OnContentDismiss -= HandleOnContentDismiss;
	}

	//===============================================================================================
	// TapjoyUnityNativeイベント
	//===============================================================================================

	void HandleOnConnectSuccess()
	{
		//プレースメント生成
		Placement = TJPlacement.CreatePlacement("Insufficient Currency");
	}

	void HandleOnConnectFailure()
	{
		Debug.Log("失敗");
	}
	//OfferWall表示前にリクエスト
	private static void RequestContent ()
	{
		if (Request)
			return;
		Request = true;
		if (Placement != null)
			Placement.RequestContent ();
	}

	void HandleOnRequestSuccess (TJPlacement placement)
	{
		Request = false;
		// Show is cleared before calling ShowWall, so ShowWall's not-ready path sets it again only
		// if the content is still not ready.
		if (Show) {
			Show = false;
			ShowWall();
		}
	}
	
	void HandleOnRequestFailure (TJPlacement placement, string error)
	{
		Request = false;
	}

	public static void ShowWall()
	{
		Debug.Log ("test");
		// Does nothing until a connect has created the placement.
		if (Placement != null) {
			if (Placement.IsContentReady ()) {
				//OfferWall表示
				Placement.ShowContent ();
			} else {
				Show = true;
				RequestContent ();
			}
		}
	}
	
	void HandleOnContentShow (TJPlacement placement)
	{
		Show = false;
		// Preloads the next content while the current one is visible, so a later ShowWall may find
		// it ready.
		RequestContent ();
	}
	
	void HandleOnContentDismiss (TJPlacement placement)
	{
		// The balance response triggers the exchange into the game currency.
		Tapjoy.GetCurrencyBalance();
	}

	public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
	{
		Debug.Log ("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
		ExchangeTapPointsToDiamond (balance);
	}
	
	public void HandleGetCurrencyBalanceResponseFailure(string error)
	{
		Debug.Log ("C#: HandleGetCurrencyBalanceResponseFailure: " + error);
	}

	void ExchangeTapPointsToDiamond(int tapPoints)
	{
		if (Exchange)
			return;
		// The whole balance is spent and credited at once; a balance of zero or less does nothing.
		if (tapPoints > 0) {
			Exchange = true; 
			Tapjoy.SpendCurrency (tapPoints);
			// The credit is added as soon as the spend is requested, without waiting for its
			// response.
			UserSave.NewUser2List[0].int02 += tapPoints;
		}
	}

	public void HandleSpendCurrencyResponse(string currencyName, int balance)
	{
		Debug.Log ("C#: HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
		Exchange = false;
	}
	
	public void HandleSpendCurrencyResponseFailure(string error)
	{
		Debug.Log ("C#: HandleSpendCurrencyResponseFailure: " + error);
	}
}
