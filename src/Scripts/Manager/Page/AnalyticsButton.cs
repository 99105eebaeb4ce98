/*
 * Sends an analytics event with the inspector-set category, action and label whenever OnClick is
 * invoked.
 */
using UnityEngine;

namespace Cross.Android.Analytics
{
	public class AnalyticsButton : MonoBehaviour 
	{
		public string category = "Title";
		public string action = "Click";
		public string label = "Title_Play";
		
		void OnClick() 
		{
			AnalyticsManager.SendEvent(category, action, label);
		}
	}
}
