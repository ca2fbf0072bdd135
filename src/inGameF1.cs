/*
 * A piercing projectile launched along the shared shot direction whose life starts at
 * powerUpLogicRef.dommage and drops by the HP of each block it hits; it dies on touching the floor
 * or once its life falls below zero. killIt is a coroutine that swaps the picture for the
 * explosion object, plays a sound and hides the object one second later. Update keeps the visual
 * pointed along the current velocity.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class inGameF1 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;

	public Rigidbody2D rigidBody;

	public GameObject visualContainer;

	private Vector2 shootVector;

	private float multiply;

	private bool isFire;

	private chestInGame ChestRef;

	private BossClass BossRef;

	private BlockClass BlockRef;

	private BombBlockClass BombBlockRef;

	private int PUlife;

	private bool isCollide;

	private Vector2 zerovector;

	public GameObject GO_F1Picture;

	public GameObject GO_ObjectExplosion;

	public Vector2 dir;

	public float angle;

	public inGameF1()
	{
		zerovector = new Vector2(0f, 0f);
	}

	public virtual void firePowerUp()
	{
		rigidBody.isKinematic = false;
		rigidBody.AddForce(StaticVariables.vectorShoot * StaticVariables.ballForce);
		isFire = true;
		// Life budget example: dommage 10, then hits on blocks with HP 4 and 7, leaves 6 and then
		// -1, which ends the projectile.
		PUlife = powerUpLogicRef.dommage;
		GO_F1Picture.SetActive(true);
		// Each launch restores the picture and hides the explosion that the previous killIt turned
		// on.
		GO_ObjectExplosion.SetActive(false);
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "floor")
		{
			StaticLocation.SoundManager.SFX_bounceWall();
			// A floor hit then reaches the tag check below, which returns because floor is not
			// block.
			StartCoroutine(killIt());
		}
		if (!(coll.gameObject.tag == "block"))
		{
			return;
		}
		// Each component check runs on its own, so one object with several of these components is
		// damaged once per component and reduces life by each one's HP.
		if (coll.gameObject.GetComponent<chestInGame>() != null)
		{
			ChestRef = coll.gameObject.GetComponent<chestInGame>();
			ChestRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= ChestRef.HP;
			ChestRef.collisionBlock();
			StaticLocation.SoundManager.SFX_bounceBlock();
		}
		if (coll.gameObject.GetComponent<BossClass>() != null)
		{
			BossRef = coll.gameObject.GetComponent<BossClass>();
			BossRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= BossRef.HP;
			BossRef.collisionBlock();
			StaticLocation.SoundManager.SFX_bounceBlock();
		}
		if (coll.gameObject.GetComponent<BlockClass>() != null)
		{
			BlockRef = coll.gameObject.GetComponent<BlockClass>();
			BlockRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= BlockRef.HP;
			BlockRef.collisionBlock();
			StaticLocation.SoundManager.SFX_bounceBlock();
		}
		if (coll.gameObject.GetComponent<BombBlockClass>() != null)
		{
			BombBlockRef = coll.gameObject.GetComponent<BombBlockClass>();
			BombBlockRef.collisionDommageValue = powerUpLogicRef.dommage;
			PUlife -= BombBlockRef.HP;
			BombBlockRef.collisionBlock();
			StaticLocation.SoundManager.SFX_bounceBlock();
		}
		// The test is strict, so life of exactly 0 keeps it flying: dommage 5 against a chest with
		// HP 5 leaves 0.
		if (PUlife < 0)
		{
			StartCoroutine(killIt());
		}
	}

	public virtual void Start()
	{
		isFire = false;
	}

	public virtual IEnumerator killIt()
	{
		rigidBody.isKinematic = true;
		rigidBody.velocity = new Vector3(0f, 0f, 0f);
		isFire = false;
		GO_ObjectExplosion.SetActive(true);
		GO_F1Picture.SetActive(false);
		StaticLocation.SoundManager.inGame.SFX_F1kill();
		// The one-second wait lets the explosion object show before the whole GameObject is
		// deactivated; the body was made kinematic first, so it stays put meanwhile.
		yield return new WaitForSeconds(1f);
		gameObject.SetActive(false);
	}

	public virtual void LateUpdate()
	{
		if (isCollide)
		{
			rigidBody.AddForce(StaticVariables.vectorShoot * StaticVariables.ballForce);
			isCollide = false;
		}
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
