/*
 * Empty component with no fields or methods.
 */
using UnityEngine;

[System.Serializable]
public class notification : MonoBehaviour
{
}
