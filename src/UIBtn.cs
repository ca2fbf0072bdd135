/*
 * Wires only the play button to PlayClick, which just logs; the other buttons and the manager
 * reference are held but not used here.
 */
using UnityEngine;

[System.Serializable]
public class UIBtn : MonoBehaviour
{
	 //Button______________________________
	  public UnityEngine.UI.Button PlayBtn;
	  public UnityEngine.UI.Button UpgradeBalls;
	  public UnityEngine.UI.Button SpecialMoves;
	  public GameObject gameManagerRef;

	public void Start(){
		// The listener is added once, in Start.
		PlayBtn.onClick.AddListener(PlayClick);
	}

	virtual public void PlayClick(){Debug.Log("play click");}

	public void Update(){
		
		}
	
}
