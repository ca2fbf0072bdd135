/*
 * Holds the in-level text animations under rootTransform and exposes the last started instance
 * through the static controller. Start hides every child, and each play method then activates one
 * animation object; playEndLevel does nothing.
 */
using UnityEngine;

[System.Serializable]
public class inLevelTextController : MonoBehaviour
{
	public Transform rootTransform;
	public GameObject GO_introLevel;
	public GameObject GO_bossLine;
	public GameObject GO_gameOver;
	[System.NonSerialized]
	public static inLevelTextController controller;

	public virtual void  deactivateAll (){
		for (int i = 0; i < rootTransform.childCount; i++) {
			rootTransform.GetChild(i).gameObject.SetActive(false);		
		}
	}
	public virtual void  init (){
		controller = this;
	}
	
	public virtual void  Start (){
		init();
		deactivateAll();
	}
	
	public virtual void  playIntroLevel (){
		GO_introLevel.SetActive(true);
	}
	
	public virtual void  playBossLine (){
		GO_bossLine.SetActive(true);		
	}
	
	public virtual void  playGameOver (){
		GO_gameOver.SetActive(true);
	}

	public virtual void  playEndLevel (){
		
	}

	public virtual void  Update (){
		
	}
}
