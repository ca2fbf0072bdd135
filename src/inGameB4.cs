using UnityEngine;

[System.Serializable]
public class inGameB4 : MonoBehaviour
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
		
	/// <summary>
	/// Fires only the first bomb with argument 1; BombContainer must not be empty.
	/// </summary>
	public virtual void  firePowerUp (){
		BombContainer[0].gameObject.SetActive(true);
		BombContainer[0].init();
		BombContainer[0].firePowerUp(1);
	}

	public virtual void  Start (){}
}
