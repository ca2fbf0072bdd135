/*
 * A ball launched along one of four diagonals chosen by its id; it damages block-tagged objects it
 * collides with and, on touching the floor, freezes, sets the "floor" animator flag, snaps to a
 * fixed height and tweens back to the ball origin's x. Start hides the object, init clears the
 * flag and makes the body kinematic, and Update points the visual along the velocity while it
 * flies.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class inGameballTypeBomb : MonoBehaviour
{
	public Rigidbody2D rigidBody;

	public GameObject visualContainer;

	public powerUpLogic powerUpLogicRef;

	private Vector2 shootVector;

	private float multiply;

	private bool isFire;

	private chestInGame ChestRef;

	private BossClass BossRef;

	private BlockClass BlockRef;

	private BombBlockClass BombBlockRef;

	public Animator anim;

	private Vector3 movetoVector;

	public Vector2 dir;

	public float angle;

	public virtual void firePowerUp(int id)
	{
		Debug.Log("Fire back");
		isFire = true;
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		// id 0 gives (-1, 1), 1 gives (-1, -1), 2 gives (1, -1) and 3 gives (1, 1).
		if (id == 0)
		{
			shootVector.x = -1f;
			shootVector.y = 1f;
		}
		if (id == 1)
		{
			shootVector.x = -1f;
			shootVector.y = -1f;
		}
		if (id == 2)
		{
			shootVector.x = 1f;
			shootVector.y = -1f;
		}
		if (id == 3)
		{
			shootVector.x = 1f;
			shootVector.y = 1f;
		}
		// Any other id leaves shootVector as the previous launch set it, or zero on a first
		// launch, which adds no force.
		rigidBody.isKinematic = false;
		// These diagonals are not normalised, so their length is about 1.41 and the push is that
		// much stronger than a unit vector times ballForce.
		rigidBody.AddForce(shootVector * StaticVariables.ballForce);
		isFire = true;
	}

	public virtual void floorCollision()
	{
		Debug.Log("Back to floor");
		rigidBody.isKinematic = true;
		rigidBody.useFullKinematicContacts = true;
		rigidBody.velocity = new Vector2(0f, 0f);
		isFire = false;
		anim.SetBool("floor", true);
		Vector3 position = gameObject.transform.position;
		// The y is set directly before the tween, so the slide back is purely horizontal, from the
		// hit x to ballOrigine.x over 0.5 seconds.
		position.y = 3.56f;
		gameObject.transform.position = position;
		movetoVector = new Vector3(StaticVariables.ballOrigine.x, 3.56f, 0f);
		gameObject.transform.DOMove(movetoVector, 0.5f).SetEase(Ease.InOutQuad);
	}

	public virtual void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag != "floor" && coll.gameObject.tag == "block")
		{
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "floor")
		{
			Debug.Log("collisionFloor");
			floorCollision();
		}
		// Fire-tagged contacts are only logged; they then reach the block check and return.
		if (coll.gameObject.tag == "Fire")
		{
			Debug.Log("touchFire");
		}
		if (!(coll.gameObject.tag == "block"))
		{
			return;
		}
		// The checks are independent, so each matching component on the hit object gets
		// powerUpLogicRef.dommage and its own collisionBlock call.
		if (coll.gameObject.GetComponent<chestInGame>() != null)
		{
			ChestRef = coll.gameObject.GetComponent<chestInGame>();
			ChestRef.collisionDommageValue = powerUpLogicRef.dommage;
			ChestRef.collisionBlock();
		}
		if (coll.gameObject.GetComponent<BossClass>() != null)
		{
			BossRef = coll.gameObject.GetComponent<BossClass>();
			BossRef.collisionDommageValue = powerUpLogicRef.dommage;
			BossRef.collisionBlock();
		}
		if (coll.gameObject.GetComponent<BlockClass>() != null)
		{
			BlockRef = coll.gameObject.GetComponent<BlockClass>();
			BlockRef.collisionDommageValue = powerUpLogicRef.dommage;
			BlockRef.collisionBlock();
		}
		if (coll.gameObject.GetComponent<BombBlockClass>() != null)
		{
			BombBlockRef = coll.gameObject.GetComponent<BombBlockClass>();
			BombBlockRef.collisionDommageValue = powerUpLogicRef.dommage;
			BombBlockRef.collisionBlock();
		}
	}

	public virtual void init()
	{
		anim.SetBool("floor", false);
		// Returning the body to kinematic with zero velocity means firePowerUp's force starts from
		// rest.
		rigidBody.isKinematic = true;
		rigidBody.velocity = new Vector2(0f, 0f);
		rigidBody.useFullKinematicContacts = true;
	}

	public virtual void Start()
	{
		rigidBody.isKinematic = true;
		isFire = false;
		gameObject.SetActive(false);
	}

	public virtual void killIt()
	{
		isFire = false;
		gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (isFire)
		{
			dir = transform.GetComponent<Rigidbody2D>().velocity;
			// Rad2Deg converts radians to degrees, e.g. velocity (1,1) gives 45.
			angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			visualContainer.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
}
