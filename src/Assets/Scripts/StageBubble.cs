using UnityEngine;

public partial class StageBubble : MonoBehaviour
{
    public static string MapFloor;                              //マップの床


}
