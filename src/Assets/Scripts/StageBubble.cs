using UnityEngine;

public partial class StageBubble : MonoBehaviour
{
    public static string MapGimmick;                            //マップギミック
    public static string MapFloor;                              //マップの床


    public static int SkillMax;                                 //スキルの数
    public static int Star2;                                    //星2の条件の数
    public static int Star3;                                    //星3の条件の数
}
