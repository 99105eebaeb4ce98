/*
 * Button handlers that nudge BrickManager's static debug speed values up or down by fixed steps
 * and flip its two debug flags. No bounds are applied here, so repeated presses can push a value
 * to zero or below.
 */
using UnityEngine;

public class DebugButton : MonoBehaviour
{
    public void DebugMaxSpeedUp()
    {
        BrickManager.DebugMaxSpeed += 0.1f;
    }

    public void DebugMaxSpeedDown()
    {
        BrickManager.DebugMaxSpeed -= 0.1f;
    }

    public void DebugNowSpeedUp()
    {
        BrickManager.DebugNowSpeed += 0.01f;
    }

    public void DebugNowSpeedDown()
    {
        BrickManager.DebugNowSpeed -= 0.01f;
    }

    public void DebugAddSpeedUp()
    {
        // ShootBall multiplies ballSpeed2 by DebugAddSpeed on each hit, which is why this step is
        // so small.
        BrickManager.DebugAddSpeed += 0.001f;
    }

    public void DebugAddSpeedDown()
    {
        BrickManager.DebugAddSpeed -= 0.001f;
    }

    public void DebuMenuButton()
    {
        BrickManager.DebugMenuFlg = !BrickManager.DebugMenuFlg;
    }

    public void DebuBarrierButton()
    {
        BrickManager.DebugBarrierFlg = !BrickManager.DebugBarrierFlg;
    }
}
