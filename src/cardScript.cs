/*
 * Sets up a card's visible sections for the screen it is shown on. init hides every section and
 * fades textpowerUp out, then turns on a subset chosen by type: "reward", "EndReward", "gameplay"
 * or "menu". Any other type leaves every section hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;


using TMPro;


[System.Serializable]
public class cardScript: MonoBehaviour {
	
	
	public powerUpLogic powerUpLogic;
	
	
	public GameObject GOcard;
	public animNumbers textAnimation;

	public int currentCards;
	public bool isCurrency;
	
	// Cards Infos
	public RectTransform FullCard;
	public GameObject rubanNew;
	public GameObject cardImg;
	public Sprite cardSprite;
	public TextMeshProUGUI textLevelOfCard;
	public TextMeshProUGUI textRewardCard;
	public TextMeshProUGUI textCard;
	public TextMeshProUGUI textpowerUp;
	public TextMeshProUGUI textprogressBarre;
	public RectTransform  barreProgressCard;
	
	// Gameobjetcs
	public GameObject GoFrontCard;
	public GameObject GOBackCard;
	public GameObject GoInactif;
	public GameObject GOFullCard;
	public GameObject GOCardCounter;
	public GameObject GOcardText;
	public GameObject GOtextReward;
	public GameObject GOTextsewardScreen;
	
	public int tempCardWin;
	public int tempCardAmount;
	public Animator anim;
	public int currentCardLevelInternal;
	/// <summary>
	/// For "reward", the card counter shows only when isCurrency is false. Only "menu" fades
	/// textpowerUp back in and shows both the counter and the card text. "gameplay" shows the full
	/// card and its text but no counter.
	/// </summary>
	public virtual void init ( string type){

		textpowerUp.DOFade(0,0);


		GoInactif.SetActive(false);
		GOFullCard.SetActive(false);
		GOCardCounter.SetActive(false);
		GOcardText.SetActive(false);
		GOtextReward.SetActive(false);
		GOTextsewardScreen.SetActive(false);


		if (type == "reward"){
			GOTextsewardScreen.SetActive(true);
			GOFullCard.SetActive(true);
			if (!isCurrency)GOCardCounter.SetActive(true);
			GOtextReward.SetActive(true);
			
		}
		if (type == "EndReward"){
			GOTextsewardScreen.SetActive(false);
			GOFullCard.SetActive(true);
			
			GOtextReward.SetActive(true);
			
		}
		if (type == "gameplay"){
			GOFullCard.SetActive(true);
			GOcardText.SetActive(true);
			
		}
		if (type == "menu"){

			textpowerUp.DOFade(1,0);
			
			GOFullCard.SetActive(true);
			GOCardCounter.SetActive(true);
			GOcardText.SetActive(true);
			
		}
	}


	public virtual void  openRewardCard (){
	}

	public virtual void  updateCardInfoReward (int num){
	}
	
	
	public virtual void  Start (){
		
	}

	public virtual void  Update (){
	
	}
	
	public virtual void  Main (){
		
	}
}
