/*
 * A piercing projectile that holds its line through blocks: it records position and velocity every
 * physics step, and on a block hit it rolls the body back to that record, ignores further contact
 * with that collider, zeroes its velocity and relaunches along the shot direction in LateUpdate.
 * Its life starts at powerUpLogicRef.dommage and loses the HP of each block hit; below zero, or on
 * touching the floor, killIt hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class inGameF3 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;

	public Rigidbody2D rigidBody;

	public GameObject visualContainer;

	public Collider2D SelfCollider;

	private Vector2 shootVector;

	private float multiply;

	private bool isFire;

	private chestInGame ChestRef;

	private BossClass BossRef;

	private BlockClass BlockRef;

	private BombBlockClass BombBlockRef;

	private bool isCollide;

	private int PUlife;

	private Vector2 zerovector;

	private Vector2 lastPosition;

	private Vector2 lastVelocity;

	private float lastAngularVelocity;

	public Transform rootTransform;

	public Vector2 dir;

	public float angle;

	public inGameF3()
	{
		zerovector = new Vector2(0f, 0f);
	}

	public virtual void firePowerUp()
	{
		rigidBody.isKinematic = false;
		rigidBody.AddForce(StaticVariables.vectorShoot * StaticVariables.ballForce);
		isFire = true;
		PUlife = powerUpLogicRef.dommage;
	}

	/// <summary>
	/// This snapshot from the last physics step is what plugVelocity restores, undoing the bounce
	/// applied on contact.
	/// </summary>
	public virtual void FixedUpdate()
	{
		lastPosition = rootTransform.position;
		lastVelocity = rigidBody.velocity;
		lastAngularVelocity = rigidBody.angularVelocity;
	}

	public virtual void plugVelocity(Collider2D quelCollider)
	{
		rootTransform.position = lastPosition;
		rigidBody.velocity = lastVelocity;
		rigidBody.angularVelocity = lastAngularVelocity;
		// From here on the two colliders pass through each other, so this projectile cannot hit
		// the same block twice.
		Physics2D.IgnoreCollision(SelfCollider, quelCollider);
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "floor")
		{
			killIt();
		}
		// A floor hit has already hidden the object; the tag check below then returns.
		if (!(coll.gameObject.tag == "block"))
		{
			return;
		}
		if (coll.gameObject.GetComponent<chestInGame>() != null)
		{
			ChestRef = coll.gameObject.GetComponent<chestInGame>();
			ChestRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= ChestRef.HP;
			ChestRef.collisionBlock();
			// Called once per matching component, so an object with several of these components is
			// also charged each one's HP.
			plugVelocity(coll.collider);
		}
		if (coll.gameObject.GetComponent<BossClass>() != null)
		{
			BossRef = coll.gameObject.GetComponent<BossClass>();
			BossRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= BossRef.HP;
			BossRef.collisionBlock();
			plugVelocity(coll.collider);
		}
		if (coll.gameObject.GetComponent<BlockClass>() != null)
		{
			BlockRef = coll.gameObject.GetComponent<BlockClass>();
			BlockRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= BlockRef.HP;
			BlockRef.collisionBlock();
			plugVelocity(coll.collider);
		}
		if (coll.gameObject.GetComponent<BombBlockClass>() != null)
		{
			BombBlockRef = coll.gameObject.GetComponent<BombBlockClass>();
			BombBlockRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= BombBlockRef.HP;
			BombBlockRef.collisionBlock();
			plugVelocity(coll.collider);
		}
		// The test is strict: life of exactly 0 continues, e.g. dommage 6 against a block with HP
		// 6.
		if (PUlife < 0)
		{
			killIt();
			return;
		}
		// Velocity is zeroed after plugVelocity restored it, and LateUpdate then applies the full
		// shot force again, so each surviving hit restarts the projectile with the same push along
		// vectorShoot as at launch.
		rigidBody.velocity = zerovector;
		isCollide = true;
	}

	public virtual void Start()
	{
		isFire = false;
	}

	public virtual void LateUpdate()
	{
		if (isCollide)
		{
			// The force is added outside the physics step and acts on the next one, after the
			// zeroing above.
			rigidBody.AddForce(StaticVariables.vectorShoot * StaticVariables.ballForce);
			isCollide = false;
		}
	}

	public virtual void killIt()
	{
		rigidBody.isKinematic = true;
		isFire = false;
		gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (isFire)
		{
			dir = rigidBody.velocity;
			angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			visualContainer.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
}
