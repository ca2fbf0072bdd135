/*
 * A small projectile launched with a sideways offset chosen by its id; it flies under physics,
 * damages any block-tagged object it collides with, and on entering a floor or block trigger
 * freezes in place and plays its "boom" animation. Start hides the object, init resets body and
 * animator, firePowerUp launches it, Update turns the visual to face its flight direction, and
 * killIt hides it again.
 */
using System;
using UnityEngine;

[Serializable]
public class inGameBombPU : MonoBehaviour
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

	public Vector2 dir;

	public float angle;

	/// <summary>
	/// id 0 shifts the aim 0.1 left, id 2 shifts it 0.1 right, and any other id keeps the shared
	/// shot direction; e.g. vectorShoot (0.5, 0.8) with id 0 gives (0.4, 0.8).
	/// </summary>
	public virtual void firePowerUp(int id)
	{
		isFire = true;
		shootVector = StaticVariables.vectorShoot;
		// The position is local, so each launch starts 0.2 above the parent's origin.
		gameObject.transform.localPosition = new Vector3(0f, 0.2f, 0f);
		if (id == 0)
		{
			shootVector.x -= 0.1f;
		}
		if (id == 1)
		{
		}
		if (id == 2)
		{
			shootVector.x += 0.1f;
		}
		rigidBody.isKinematic = false;
		rigidBody.AddForce(shootVector * StaticVariables.ballForce);
		// A second, much smaller push along the same vector adds to the ballForce push above.
		rigidBody.AddForce(shootVector * 0.02f);
		isFire = true;
	}

	public virtual void boom()
	{
		// Making the body kinematic and zeroing its velocity stops it where it is, and clearing
		// isFire freezes the visual's rotation.
		rigidBody.isKinematic = true;
		rigidBody.useFullKinematicContacts = true;
		rigidBody.velocity = new Vector2(0f, 0f);
		isFire = false;
		anim.SetBool("boom", true);
	}

	public virtual void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "floor" || coll.gameObject.tag == "block")
		{
			boom();
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "floor")
		{
		}
		if (!(coll.gameObject.tag == "block"))
		{
			return;
		}
		// The four checks are independent, so an object carrying several of these components has
		// each one given powerUpLogicRef.dommage and its own collisionBlock call.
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
		anim.SetBool("boom", false);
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
			angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			visualContainer.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
}
