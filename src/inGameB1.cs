/*
 * Power-up launcher that fires only the first inGameballTypePU in objContainer, activating and
 * initializing it before calling its firePowerUp with 1.
 */
using UnityEngine;

[System.Serializable]
public class inGameB1 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;
	public Rigidbody2D rigidBody;
	public inGameballTypePU[] objContainer;
	private Vector2 shootVector;
	private float multiply;
	private bool isFire;
	private chestInGame ChestRef;
	private BossClass BossRef;
	private BlockClass BlockRef;	
		
	public virtual void  firePowerUp (){
		objContainer[0].gameObject.SetActive(true);
		objContainer[0].init();
		objContainer[0].firePowerUp(1);
	}

	public virtual void  Start (){}
}
