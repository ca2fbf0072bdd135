/*
 * A ball launched along the shared shot direction with a small sideways offset by id, as the bomb
 * projectiles are, but on reaching the floor it returns to the launch line instead of exploding:
 * it goes kinematic, sets the "floor" flag, snaps to a fixed height and tweens to the ball
 * origin's x. It damages block-tagged objects through collisions, and Update points the visual
 * along its velocity while flying.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class inGameballTypePU : MonoBehaviour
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
		shootVector = StaticVariables.vectorShoot;
		gameObject.transform.localPosition = new Vector3(0f, 0.2f, 0f);
		// id 0 shifts the aim 0.1 left, id 2 shifts it 0.1 right, and any other id shoots straight
		// along vectorShoot; e.g. (0.3, 0.9) with id 2 gives (0.4, 0.9).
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
		// A much smaller extra push along the same vector adds to the ballForce push above.
		rigidBody.AddForce(shootVector * 0.02f);
		isFire = true;
	}

	public virtual void floorCollision()
	{
		Debug.Log("Back to floor");
		// Kinematic with zero velocity stops the ball dead so the tween below alone moves it.
		rigidBody.isKinematic = true;
		rigidBody.useFullKinematicContacts = true;
		rigidBody.velocity = new Vector2(0f, 0f);
		isFire = false;
		anim.SetBool("floor", true);
		Vector3 position = gameObject.transform.position;
		// Snapping y first keeps the 0.5-second InOutQuad slide to ballOrigine.x purely
		// horizontal.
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
		// Fire-tagged contacts are only logged and then return at the block check.
		if (coll.gameObject.tag == "Fire")
		{
			Debug.Log("touchFire");
		}
		if (!(coll.gameObject.tag == "block"))
		{
			return;
		}
		// The four checks are independent, so an object with several of these components is
		// damaged through each one.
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
		rigidBody.isKinematic = true;
		rigidBody.velocity = new Vector2(0f, 0f);
		rigidBody.useFullKinematicContacts = true;
	}

	public virtual void Start()
	{
		rigidBody.isKinematic = true;
		isFire = false;
		// Since Start hides the object, it stays invisible until something activates it and calls
		// init and firePowerUp.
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
