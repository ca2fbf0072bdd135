/*
 * Links one UI card or in-level object to a powerUp: it shows the power-up's sprite and texts and,
 * when fired, hands its damage on to the other components on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using UnityScript.Lang;

[System.Serializable]
public class powerUpLogic : MonoBehaviour {

	public int dommage;
	public Image pictureSource;
	public powerUp powerUpRef;
	public TextMeshProUGUI textRewardTitle;
	public TextMeshProUGUI textRewardSubtitle;
	public Array @params;
	public List<powerUp> refToOriginalPowerUpList;

	public virtual void desactivate() {
		gameObject.SetActive(false);
	}

	public virtual void activate() {
		gameObject.SetActive(true);
	}

	public virtual void switchSpriteUI() {

		pictureSource.sprite = powerUpRef.powerUpSprite;
	}

	public virtual void updateTextCard() {
		textRewardTitle.SetText(powerUpRef.rewardTitle);
		textRewardSubtitle.SetText(powerUpRef.rewardSubTitle);
	}



	public virtual void switchSprite() {
	}

	public virtual void fireIt() {

		// The damage is copied before the message is sent so the firePowerUp receiver can read it
		// from this component; by default SendMessage logs an error if no component on the object
		// has firePowerUp.
		dommage =  powerUpRef.dommage;
		gameObject.SendMessage("firePowerUp");
	}

	public virtual void calculateDommage() {
	}

	public virtual void Start() {
	}

	public virtual void Main() {
	}
}
