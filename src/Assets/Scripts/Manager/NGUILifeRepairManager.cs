/*
 * Keeps LifeWatchLimit in PlayerPrefs; reads give 0 until it is first set.
 */
using UnityEngine;

public class NGUILifeRepairManager : MonoBehaviour
{
    public const string LifeWatchLimitSave = "LifeWatchLimitSave";

    public static int LifeWatchLimit
    {
        get { return PlayerPrefs.GetInt(LifeWatchLimitSave); }
        set { PlayerPrefs.SetInt(LifeWatchLimitSave, value); }
    }
}
