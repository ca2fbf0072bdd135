/*
 * Breakable wall segment. A trigger from an object tagged "wallBreacker" deactivates it. Each
 * contact point of a collision spawns a pooled impact visual under collisionContainer. The visual
 * is rotated 0 or 180 degrees by which side of the wall the other body is on.
 */
using System;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class wallBlockCollision : MonoBehaviour
{
	public GameObject collisionContainer;
	
	public SpriteRenderer wallVisual;

	public Vector2 direction;
	
	public void Start()
	{
		
	}

	public void Update()
	{
	}

	public void killIt()
	{
		gameObject.SetActive(false);
	}

	public void visualCollision(Vector2 position, int angle)
	{
		Transform visual = PoolManager.Pools["objectPool"].Spawn("wallCollision");
		visual.parent = collisionContainer.transform;
		visual.position = position;
		Vector3 visualPosition = visual.position;
		// The visual is pushed to z = -5 in front of the wall.
		visualPosition.z = -5f;
		visual.position = visualPosition;
		visual.Rotate(new Vector3(0f, 0f, angle));
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "wallBreacker")
		{
			killIt();
		}
	}

	public void OnCollisionEnter2D(Collision2D collision)
	{
		ContactPoint2D[] contacts = collision.contacts;
		int index = 0;
		int count = contacts.Length;
		while (index < count)
		{
			// direction is a Vector2, so the z difference is dropped and only the x and y of
			// forward affect the dot product.
			direction = collision.transform.position - transform.position;
			if (Vector3.Dot(transform.forward, direction) > 0f)
			{
				visualCollision(contacts[index].point, 0);
			}
			else
			{
				visualCollision(contacts[index].point, 180);
			}
			index++;
		}
	}
}
