/*
 * Boundary wall that spawns a pooled impact visual at every collision contact point. The visual's
 * rotation comes from the contact's x position. At x ≤ -0.4 it turns -90 degrees, at x ≥ 5.5 it
 * turns 90, and in between it turns 180. For example, a contact at x = 6 gives 90.
 */
using System;
using PathologicalGames;
using UnityEngine;

[Serializable]
public class wallCollision : MonoBehaviour
{
	public GameObject collisionContainer;

	public Transform visual;

	public Vector3 direction;

	public int directionForRotation;

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void visualCollision(Vector2 position, int angle)
	{
		// visual holds only the most recently spawned effect.
		visual = PoolManager.Pools["objectPool"].Spawn("wallCollision");
		
		visual.parent = collisionContainer.transform;
		
		visual.Rotate(new Vector3(0f, 0f, angle));
		
		// Only x and y come from the contact point; the pooled object's own z is kept.
		visual.position = new Vector3(position.x, position.y, visual.position.z);
	}

	public void OnCollisionEnter2D(Collision2D collision)
	{
		ContactPoint2D[] contacts = collision.contacts;
		int index = 0;
		int count = contacts.Length;
		while (index < count)
		{
			if (contacts[index].point.x <= -0.4f)
			{
				visualCollision(contacts[index].point, -90);
			}
			if (contacts[index].point.x >= 5.5f)
			{
				visualCollision(contacts[index].point, 90);
			}
			if (contacts[index].point.x > -0.4f && contacts[index].point.x < 5.5f)
			{
				visualCollision(contacts[index].point, 180);
			}
			index++;
		}
	}
}
