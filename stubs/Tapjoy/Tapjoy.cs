// Stand-in for the Tapjoy Unity plugin (TapjoyUnity.Tapjoy): the SDK connects on a following frame once a script
// listens for it; it keeps the user's currency balance ("Points") that the offerwall raises, and answers balance and
// spend requests through its events on a following frame.
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OnConnectSuccessHandler();
		public delegate void OnConnectFailureHandler();
		public delegate void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance);
		public delegate void OnGetCurrencyBalanceResponseFailureHandler(string error);
		public delegate void OnSpendCurrencyResponseHandler(string currencyName, int balance);
		public delegate void OnSpendCurrencyResponseFailureHandler(string error);

		public const string CurrencyName = "Points";

		private static OnConnectSuccessHandler onConnectSuccess;
		private static bool connecting;
		private static int balance;

		public static event OnConnectSuccessHandler OnConnectSuccess
		{
			add
			{
				onConnectSuccess += value;
				if (connecting) return;
				connecting = true;
				World.NextFrame(() =>
				{
					if (onConnectSuccess != null) onConnectSuccess();
				});
			}
			remove { onConnectSuccess -= value; }
		}
		public static event OnConnectFailureHandler OnConnectFailure;
		public static event OnGetCurrencyBalanceResponseHandler OnGetCurrencyBalanceResponse;
		public static event OnGetCurrencyBalanceResponseFailureHandler OnGetCurrencyBalanceResponseFailure;
		public static event OnSpendCurrencyResponseHandler OnSpendCurrencyResponse;
		public static event OnSpendCurrencyResponseFailureHandler OnSpendCurrencyResponseFailure;

		internal static void Earn(int points) { balance += points; }

		// a new run of the app: the SDK connects again, with the user's balance kept on its server
		internal static void Reset() { onConnectSuccess = null; connecting = false; }

		public static void GetCurrencyBalance()
		{
			World.NextFrame(() =>
			{
				if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse(CurrencyName, balance);
			});
		}

		public static void SpendCurrency(int amount)
		{
			World.NextFrame(() =>
			{
				if (amount > balance)
				{
					if (OnSpendCurrencyResponseFailure != null) OnSpendCurrencyResponseFailure("Balance too low");
					return;
				}
				balance -= amount;
				if (OnSpendCurrencyResponse != null) OnSpendCurrencyResponse(CurrencyName, balance);
			});
		}
	}
}
