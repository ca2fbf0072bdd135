/*
 * Switches a resource card between display modes by hiding or showing its child objects. init
 * first fades the power-up text out instantly and hides every optional part, then turns a set back
 * on for "reward", "gameplay" or "menu", so each call starts from the same hidden state. Start
 * calls init with "reward", so a card shows reward mode unless init is called again later.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RessourceCardScript : MonoBehaviour
{
	public int currentCards;

	public bool isCurrency;

	public RectTransform FullCard;

	public Sprite cardSprite;

	public TextMeshProUGUI textRewardCard;

	public TextMeshProUGUI textCard;

	public TextMeshProUGUI textpowerUp;

	public TextMeshProUGUI textprogressBarre;

	public RectTransform barreProgressCard;

	public GameObject GoFrontCard;

	public GameObject GOBackCard;

	public GameObject GoInactif;

	public GameObject GOFullCard;

	public GameObject GOCardCounter;

	public GameObject GOcardText;

	public GameObject GOtextReward;

	public Animator anim;

	public virtual void init(string type)
	{
		textpowerUp.DOFade(0f, 0f);
		GoInactif.SetActive(false);
		GOFullCard.SetActive(false);
		GOCardCounter.SetActive(false);
		GOcardText.SetActive(false);
		GOtextReward.SetActive(false);
		// An unknown type matches no branch and leaves every optional part hidden.
		if (type == "reward")
		{
			GOFullCard.SetActive(true);
			// A currency reward shows no card counter, while a non-currency reward shows it beside
			// the reward text.
			if (!isCurrency)
			{
				GOCardCounter.SetActive(true);
			}
			GOtextReward.SetActive(true);
		}
		if (type == "gameplay")
		{
			GOFullCard.SetActive(true);
			GOcardText.SetActive(true);
		}
		if (type == "menu")
		{
			// Only menu mode brings the power-up text back to full opacity.
			textpowerUp.DOFade(1f, 0f);
			GOFullCard.SetActive(true);
			GOCardCounter.SetActive(true);
			GOcardText.SetActive(true);
		}
	}

	public virtual void openRewardCard()
	{
	}

	public virtual void updateCardInfoReward(int num)
	{
	}

	public virtual void Start()
	{
		init("reward");
	}

	public virtual void Update()
	{
	}

	public void Main()
	{
	}
}
