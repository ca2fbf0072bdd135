/*
 * Applies a blast to objects tagged "block" that enter its trigger, passing
 * powerUpLogicRef.dommage into the hit logic of whichever chest, boss, block or bomb block
 * components the object carries.
 */
using UnityEngine;


public class boomBombBlock : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;
	private chestInGame ChestRef;
	private BossClass BossRef;
	private BlockClass BlockRef;
	private BombBlockClass BombBlockRef;
	public virtual void OnTriggerEnter2D(Collider2D collision)
	{
		// Each component type is checked separately, so an object carrying more than one takes the
		// damage once per matching component.
		if (collision.gameObject.tag == "block")
		{
			if (collision.gameObject.GetComponent<chestInGame>() != null)
			{
				ChestRef = collision.gameObject.GetComponent<chestInGame>();
				ChestRef.collisionDommageValue = powerUpLogicRef.dommage;
				ChestRef.collisionBlock();
			}
			if (collision.gameObject.GetComponent<BossClass>() != null)
			{
				BossRef = collision.gameObject.GetComponent<BossClass>();
				BossRef.collisionDommageValue = powerUpLogicRef.dommage;
				BossRef.collisionBlock();
			}
			if (collision.gameObject.GetComponent<BlockClass>() != null)
			{
				BlockRef = collision.gameObject.GetComponent<BlockClass>();
				BlockRef.collisionDommageValue = powerUpLogicRef.dommage;
				BlockRef.collisionBlock();
			}
			if (collision.gameObject.GetComponent<BombBlockClass>() != null)
			{
				BombBlockRef = collision.gameObject.GetComponent<BombBlockClass>();
				BombBlockRef.collisionDommageValue = powerUpLogicRef.dommage;
				BombBlockRef.collisionBlock();
			}
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
