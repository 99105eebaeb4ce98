using UnityEngine;

namespace JALNEDOR
{
	public class Url : ScriptableObject
	{
		#region variable

		static Url _instance;
		[SerializeField]
		Environment _user;
		[SerializeField]
		Environment _purchase;

		#endregion variable

		#region class

		[System.Serializable]
		public class Environment
		{
			public Platform _android;
			public Platform _ios;
						
			[System.Serializable]
			public class Platform
			{
				public bool _testMode;
				[TextArea]
				public string _production;
				[TextArea]
				public string _testing;
			}

			public string Url
			{
				get
				{
					Platform platform;
					
					#if UNITY_ANDROID
					platform = _android;
					#else
					platform = _ios;
					#endif
					
					if(platform._testMode)
					{
						return platform._testing;
					}
					else
					{
						return platform._production;
					}
				}
			}
		}

		#endregion class
				
		#region property

		public static Url Instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = Resources.Load<Url>("Url");
				}

				return _instance;
			}
		}

		#endregion property

		#region method

		public static string User(string add)
		{
			return Instance._user.Url + "/" + add;
		}

		public static string Purchase(string add)
		{
			return Instance._purchase.Url + "/" + add;
		}

		#endregion method
	}
}
