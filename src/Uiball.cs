/*
 * One slot in the ball upgrade grid: switches between active and inactive containers and plays an
 * upgrade flash.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class Uiball : MonoBehaviour
{
	//container_______________________________
	public GameObject activeContainer;
	public GameObject inActiveContainer;

	public TMPro.TextMeshProUGUI updateTextVisual;
	public GameObject updateImage;
	public  UnityEngine.UI.Image updateImageImage;


	virtual public void deactivateBall(){
		activeContainer.SetActive(false);
		inActiveContainer.SetActive(true);
		// Also zeroes the text and image scale and the image alpha, so upgradeIt starts from
		// nothing.
		updateTextVisual.transform.DOScale(new Vector3(0,0,0),0);
		updateImage.transform.DOScale(new Vector3(0,0,0),0);
		updateImageImage.DOFade(0,0);
	}

	virtual public void activateBall(){
		activeContainer.SetActive(true);
		inActiveContainer.SetActive(false);
	}

	virtual public void upgradeIt(float delay){
		// With delay d, text snaps to 0.7 at d, grows to 1 over 0.5 s, then shrinks to 0 over 0.2
		// s starting at d + 1.
		updateTextVisual.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0).SetDelay(delay);
		updateTextVisual.transform.DOScale(new Vector3(1,1,1),0.5f).SetDelay(delay).SetEase(Ease.OutElastic);
		updateTextVisual.transform.DOScale(new Vector3(0,0,0),0.2f).SetDelay(delay+1).SetEase(Ease.InElastic);
		
		// Image shows at full alpha, grows from 0 to 1.3 over 1.5 s, and fades out over 2 s, all
		// from d.
		updateImageImage.DOFade(1,0).SetDelay(delay);
		updateImage.transform.DOScale(new Vector3(0,0,0),0).SetDelay(delay);
		updateImage.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),1.5f).SetDelay(delay);
		updateImageImage.DOFade(0,2).SetDelay(delay);


	}


	public void Start(){
	
		}

	public void Update(){
		
		}
	
}
