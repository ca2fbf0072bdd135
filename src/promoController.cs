/*
 * Opens and closes the big promo panel with tweens. Enabling the object calls openBigOffer. That
 * method activates the container, fades it in and pops its scale from 1.2 to 1. It shows the shop
 * button only when StaticPromo.ShopPromo is set. CloseBigOffer fades the panel out and scales it
 * to 1.2, then deactivates both the container and BigPromoTotal.
 */
using DG.Tweening;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[System.Serializable]
public class promoController : MonoBehaviour
{
	[System.NonSerialized]
	public static promoJson controller;
	public string path;
	public Image BigPromoImage;
	public GameObject BigPromoContainer;
	public GameObject Go_ShopCTA;
	public CanvasGroup BigPromoContainerCanvas;
	public GameObject BigPromoTotal;


	public void Start()
	{
	}

	public void CloseBigOffer()
	{
		BigPromoContainerCanvas.DOFade(0f, 0.2f);
		// The objects are deactivated only after the tween completes, so the fade-out stays
		// visible.
		BigPromoContainer.transform.DOScale(1.2f, 0.2f).OnComplete(DeactivateBigOffer);
	}
	
	public void DeactivateBigOffer()
	{
		BigPromoContainer.SetActive(false);
		BigPromoTotal.SetActive(false);
	}

	
	
	public void openBigOffer()
	{
		BigPromoContainer.SetActive(true);
		BigPromoContainerCanvas.DOFade(1f, 0.5f);
		BigPromoContainer.transform.DOScale(1.2f, 0f);
		BigPromoContainer.transform.DOScale(1f, 1f).SetEase(Ease.OutElastic);
		// The button is hidden first so that each opening reflects the current ShopPromo value.
		Go_ShopCTA.SetActive(false);
		if (StaticPromo.ShopPromo)
		{
			Go_ShopCTA.SetActive(true);
		}
	}

	public void displayPromo()
	{
	}

	public void OnEnable()
	{
		openBigOffer();
	}

	public void Update()
	{
	}
}
