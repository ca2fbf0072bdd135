/*
 * Turns its GameObject on as soon as Start runs, and offers activate and deactivate to switch the
 * whole GameObject on and off.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerUpGlobal : MonoBehaviour
{
	public int dommageAmount;

	public virtual void Start()
	{
		activate();
	}

	public virtual void deactivate()
	{
		gameObject.SetActive(false);
	}

	public virtual void activate()
	{
		gameObject.SetActive(true);
	}
}
