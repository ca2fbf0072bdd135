using UnityEngine;

[System.Serializable]
public class homepageView : MonoBehaviour
{
	public gameManager gameview;
	public SpriteRenderer playBtn;

	public virtual void  Start (){}
	
	/// <summary>
	/// Shows the homepage object.
	/// </summary>
	public virtual void  openIt (){
		gameObject.SetActive(true);
		Debug.Log("homepage open");
	}

	/// <summary>
	/// Hides the homepage object.
	/// </summary>
	public virtual void  closeIt (){
		transform.gameObject.SetActive(false);
	}
	public virtual void  Update (){
	}
}
