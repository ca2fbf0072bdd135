/*
 * Each frame while its Rigidbody2D is simulated, pushes a force into the shared VectorGrid at this
 * object's position, using the configured scale, radius and optional colour; Start looks up the
 * grid and the body, so both must exist before the first Update.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerUpGridConnection : MonoBehaviour
{
	public VectorGrid grid;

	public Color m_Color;

	public float m_Radius;

	public float m_ForceScale;

	public bool m_HasColor;

	public Rigidbody2D rigidBodyComponent;

	public virtual void Start()
	{
		grid = StaticLocation.grid;
		rigidBodyComponent = GetComponent<Rigidbody2D>();
	}

	public virtual void Update()
	{
		// A kinematic body, as the projectiles use while idle or stopped, leaves the grid
		// undisturbed.
		if (!rigidBodyComponent.isKinematic)
		{
			grid.AddGridForce(transform.position, m_ForceScale, m_Radius, m_Color, m_HasColor);
		}
	}
}
