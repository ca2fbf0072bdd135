/*
 * A pooled physics ball that, on touching the floor trigger, spawns a wall-impact visual and a
 * bomb effect just below itself. OnSpawned turns physics back on after killMe made the body
 * kinematic and stopped it before despawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;


[System.Serializable]
public class CanonBallBlock: MonoBehaviour {
	public Rigidbody2D rigidBody;
	public CircleCollider2D colliderCircle;
	Transform visual;
	Transform bombVisual;
	public float ColliderRadius = 0.12f;
	public Vector2 localePosition;
	public Vector2 positionGlobal;

	/// <summary>
	/// The spawned visual keeps its own z and takes x and y from position; Rotate adds angle to
	/// whatever rotation the pooled instance already has.
	/// </summary>
	public virtual void visualCollision (Vector2 position, int angle){
		visual =  PoolManager.Pools["objectPool"].Spawn("wallCollision");
		visual.Rotate( new Vector3(0,0,angle));
		Vector3 visualPosition = visual.position;
		visualPosition.x = position.x;
		visualPosition.y = position.y;
		visual.position = visualPosition;
		bombVisual =  PoolManager.Pools["objectPool"].Spawn("bomb");
		bombVisual.position = position;
		bombVisual.gameObject.GetComponent<bombJS>().boom();
	}

	public virtual void OnSpawned() {
		rigidBody.isKinematic = false;
	}

	public virtual void OnDespawned() {
		
	}
		

	/// <summary>
	/// The body is frozen first so it stops moving during the short wait before it returns to the
	/// pool.
	/// </summary>
	public virtual IEnumerator  killMe (){
		rigidBody.isKinematic = true;

		rigidBody.velocity = new Vector2(0, 0);
		yield return new WaitForSeconds(0.01f);
		PoolManager.Pools["objectPool"].Despawn(this.transform);
	}
	
	public virtual void OnTriggerEnter2D( Collider2D collision  ){
		if (collision.gameObject.tag == "floor")	{
			
			 positionGlobal  =  transform.position;
			// The effect is placed 0.2 units below the ball's centre.
			positionGlobal.y  = positionGlobal.y - 0.2f  ;
			visualCollision( positionGlobal, 0);
			
		}
	}	
	public virtual void Main (){
	}
}
