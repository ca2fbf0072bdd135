/*
 * Returns predicted 2D positions for a body launched at a given velocity, stepping with sub-steps
 * of the fixed timestep and the body's gravity scale.
 */
using UnityEngine;

public class trajectoryPrediction : MonoBehaviour
{
    public virtual Vector2[] returnPlot(Rigidbody2D rigidbody,Vector2 pos, Vector2 velocity, int steps)
    {
        // Negative steps give an empty result with no iterations.
        Vector2[] results = new Vector2[Mathf.Max(steps, 0)];
        float timestep = Time.fixedDeltaTime / Physics2D.velocityIterations;
        Vector2 gravityAccel = Physics2D.gravity * rigidbody.gravityScale * timestep * timestep;

        Vector2 moveStep = velocity * timestep;

        for (int i = 0; i < steps; ++i)
        {
            // Gravity per sub-step is g · scale · dt², added to the displacement before each move.
            moveStep += gravityAccel;
            pos += moveStep;
            results[i] = pos;
        }


        return results;
    }
}
