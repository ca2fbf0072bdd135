/*
 * A pooled explosion effect: boom picks a random colour, restarts the particles, counts a
 * destroyed block in StaticStats, and starts a timed sequence. While actif is true, Update pushes
 * the shared vector grid with that colour, which lasts 0.2 s; the bomb despawns 0.7 s after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Particles;
using PathologicalGames;




[System.Serializable]
public class bombJS: MonoBehaviour {
	
	public ParticleSystem particles;
	public bool actif;

	public VectorGrid grid;
	public Color m_Color;

	public Color[] ColorArray = new Color[6 ];
	public float m_Radius;
	public float m_ForceScale;

	public bool m_HasColor;

	public virtual void boom (){
		// Random.Range with ints excludes the upper bound, so with 6 colours the index runs from 0
		// to 5.
		var indexColor = Random.Range(0, ColorArray.Length);
		m_Color = ColorArray[indexColor] ;
		actif = true;
		particles.Clear();
	  	particles.Play();
		StaticStats.blockDestroy ++;
		StartCoroutine("waitAndWarpIt");

	}

	public virtual IEnumerator  waitAndWarpIt (){
		yield return new WaitForSeconds(0.2f);
		
		 actif = false;
		
		yield return new WaitForSeconds(0.7f);
		particles.Clear();
		PoolManager.Pools["objectPool"].Despawn(this.transform);
	}

	/// <summary>
	/// The bomb is moved to z = -5 and takes the grid from StaticLocation.
	/// </summary>
	public virtual void  Start (){
		grid = StaticLocation.grid;
		Vector3 targetPosition;
				targetPosition = transform.position;
				targetPosition.z = -5;
				transform.position = targetPosition;

	}
	
	public virtual void  Update (){
		
		 
		if( actif){
			grid.AddGridForce(transform.position,m_ForceScale, m_Radius, m_Color,  m_HasColor ) ;
		}
	}
	public virtual void  Main (){
	}

}
