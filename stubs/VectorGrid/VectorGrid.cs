// Stand-in for the background grid renderer (VectorGrid component): it draws nothing.
using UnityEngine;

public class VectorGrid : MonoBehaviour
{
    public void AddGridForce(Vector3 position, float force, float radius, Color color, bool hasColor) { }
}
