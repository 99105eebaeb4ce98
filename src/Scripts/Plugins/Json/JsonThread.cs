using UnityEngine;

namespace JALNEDOR.Json
{
	/// <summary>
	/// Json通信用のコルーチン実行先
	/// </summary>
	public class JsonThread : MonoBehaviour
	{
	}
}
