using UnityEngine;

[System.Serializable]
public class homepageView : MonoBehaviour
{
	public gameManager gameview;
	public SpriteRenderer playBtn;

	public virtual void  Start (){}
	
	/// <summary>
	/// Despite its name this hides the homepage object rather than showing it.
	/// </summary>
	public virtual void  openIt (){
		gameObject.SetActive(false);
		Debug.Log("homepage open");
	}

	/// <summary>
	/// Same effect as openIt minus the log: the homepage object is deactivated.
	/// </summary>
	public virtual void  closeIt (){
		transform.gameObject.SetActive(false);
	}
	public virtual void  Update (){
	}
}
