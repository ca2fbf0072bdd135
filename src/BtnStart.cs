/*
 * Clicking this object opens the game view through gameManager.openIt(1f) and closes the homepage
 * view.
 */
using UnityEngine;

[System.Serializable]
public class BtnStart: MonoBehaviour {
	
	public gameManager gameManager;
	public homepageView homepageView;

	public virtual void Start() {
	
	}
	

	public virtual void Update() {
	
	}


	public virtual void OnMouseDown (){
			gameManager.openIt(1f);
			homepageView.closeIt();
	}
	
	public virtual void Main  (){
		
	}
}
