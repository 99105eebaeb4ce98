using UnityEngine;

/// <summary>
/// 共通サービス
/// </summary>
public class Service {
}
