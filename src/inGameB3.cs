/*
 * Bomb projectile that flies under physics until it hits the floor or a block, then hides and
 * stops. A block hit also releases every inGameballTypeBomb in objContainer. firePowerUp must come
 * first, since it makes the body dynamic and applies the shared shot vector and force.
 */
using UnityEngine;

[System.Serializable]
public class inGameB3 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;
	public Rigidbody2D rigidBody;
	public GameObject visualContainer;	
	public inGameballTypeBomb[] objContainer;
	private Vector2 shootVector;
	private float multiply;
	private bool isFire;
	private chestInGame ChestRef;
	private BossClass BossRef;
	private BlockClass BlockRef;	
	private BombBlockClass BombBlockRef;	
	private bool isCollide;
	private Vector2 zerovector = new Vector2(0,0);
	public GameObject GO_F1Picture;	
	public GameObject GO_ObjectExplosion;		
		
	public virtual void  firePowerUp (){
		rigidBody.isKinematic = false;
		rigidBody.AddForce(StaticVariables.vectorShoot * StaticVariables.ballForce , ForceMode2D.Force ); 
		isFire = true;
		GO_F1Picture.SetActive(true);		
		visualContainer.SetActive(true);
	}

	/// <summary>
	/// Each hit removes one from addFloorCollision. On a block, fireBalls then adds 4, a net gain
	/// of 3: a count of 1 drops to 0 and rises to 4.
	/// </summary>
	public virtual  void  OnCollisionEnter2D ( Collision2D coll  ){
		if (coll.gameObject.tag == "floor") { 
			StaticLocation.SoundManager.SFX_bounceWall();							
			StaticVariables.addFloorCollision--; 
			killIt();
		}
		if (coll.gameObject.tag == "block") {
			StaticLocation.SoundManager.SFX_bounceBlock();
			StaticVariables.addFloorCollision--; 
			fireBalls(); 
			killIt();
		}
	}

	public virtual void  fireBalls (){
		StaticVariables.addFloorCollision += 4;	
		for (int i = 0; i < objContainer.Length; i++) {
			if (!StaticVariables.shootIsCancel)
            {
                objContainer[i].gameObject.SetActive(true);
                objContainer[i].init();
                // Each bomb gets its own index i, where the single-ball launchers pass 1.
                objContainer[i].firePowerUp(i);
            }
		}
	}

	public virtual void  Start (){
		isFire = false;
	}
	
	public virtual void  killIt (){
		visualContainer.SetActive(false);
		rigidBody.isKinematic = true;
		rigidBody.velocity = new Vector3(0,0,0);		
		isFire = false;
		GO_F1Picture.SetActive(false);		
		StaticLocation.SoundManager.inGame.SFX_F1kill();				
	}
}
