// Stand-in for Google Analytics for Unity v3 (GoogleAnalyticsV3): a logged hit is printed,
// e.g. "[analytics] transaction wanwansheep_diamond_1 wanwansheep_diamond_1 120 JPY".
using UnityEngine;

namespace GoogleAnalytics
{
	public class GoogleAnalyticsV3
	{
		public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

		public void LogTransaction(string transID, string affiliation, double revenue, double tax, double shipping, string currencyCode)
		{
			Debug.Log("[analytics] transaction " + transID + " " + affiliation + " " + revenue + " " + currencyCode);
		}
	}
}
