/*
 * Extension methods that turn a 2D object about the Z axis so it faces a point or another
 * transform.
 */
using System;
using UnityEngine;

public static class TransformExtensions
{
    public static void LookAt2D(this Transform self, Transform target, Vector2 forward)
    {
        self.LookAt2D(target.position, forward);
    }

    /// <summary>
    /// 向きを指定した2Dオブジェクトを、指定した座標の方向を向かせる.
    /// </summary>
    /// <param name="self">向きを変えたい対象.</param>
    /// <param name="target">向きたい対象.</param>
    /// <param name="forward">2Dオブジェクトの向き</param>
    public static void LookAt2D(this Transform self, Vector3 target, Vector2 forward)
    {
        float forwardDiffPoint = GetForwardDiffPoint(forward);

        Vector3 diff = target - self.position;

        // The direction's angle in degrees, minus 90 when the sprite faces up: a target straight
        // above an up-facing sprite gives 90 − 90 = 0, so no rotation.
        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        self.rotation = Quaternion.AngleAxis(rot_z - forwardDiffPoint, Vector3.forward);
    }

    /// <summary>
    /// Any forward other than up yields 0.
    /// </summary>
    private static float GetForwardDiffPoint(Vector2 forward)
    {
        if (Vector2.up.Equals(forward))
            return 90;
        if (Vector2.right.Equals(forward))
            return 0;

        return 0;
    }
}
