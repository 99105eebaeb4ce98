using UnityEngine;

/// <summary>
/// 受信処理やそれに付随する記録処理等
/// </summary>
public class Receiver {
}
