/*
 * Maps drawable names to integer resource IDs, with none as zero.
 */
namespace Cross.Android {

	public	static	class R {

		public	enum drawable {
			none				= 0,
			ic_dialog_alert		= 17301543,
		}
	}
}
