/*
 * Start gives powerUpRef a new powerUp built from "temp" and three zeros, while Update and fireIt
 * are empty virtual methods that derived classes can override.
 */
using System;
using UnityEngine;

[Serializable]
public class PUGeneric : MonoBehaviour
{
	public powerUp powerUpRef;

	public virtual void Start()
	{
		powerUpRef = new powerUp("temp", 0, 0, 0);
	}

	public virtual void Update()
	{
	}

	public virtual void fireIt()
	{
	}
}
