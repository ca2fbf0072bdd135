/*
 * Holds inspector-set firing values: a fire strength of 500 and red as the next color by default.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour
{
    public float fireStrength = 500;
    public Color nextColor = Color.red;
}
