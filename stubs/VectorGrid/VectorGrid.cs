// Stand-in for the background grid renderer (VectorGrid component): it draws nothing; AddGridForce
// counts the pushes and keeps the last one's position for tests.
using UnityEngine;

public class VectorGrid : MonoBehaviour
{
    public int forceCount;
    public Vector3 lastForcePosition;

    public void AddGridForce(Vector3 position, float force, float radius, Color color, bool hasColor)
    {
        forceCount++;
        lastForcePosition = position;
    }
}
