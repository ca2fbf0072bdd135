/*
 * Reacts to the epic, awesome and great events from EventManager by counting the performance,
 * setting reward amounts and showing the text. giveCoins and giveStars then pay these out with
 * flying-currency effects. Subscriptions follow the component's enabled state. Only the great
 * handler shows the feedback container, and giveStars hides it again.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class inGameFeedbackController : MonoBehaviour
{
	public GameObject feedbackContainer;
	public Transform Trans_StarFlying;
	public Transform Trans_containerVFX; 
	public TextMeshProUGUI TXT_feedback;
	public TextMeshProUGUI TXT_shadowText;	
	public GameObject Go_starCounter;	
	public TextMeshProUGUI TXT_starCounter;	
	private flyingCurrency flyingCoins;	
	private int amountCoins;	
	private flyingCurrency flyingStars;
	
	// feedback container	
	public virtual void  Start (){
		// flyingStars gets the star counter text, a 0.1 delay and a RandomSmall of 1.1, while
		// flyingCoins keeps its defaults.
		flyingCoins = new flyingCurrency();
		flyingStars = new flyingCurrency();
		flyingStars.TXT_counter = TXT_starCounter;
		flyingStars.delay = 0.1f;
		flyingStars.RandomSmall = 1.1f;
		feedbackContainer.SetActive(false);
	}
	
	public virtual void  Update (){}

	public virtual void  giveCoins (){
		flyingCoins.init("Gold",amountCoins,Trans_containerVFX,Trans_StarFlying);
		// The coin effect shows amountCoins, but gold grows by Amount: after an epic event 10
		// coins fly and gold rises by 50.
		StaticVariables.currentGold+=Amount;
		StaticLocation.UpdateUI();
	}

	public virtual void  giveStars (){
		// Stars fly only from level StaticRules.LevelStartStarChest on, though every handler has
		// already added to starCollected.
		if (StaticVariables.currentLevel >= StaticRules.LevelStartStarChest){
			flyingStars.init("Stars",amountStars,Trans_containerVFX,Trans_StarFlying);
		}
		feedbackContainer.SetActive(false);
	}
	
	private int Amount;
	private int amountStars;	
	
	public virtual void  OnepicFeedback (){
		StaticStats.EpicPerform++;
		Amount = 50;
		amountCoins = 10;
		amountStars = 4;				StaticStats.starCollected+=4;
		TXT_feedback.SetText("EPIC!");
		TXT_shadowText.SetText("EPIC!");
	}

	public virtual void  OnawesomeFeedback (){
		StaticStats.Awesomeperform++;
		Amount = 15;
		amountCoins = 10;
		amountStars = 2;				StaticStats.starCollected+=2;
		TXT_feedback.SetText("AWESOME!");
		TXT_shadowText.SetText("AWESOME!");
	}

	public virtual void  OngreatFeedback (){
		StaticStats.GreatPerform++;
		Amount = 5;
		amountCoins = 3;
		amountStars = 1;				StaticStats.starCollected+=1;
		feedbackContainer.SetActive(true);
		TXT_feedback.SetText("GREAT!");
		TXT_shadowText.SetText("GREAT!");
	}
	 
	public virtual void  OnEnable (){
		EventManager.OnepicFeedback += OnepicFeedback;
		EventManager.OnawesomeFeedback += OnawesomeFeedback;
		EventManager.OngreatFeedback += OngreatFeedback;
	}
	
	public virtual void  OnDisable (){
		EventManager.OnepicFeedback -= OnepicFeedback;
		EventManager.OnawesomeFeedback -= OnawesomeFeedback;
		EventManager.OngreatFeedback -= OngreatFeedback;
	}
}
