/*
 * Shows ad-status windows in response to EventManager ad events, subscribing in OnEnable and
 * unsubscribing in OnDisable. showWindow picks one of three windows by name and fades it in;
 * hideAll and clickClose hide them.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class UIadsController : MonoBehaviour
{
	  public Transform root;
	  public GameObject currentWindow;
	  public CanvasGroup currentCanvas;
	  public GameObject GO_checking;
	  public GameObject GO_noAds;
	  public GameObject GO_Error;

	public void Start(){
		hideAll();
	}

	public virtual void hideAll(){
		// Deactivates every child of root, not only the three windows.
		foreach(Transform child in root){
			child.gameObject.SetActive(false);
		}
	}

	public virtual void showWindow(string WinType){
		// Names match exactly; an unknown name keeps the window chosen earlier.
		if( WinType=="checking" ){currentWindow=GO_checking;}
		if( WinType=="noAds" ){currentWindow=GO_noAds;}
		if( WinType=="Error" ){currentWindow=GO_Error;}
		// Fades from 0 to 1 over 0.5 s.
		currentCanvas=currentWindow.GetComponent<CanvasGroup>();
		currentCanvas.DOFade(0,0);
		currentCanvas.DOFade(1,0.5f);
		currentWindow.SetActive(true);
	}

	virtual public void clickClose(){
		// Only the current window fades; hideAll then deactivates all of them.
		currentCanvas.DOFade(0,0.5f).OnComplete(hideAll);
	}

	virtual public void OnAdsLoading(){
		 showWindow("checking");
	}

	virtual public void OnAdsPlay(){
		hideAll();
	}

	virtual public void OnAdsProblem(){
		// Hiding first removes a checking window before noAds appears.
		hideAll();
		showWindow("noAds");
	}


	public void Update(){
		
		}

	public void OnEnable(){
		EventManager.OnAdsLoading+=OnAdsLoading;
		EventManager.OnAdsProblem+=OnAdsProblem;
		EventManager.OnAdsPlay+=OnAdsPlay;
	}

	public void OnDisable(){
       EventManager.OnAdsLoading-=OnAdsLoading;
       EventManager.OnAdsProblem-=OnAdsProblem;
       EventManager.OnAdsPlay-=OnAdsPlay;
	}
	
}
