using UnityEngine;

/// <summary>
/// 汎用ダイアログ
/// </summary>
public class DialogDefault : MonoBehaviour {
}
