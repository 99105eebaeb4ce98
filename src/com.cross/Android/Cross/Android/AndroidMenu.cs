/*
 * Supplies the Java class name that AndroidMenu's static calls bind to.
 */
using UnityEngine;

namespace Cross.Android {

	public partial class AndroidMenu : AndroidBase<AndroidMenu> {

		#region A n d r o i d B a s e

		protected	override	string ClassName { get { return "com.obveza.utility.MenuActivity"; } }

		#endregion
	}
}
