/*
 * Static access to device and app information from a Java utility class, with no need for a scene
 * instance. The class handle is created lazily and shared by all calls. The typed properties go
 * through CallStaticOrDefault, which returns a fallback such as an empty string, false or -1 when
 * the call throws. Every property access makes a fresh Java call.
 */
using UnityEngine;

namespace Cross.Android {
	public	static	class UserData {

		public	static	string		ClassName		{ get{ return "com.obveza.utility.UserData"; } }

		private	static	AndroidJavaClass		AJC { get; set; }

		/// <summary>
		/// Always false, so CallStaticOrDefault never takes its early return.
		/// </summary>
		private	static	bool		Skip			{ get{ return false; } }

		/// <summary>
		/// Calls the static.
		/// </summary>
		/// <param name="methodName">Method name.</param>
		/// <param name="args">Arguments.</param>
		public	static	void	CallStatic( string methodName, params object[] args ) {

			if( AJC == null ) {
				// Created outside the try, so an error creating the class reaches the caller,
				// while the call itself has its exceptions swallowed.
				AJC	= new AndroidJavaClass( ClassName );
			}

			try {
				AJC.CallStatic( methodName, args );
			} catch {}
		}

		/// <summary>
		/// Calls the static.
		/// </summary>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <param name="methodName">Method name.</param>
		/// <param name="args">Arguments.</param>
		public	static	T		CallStatic<T>( string methodName, params object[] args ) {

			if( AJC == null ) {
				AJC	= new AndroidJavaClass( ClassName );
			}

			// A throwing call leaves ret at default(T), such as null for a string.
			T	ret	= default(T);
			try {
				ret	= AJC.CallStatic<T>( methodName, args );
			} catch {}
			return ret;
		}

		/// <summary>
		/// Calls the static, returning the fallback when skipped or failed.
		/// </summary>
		private	static	T		CallStaticOrDefault<T>( string methodName, T fallback, params object[] args ) {

			if( Skip )	{ return fallback; }

			try {
				// Creation sits inside the try here, so any failure returns the fallback.
				if( AJC == null ) {
					AJC	= new AndroidJavaClass( ClassName );
				}
				return AJC.CallStatic<T>( methodName, args );
			} catch {
				return fallback;
			}
		}

		public	static	string		AdvertisingId			{ get{ return CallStaticOrDefault( "getAdvertisingId", string.Empty ); } }
		public	static	string		DeviceId				{ get{ return CallStaticOrDefault( "getDeviceId", string.Empty ); } }
		public	static	string		DeviceModel				{ get{ return CallStaticOrDefault( "getDeviceModel", string.Empty ); } }
		public	static	string		MacAddress				{ get{ return CallStaticOrDefault( "getMacAddress", string.Empty ); } }
		public	static	string		PackageName				{ get{ return CallStaticOrDefault( "getPackageName", string.Empty ); } }
		public	static	string		CountryCode				{ get{ return CallStaticOrDefault( "getCountryCode", string.Empty ); } }
		public	static	string		CountryCodeSim			{ get{ return CallStaticOrDefault( "getCountryCodeSim", string.Empty ); } }

		public	static	string		CountryCodeSimOrLanguage {
			get {
				string	sim	= CountryCodeSim;
				// Prefers the SIM country code and falls back to CountryCode when that is empty.
				return !string.IsNullOrEmpty( sim ) ? sim : CountryCode;
			}
		}

		/// <summary>
		/// -1 marks a failed lookup.
		/// </summary>
		public	static	int			VersionCode				{ get{ return CallStaticOrDefault( "getVersionCode", -1 ); } }
		public	static	string		VersionName				{ get{ return CallStaticOrDefault( "getVersionName", string.Empty ); } }

		public	static	bool		IsJapanese {
			get {
				string	code	= CountryCode;
				if( string.IsNullOrEmpty( code ) )	{ return false; }
				// Case-insensitive match on jp; an empty code, as from a failed call, gives false.
				return code.ToLower() == "jp";
			}
		}

		public	static	bool	IsExistApplicationFromApplicationName( string applicationName ) {
			// Returns false when the call fails, the same as a negative answer.
			return CallStaticOrDefault( "isExistApplicationFromApplicationName", false, applicationName );
		}

		public	static	bool	IsExistApplicationFromPackageName( string packageName ) {
			return CallStaticOrDefault( "isExistApplicationFromPackageName", false, packageName );
		}

		public	static	string		ExternalStorageDirectory	{ get{ return CallStaticOrDefault( "getExternalStorageDirectory", string.Empty ); } }
		public	static	string		SaveStorageDirectory		{ get{ return CallStaticOrDefault( "getSaveStorageDirectory", string.Empty ); } }

		public	static	string	GetDatabasesDirectory( string dbName ) {
			return CallStaticOrDefault( "getDatabasesDirectory", string.Empty, dbName );
		}
	}
}
