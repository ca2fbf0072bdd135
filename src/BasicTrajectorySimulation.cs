/*
 * Predicts a 2D projectile path by splitting the fixed timestep into velocityIterations sub-steps
 * and, on each sub-step, adding gravity to the displacement before moving the position.
 */
using UnityEngine;

public class BasicTrajectorySimulation : MonoBehaviour
{
    public virtual Vector2[] returnPlot(Rigidbody2D rigidbody, Vector2 pos, Vector2 velocity, int steps)
    {
        // A negative step count gives an empty array, and the loop below does not run.
        Vector2[] results = new Vector2[Mathf.Max(steps, 0)];
        float timestep = Time.fixedDeltaTime / Physics2D.velocityIterations;
        Vector2 gravityAccel = Physics2D.gravity * rigidbody.gravityScale * timestep * timestep;

        Vector2 moveStep = velocity * timestep;

        for (int i = 0; i < steps; ++i)
        {
            // Gravity is added before the move, so the first point already curves. For example, if
            // fixedDeltaTime is 0.02 and velocityIterations is 8, each sub-step is 0.0025 s.
            moveStep += gravityAccel;
            pos += moveStep;
            results[i] = pos;
        }


        return results;
    }
}
