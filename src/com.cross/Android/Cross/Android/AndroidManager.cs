/*
 * SingletonDontDestroy component whose private Finish method quits the application.
 */
using UnityEngine;

namespace Cross.Android {

	/// <summary>
	/// Android manager.
	/// </summary>
	public class AndroidManager : SingletonDontDestroy<AndroidManager> {

		#region M e t h o d

		private	void	Finish() {
			Application.Quit();
		}

		#endregion
	}
}
