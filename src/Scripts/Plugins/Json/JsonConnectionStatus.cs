/*
 * Enumerates the outcomes of a JSON exchange; Success is zero, the default value.
 */
namespace JALNEDOR.Json
{
	/// <summary>
	/// Json通信の状態
	/// </summary>
	public enum JsonConnectionStatus
	{
		Success,
		Failure,
		TimeOut,
		WWWError,
		JsonLack,
		JsonDeserializationFailure
	}
}
