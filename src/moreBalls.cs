/*
 * Pooled bonus ball: when a ball touches it, it joins tempBallContainer, adds one to
 * tempBallcount, pulses in scale and alpha, and falls to the ball origin height. While actif, it
 * pushes the background VectorGrid every frame. init resets it after spawning, and despawn returns
 * it to objectPool.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

[System.Serializable]
public class moreBalls : MonoBehaviour
{
	public ParticleSystem particleSytem;	
	public SpriteRenderer ballSprite;	
	public bool checkCollision;
	public bool actif;
	public VectorGrid grid;
	public Color m_Color;
	public float   m_Radius = 2;
	public float   m_ForceScale = 3;
	public bool m_HasColor;
	public GameObject tempBallContainer;
	
	public virtual void  Start (){
		// Both objects are looked up by name, so the scene needs a backGrid carrying a VectorGrid
		// and a tempBallContainer.
		grid = (VectorGrid)GameObject.Find("backGrid").GetComponent("VectorGrid");
		tempBallContainer = GameObject.Find("tempBallContainer");	
	}
	
	public virtual void  Update (){
		if (true == actif){
			grid.AddGridForce(transform.position, m_ForceScale, m_Radius, m_Color, m_HasColor);
		}
	}	
	
	public virtual void  init (){
		actif = false;
		checkCollision = true;
		particleSytem.Stop();
		particleSytem.Clear();
		particleSytem.Play();
		transform.DOScale(new Vector3(1,1,1),0);		
		ballSprite.DOFade(1,0);
	}
	
	public virtual void  createBall (){
	}
	
	public virtual void  killIt (){
		transform.parent = tempBallContainer.transform;	
		StaticVariables.tempBallcount++;
		actif = true;
		// Turning checkCollision off stops a second ball contact from collecting it twice.
		checkCollision = false;
		transform.DOScale(new Vector3(5,5,5),0.2f);		
		ballSprite.DOFade(0.2f,0.2f);
		ballSprite.DOFade(1,0.2f).SetDelay(0.3f);
		transform.DOScale(new Vector3(1,1,1),0.3f).SetDelay(0.3f);
		// Because the tween is speed-based, the drop moves at 10 units per second on y, with an
		// InQuint ease.
		transform.DOMoveY(StaticVariables.ballOrigine.y,10,false).SetEase(Ease.InQuint).SetSpeedBased(true);
		particleSytem.Stop();
		particleSytem.Clear();
	}
	
	public virtual void  killMe (){
		despawn();
	}
	
	public virtual void  despawn (){
		actif = false;
		PathologicalGames.PoolManager.Pools["objectPool"].Despawn(transform);
		transform.parent = StaticLocation.poolerGameObject.transform;
	}

    public virtual void OnTriggerEnter2D(Collider2D coll) { 
		if (true == checkCollision){
			if (coll.gameObject.tag == "ball") {
				killIt();
			}
		}
	}
}
