/*
 * Fires every inGameBombPU in BombContainer at once, first activating each and running init to
 * reset its body and animator, then passing its array index as id, so index 0 veers left, 2 veers
 * right and every other index flies straight.
 */
using System;
using UnityEngine;

[Serializable]
public class inGameF4 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;

	public Rigidbody2D rigidBody;

	public inGameBombPU[] BombContainer;

	private Vector2 shootVector;

	private float multiply;

	private bool isFire;

	private chestInGame ChestRef;

	private BossClass BossRef;

	private BlockClass BlockRef;

	public virtual void firePowerUp()
	{
		for (int index = 0; index < BombContainer.Length; index++)
		{
			BombContainer[index].gameObject.SetActive(true);
			BombContainer[index].init();
			BombContainer[index].firePowerUp(index);
		}
	}

	public virtual void Start()
	{
	}
}
