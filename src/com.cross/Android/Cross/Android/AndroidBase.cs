/*
 * Generic base for Unity-side wrappers of a Java class, typed on the wrapper itself so each
 * subclass gets its own Singleton<T> statics. Each subclass names its Java class. The base lazily
 * creates a Java object and a Java class handle on the singleton instance and routes instance and
 * static calls through them. It returns quietly, or returns default values, when there is no
 * instance, when a handle cannot be made, or when the call throws.
 */
using UnityEngine;

namespace Cross.Android {

	public abstract class AndroidBase<T> : Singleton<T>
	where T : AndroidBase<T> {

		#region I n s t a n c e V a r i a b l e

		protected	const	string					Split	= "_";
		private				AndroidJavaObject	ajo		= null;
		private				AndroidJavaClass	ajc		= null;

		#endregion

		#region M e t h o d
		
		protected	AndroidBase() {}
		
	    #endregion

		#region P r o p e r t y

		private	static	AndroidJavaObject	AJO {
			get{ return Singleton<T>.Instance == null ? null : ((AndroidBase<T>)Singleton<T>.Instance).ajo; }
		}

		protected	static	bool		ExistAndroidJavaObject {
			get {
				if( Singleton<T>.Instance == null )	{ return false; }
				AndroidBase<T>	instance	= Singleton<T>.Instance;
				// Created on the first check and cached; if construction throws, the field stays
				// null, so the next check tries again.
				if( instance.ajo == null ) {
					try {
						instance.ajo	= new AndroidJavaObject( instance.ClassName );
					} catch {
						return false;
					}
				}
				return instance.ajo != null;
			}
		}

		private	static	AndroidJavaObject	AJC {
			// Typed as AndroidJavaObject, which AndroidJavaClass derives from, so CallStatic can
			// be used on it.
			get{ return Singleton<T>.Instance == null ? null : ((AndroidBase<T>)Singleton<T>.Instance).ajc; }
		}

		protected	static	bool		ExistAndroidJavaClass {
			get {
				if( Singleton<T>.Instance == null )	{ return false; }
				AndroidBase<T>	instance	= Singleton<T>.Instance;
				if( instance.ajc == null ) {
					try {
						instance.ajc	= new AndroidJavaClass( instance.ClassName );
					} catch {
						return false;
					}
				}
				return instance.ajc != null;
			}
		}

		/// <summary>
		/// Always false here, so the Skip guards in subclasses never stop a call.
		/// </summary>
		protected	static	bool		Skip { get { return false; } }

		protected	abstract	string			ClassName { get; }

		#endregion

		#region M e t h o d

		protected	static	void			Call( string methodName, params object[] args ) {
			if( AndroidBase<T>.ExistAndroidJavaObject ) {
				try {
					AndroidBase<T>.AJO.Call( methodName, args );
				} catch {}
			}
		}

		protected	static	U				Call<U>( string methodName, params object[] args ) {
			if( !AndroidBase<T>.ExistAndroidJavaObject ) { return default(U); }
			try {
				return AndroidBase<T>.AJO.Call<U>( methodName, args );
			} catch {
				return default(U);
			}
		}

		protected	static	void			CallStatic( string methodName, params object[] args ) {
			if( AndroidBase<T>.ExistAndroidJavaClass ) {
				try {
					AndroidBase<T>.AJC.CallStatic( methodName, args );
				} catch {}
			}
		}

		protected	static	U				CallStatic<U>( string methodName, params object[] args ) {
			if( !AndroidBase<T>.ExistAndroidJavaClass ) { return default(U); }
			try {
				return AndroidBase<T>.AJC.CallStatic<U>( methodName, args );
			} catch {
				return default(U);
			}
		}

		#endregion
	}
}
