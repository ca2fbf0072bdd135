/*
 * Empty component with only a parameterless constructor and no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class flyingController : MonoBehaviour
{
	public flyingController()
	{
	}
}
