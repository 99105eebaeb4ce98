/*
 * Predicts where a body is after a given time under constant gravity, as start + v0·t +
 * ½·g·scale·t², with no other forces applied.
 */
namespace WelneNix.Unity.Util
{
    using UnityEngine;

    public static class TrajectoryCalculate
    {
        public static Vector3 Force(Vector3 start, Vector3 force, float mass, Vector3 gravity, float gravityScale, float time)
        {
            // Velocity V0
            float v0x = force.x / mass * Time.fixedDeltaTime;
            float v0y = force.y / mass * Time.fixedDeltaTime;
            float v0z = force.z / mass * Time.fixedDeltaTime;

            // GravityPower G
            float gx = gravity.x * 0.5f * gravityScale;
            float gy = gravity.y * 0.5f * gravityScale;
            float gz = gravity.z * 0.5f * gravityScale;

            // Xt = X0t + (1/2)Gt^2
            float x = v0x * time + gx * Mathf.Pow(time, 2);
            float y = v0y * time + gy * Mathf.Pow(time, 2);
            float z = v0z * time + gz * Mathf.Pow(time, 2);

            return start + new Vector3(x, y, z);
        }

        /// <summary>
        /// Same formula, starting from a known velocity instead of a force.
        /// </summary>
        public static Vector3 Velocity(Vector3 start, Vector3 velocity, Vector3 gravity, float gravityScale, float time)
        {
            // GravityPower G
            float gx = gravity.x * 0.5f * gravityScale;
            float gy = gravity.y * 0.5f * gravityScale;
            float gz = gravity.z * 0.5f * gravityScale;

            // Xt = X0t + (1/2)Gt^2
            float x = velocity.x * time + gx * Mathf.Pow(time, 2);
            float y = velocity.y * time + gy * Mathf.Pow(time, 2);
            float z = velocity.z * time + gz * Mathf.Pow(time, 2);

            return start + new Vector3(x, y, z);
        }
    }
}
