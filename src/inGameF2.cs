/*
 * A projectile moved by a DOTween tween instead of physics forces: firePowerUp activates it and
 * slides its rigidbody over half a second to a point vectorShoot times ballForce away from where
 * it starts. It deals damage through trigger overlaps with block-tagged objects, so it passes
 * through them rather than bouncing off. Update rotates the whole transform to the shot direction
 * rather than the velocity, and killIt hides it.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class inGameF2 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;

	public GameObject visualContainer;

	private Vector2 shootVector;

	private float multiply;

	private bool isFire;

	private chestInGame ChestRef;

	private BossClass BossRef;

	private BlockClass BlockRef;

	private Vector3 moveTo;

	private Vector3 currentPosition;

	private BombBlockClass BombBlockRef;

	public Rigidbody2D rigidBody;

	public Vector2 dir;

	public float angle;

	public virtual void firePowerUp()
	{
		gameObject.SetActive(true);
		moveTo.z = -5f;
		currentPosition = gameObject.transform.position;
		// The travel distance scales with ballForce, e.g. vectorShoot (0, 1) and ballForce 8 put
		// the target 8 units above the start.
		moveTo = currentPosition + (Vector3)(StaticVariables.vectorShoot * StaticVariables.ballForce);
		rigidBody.DOMove(moveTo, 0.5f);
		isFire = true;
	}

	public virtual void OnTriggerEnter2D(Collider2D coll)
	{
		if (!(coll.gameObject.tag == "block"))
		{
			return;
		}
		// The checks are independent, so every matching component on the overlapped object
		// receives the damage and its own collisionBlock call.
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

	public virtual void Start()
	{
		isFire = false;
	}

	public virtual void killIt()
	{
		gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		if (isFire)
		{
			// The angle comes from the shot direction because the tween, not velocity, moves the
			// body.
			dir = StaticVariables.vectorShoot * StaticVariables.ballForce;
			angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
}
