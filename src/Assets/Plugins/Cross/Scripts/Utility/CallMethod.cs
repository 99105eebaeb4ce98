/*
 * Empty serializable class in the Cross namespace that declares no fields or methods.
 */
namespace Cross {

	[System.Serializable]
	public class CallMethod {
	}
}
