/*
 * Schedules local notifications through a Java notification object from two Inspector lists, one
 * used when the country code is JP and one otherwise, and keeps a user on/off switch in
 * PlayerPrefs. The lifecycle hooks always cancel first. Then, if the switch is on, they reschedule
 * when the app pauses or quits, and a resume leaves everything cancelled. Each entry's delay text
 * and unit are turned into an absolute UTC time in milliseconds at the moment of scheduling.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Cross.Android {
	public class Notification : AndroidBase<Notification> {

		#region C o n s t a n t

		/// <summary>
		/// PlayerPrefs key that stores the switch as 1 or 0.
		/// </summary>
		public	const	string		UseKey	= "Notification.UseKey";

		#endregion

		#region I n s t a n c e V a r i a b l e
		
		[SerializeField]
		private List<Notification.Parameter>		jpParameter;
		[SerializeField]
		private List<Notification.Parameter>		usParameter;
		[SerializeField]
		private bool								use	= true;

		#endregion

		#region A n d r o i d B a s e

		protected	override	string ClassName { get { return "com.obveza.notification.Notification"; } }

		#endregion

		#region S t a t i c P r o p e r t y

		/// <summary>
		/// Gets the current time in millis.
		/// </summary>
		/// <returns>The current time in millis.</returns>
		private	static long CurrentTimeMillis { get{ return (long) ( DateTime.UtcNow - new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc ) ).TotalMilliseconds; } }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Cross.Android.Notification"/> use.
		/// </summary>
		/// <value><c>true</c> if use; otherwise, <c>false</c>.</value>
		public	static bool Use {
			get {
				if( Singleton<Notification>.Instance == null ) { return false; }
				// Re-reads PlayerPrefs on every get, using the field as the fallback, and caches
				// the result in the field.
				Singleton<Notification>.Instance.use	= PlayerPrefs.GetInt( UseKey, Singleton<Notification>.Instance.use ? 1 : 0 ) == 1;
				return Singleton<Notification>.Instance.use;
			}
			set {
				// Schedules or cancels before storing, so the change applies at once; Save writes
				// it to disk immediately.
				if( value ) {
					SetNotification();
				} else {
					CancelNotification();
				}
				PlayerPrefs.SetInt( UseKey, value ? 1 : 0 );
				PlayerPrefs.Save();
				Singleton<Notification>.Instance.use	= value;
			}
		}

		#endregion

		#region M o n o B e h a v i o u r

		private	void	Start() {

			// Clears notifications scheduled by an earlier pause or quit, so none stay pending
			// once the app is running.
			if( Use ) {
				CancelNotification();
			}
		}

		private	void	OnApplicationPause( bool pause ) {

			// まずはキャンセル
			CancelNotification();

			// Only pausing schedules; resuming keeps the cancel above, so nothing stays pending
			// while the app is in the foreground.
			if( Use ) {
				if( pause ) {
					SetNotification();
				}
			}
		}

		private	void	OnApplicationQuit() {

			CancelNotification();

			if( Use ) {
				SetNotification();
			}
		}

		#endregion

		#region S t a t i c M e t h o d

		/// <summary>
		/// Sets the notification.
		/// </summary>
		private	static	void SetNotification() {
			if( Singleton<Notification>.Instance == null ) { return; }

			List<Notification.Parameter>	parameter	= null;
			// CountryCode.JP.ToString() yields the enum member name, so this compares
			// Utility.CountryCode with "JP" exactly, case included.
			if( Utility.CountryCode == CountryCode.JP.ToString() ) {
				parameter	= Singleton<Notification>.Instance.jpParameter;
			} else {
				parameter	= Singleton<Notification>.Instance.usParameter;
			}
			if( parameter == null || parameter.Count <= 0 ) {
				return;
			}
			for( int i = 0, ni = parameter.Count; i < ni; i++ ) {
				if( parameter[i] == null ) {
					continue;
				}
				Parameter param	= parameter[i];
				// Init recomputes when and time from the current clock, so each delay counts from
				// this call.
				param.Init();
				SetNotificationSchedule( param.id, param.ticker, param.title, param.text, param.when, param.time );
			}
		}

		/// <summary>
		/// Cancels the notification.
		/// </summary>
		private	static	void CancelNotification() {
			if( Singleton<Notification>.Instance == null ) { return; }

			// Cancels everything first, then cancels each listed id's schedule separately.
			CancelNotificationAll();

			List<Notification.Parameter>	parameter	= null;
			if( Utility.CountryCode == CountryCode.JP.ToString() ) {
				parameter	= Singleton<Notification>.Instance.jpParameter;
			} else {
				parameter	= Singleton<Notification>.Instance.usParameter;
			}
			if( parameter == null || parameter.Count <= 0 ) {
				return;
			}
			for( int i = 0, ni = parameter.Count; i < ni; i++ ) {
				if( parameter[i] == null ) {
					continue;
				}
				Parameter param	= parameter[i];
				CancelNotificationSchedule( param.id );
			}
		}

		/// <summary>
		/// Sets the notification schedule.
		/// </summary>
		/// <param name="parameter">Parameter.</param>
		public	static	void SetNotificationSchedule( Notification.Parameter parameter ) {
			if( parameter == null ) { return; }
			// Uses the stored when and time as they are, without calling Init.
			SetNotificationSchedule( parameter.id, parameter.ticker, parameter.title, parameter.text, parameter.when, parameter.time );
		}

		/// <summary>
		/// Sets the notification schedule.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="ticker">Ticker.</param>
		/// <param name="title">Title.</param>
		/// <param name="text">Text.</param>
		/// <param name="delay">Delay.</param>
		public	static	void SetNotificationSchedule( int id, string ticker, string title, string text, long delay ) {

			//現在時刻の取得（ミリ秒）
			long	now_time= CurrentTimeMillis + delay;

			// UTC基準の時刻(ミリ秒)
			SetNotificationSchedule( id, ticker, title, text, now_time, now_time );
		}

		/// <summary>
		/// Sets the notification schedule.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="ticker">Ticker.</param>
		/// <param name="title">Title.</param>
		/// <param name="text">Text.</param>
		/// <param name="when">When.</param>
		/// <param name="time">Time.</param>
		public	static	void SetNotificationSchedule( int id, string ticker, string title, string text, long when, long time ) {

			// Every public wrapper returns silently when the Java object can't be created.
			if( !Notification.ExistAndroidJavaObject )	{ return; }
			if( Notification.Skip )	{ return; }

			Notification.Call( "setNotificationSchedule", id, ticker, title, text, when, time );
		}

		/// <summary>
		/// Cancels the notification all.
		/// </summary>
		public	static	void CancelNotificationAll() {

			if( !Notification.ExistAndroidJavaObject )	{ return; }
			if( Notification.Skip )	{ return; }

			Notification.Call( "cancelNotificationAll" );
		}

		/// <summary>
		/// Cancels the notification.
		/// </summary>
		/// <param name="id">Identifier.</param>
		public	static	void CancelNotification( int id ) {

			if( !Notification.ExistAndroidJavaObject )	{ return; }
			if( Notification.Skip )	{ return; }

			Notification.Call( "cancelNotification", id );
		}

		/// <summary>
		/// Cancels the notification schedule.
		/// </summary>
		/// <param name="id">Identifier.</param>
		public	static	void CancelNotificationSchedule( int id ) {

			if( !Notification.ExistAndroidJavaObject )	{ return; }
			if( Notification.Skip )	{ return; }

			Notification.Call( "cancelNotificationSchedule", id );
		}

		#endregion

		[Serializable]
		public class Parameter {

			public	int					id;
			public	string				ticker;
			public	string				title;
			public	string				text;
			/// <summary>
			/// Delay amount as text, read by Init together with delayType; empty or non-numeric
			/// text leaves when and time unchanged.
			/// </summary>
			public	string				delay;
			public	DelayType			delayType;
			/// <summary>
			/// The constructors and Init set these from CurrentTimeMillis plus a delay, so they are
			/// in milliseconds since 1970 UTC; Init overwrites both.
			/// </summary>
			public	long				when;
			public	long				time;

			public Parameter( int id, string ticker, string title, string text, long delay ) {
				this.id				= id;
				this.ticker			= ticker;
				this.title			= title;
				this.text			= text;
				// The delay text field is not set here, so a later Init leaves these times as they
				// were computed.
				long	now_time	= CurrentTimeMillis + delay;
				this.when			= now_time;
				this.time			= now_time;
			}

			public Parameter( int id, string ticker, string title, string text, long when, long time ) {
				this.id				= id;
				this.ticker			= ticker;
				this.title			= title;
				this.text			= text;
				this.when			= when;
				this.time			= time;
			}

			public	void Init() {

				long	delay	= 0L;
				if( !string.IsNullOrEmpty( this.delay ) ) {

					// The parsed amount is scaled to milliseconds by its unit: "2" with Hour gives
					// 2 × 3,600,000 = 7,200,000.
					if( long.TryParse( this.delay, out delay ) ) {

						switch( this.delayType ) {

						case DelayType.Second:
							delay	*= 1000L;
							break;

						case DelayType.Minute:
							delay	*= 1000L * 60L;
							break;

						case DelayType.Hour:
							delay	*= 1000L * 60L * 60L;
							break;

						case DelayType.Day:
							delay	*= 1000L * 60L * 60L * 24L;
							break;

						case DelayType.Week:
							delay	*= 1000L * 60L * 60L * 24L * 7L;
							break;

						case DelayType.Month:
							// A month counts as a fixed 30 days.
							delay	*= 1000L * 60L * 60L * 24L * 30L;
							break;

						case DelayType.Year:
							DateTime	now	= DateTime.UtcNow;
							// Years go through the calendar, so leap days count: one year from a
							// date before a leap day spans 366 days.
							delay	= (long) ( now.AddYears( (int) delay ) - now ).TotalMilliseconds;
							break;
						}

						long	now_time	= CurrentTimeMillis + delay;
						this.when			= now_time;
						this.time			= now_time;
					}
				}
			}

			public	enum	DelayType {

				/// <summary>
				/// Second is the default for a new or unset entry, because it is the first member.
				/// </summary>
				Second,
				Minute,
				Hour,
				Day,
				Week,
				Month,
				Year,
			}
		}
	}
}
