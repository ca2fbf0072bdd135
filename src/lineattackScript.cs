using UnityEngine;

/// <summary>
/// An in-level line attack: each block, chest or boss it crosses takes its damage; it goes on.
/// </summary>
public class lineattackScript : MonoBehaviour
{
    public int dommage;
}
