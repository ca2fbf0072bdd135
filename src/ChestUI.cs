/*
 * Drives a reward chest widget through its show, open and hide animations. init hides the closed,
 * open and shadow parts and maps several offer, gem and gold product names to "PromoAwesome". It
 * then calls skinChest to set the sprites. openChestRewardPage then shows the closed chest
 * dropping in, openChest swaps it for the open chest, and closeRewardPage slides everything off
 * screen. openChestWinInGame instead shows the closed chest and lets the Animator's "MidGame"
 * state animate it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System;

[Serializable]
public class ChestUI : MonoBehaviour
{
	public GameObject LightChest;

	public RectTransform closehestRect;

	public Image closeChestImg;

	public RectTransform openChestRectAll;

	public RectTransform openChestRectTop;

	public RectTransform openChestRectBottom;

	public GameObject closeChestGO;

	public GameObject openChestGO;

	public RectTransform shadowRect;

	public Image shadowImg;

	public RectTransform rootRect;

	public GameObject root;

	public GameObject closeContainer;

	public GameObject openContainer;

	public GameObject shadow;

	public Animator anim;

	public int chestType;

	public Sprite chest1Close;

	public Sprite chest1OpenTop;

	public Sprite chest1OpenBottom;

	public Sprite chest2Close;

	public Sprite chest2OpenTop;

	public Sprite chest2OpenBottom;

	public Sprite chest3Close;

	public Sprite chest3OpenTop;

	public Sprite chest3OpenBottom;

	public Sprite chest4Close;

	public Sprite chest4OpenTop;

	public Sprite chest4OpenBottom;

	public UnityEngine.UI.Image chestCloseImg;

	public UnityEngine.UI.Image chestOpenTopImg;

	public UnityEngine.UI.Image chestOpenTopBottom;

	public string remoteChestClose;

	public string remoteChestOpenTop;

	public string remoteChestOpenBottom;

	/// <summary>
	/// Picks sprites by loading "&lt;chestType&gt;Close", "&lt;chestType&gt;OpenTop" and
	/// "&lt;chestType&gt;OpenBottom" from Resources. A missing asset yields null and leaves that
	/// image blank. The per-name scales are all overridden by the final 0.65 scale.
	/// </summary>
	public virtual void skinChest(string chestType)
	{
		if (chestType == "great") root.transform.DOScale(0.8f, 0);
		if (chestType == "awesome") root.transform.DOScale(0.9f, 0);
		if (chestType == "mindBlowing") root.transform.DOScale(1f, 0);
		if (chestType == "star") root.transform.DOScale(0.8f, 0);
		if (chestType == "PromoAwesome") root.transform.DOScale(0.7f, 0);
		Sprite chestCloseS = (Sprite)Resources.Load(chestType + "Close", typeof(Sprite));
		Sprite chestOpenTopS = (Sprite)Resources.Load(chestType + "OpenTop", typeof(Sprite));
		Sprite chestOpenTopBottomS = (Sprite)Resources.Load(chestType + "OpenBottom", typeof(Sprite));
		chestCloseImg.sprite = chestCloseS;
		chestOpenTopImg.sprite = chestOpenTopS;
		chestOpenTopBottom.sprite = chestOpenTopBottomS;
		root.transform.DOScale(0.65f, 0);
	}

	public virtual void init(string chestType)
	{
		// All three parts start hidden, so nothing shows until one of the open methods turns a
		// container back on.
		openContainer.SetActive(false);
		shadow.SetActive(false);
		closeContainer.SetActive(false);
		// These seven names share one skin, loaded as "PromoAwesomeClose" and its siblings. Any
		// other name is used unchanged as the sprite prefix.
		if (chestType == "awesome_offer" || chestType == "100gems" || chestType == "700gems" || chestType == "2000gems" || chestType == "5000gems" || chestType == "50000gold" || chestType == "150000gold") chestType = "PromoAwesome";
		skinChest(chestType);
	}

	public virtual void openChestWinInGame()
	{
		closeContainer.SetActive(true);
		anim.SetBool("MidGame", true);
	}

	public virtual IEnumerator openChestRewardPage()
	{
		// Zero duration snaps the root back to the origin, which undoes the slide-out from
		// closeRewardPage.
		rootRect.DOAnchorPos(new Vector2(0, 0), 0, true);
		yield return new WaitForSeconds(0.2f);
		closeContainer.SetActive(true);
		shadow.SetActive(true);
		shadowRect.DOScale(0.2f, 0);
		// The closed chest starts 200 up and fades in while rising to 400 over 0.2s. It then falls
		// to 0 with a bounce over 0.5s, while the shadow grows from 0.2 to 1 over 0.7s to match.
		closehestRect.DOAnchorPos(new Vector2(0, 200), 0, false);
		closeChestImg.DOFade(0, 0);
		closeChestImg.DOFade(1, 0.2f);
		shadowRect.DOScale(1, 0.7f);
		closehestRect.DOAnchorPos(new Vector2(0, 400), 0.2f, false);
		closehestRect.DOAnchorPos(new Vector2(0, 0), 0.5f, false).SetEase(Ease.OutBounce).SetDelay(0.2f);
	}

	public virtual void openChest()
	{
		closeContainer.SetActive(false);
		openContainer.SetActive(true);
		// LightChest needs a CanvasGroup; without one GetComponent returns null and this line
		// throws.
		LightChest.GetComponent<CanvasGroup>().DOFade(1, 0.5f);
		// The lid rises to 50 in 0.2s, pauses, then bounces down to 12 from 0.4s. The body rises
		// to 100 and bounces to -50.5 from 0.2s.
		openChestRectTop.DOAnchorPos(new Vector2(0, 50), 0.2f, false);
		openChestRectTop.DOAnchorPos(new Vector2(0, 12), 0.2f, false).SetEase(Ease.OutBounce).SetDelay(0.4f);
		openChestRectAll.DOAnchorPos(new Vector2(0, 100), 0.2f, false);
		shadowRect.DOScale(1, 0.2f).SetEase(Ease.OutBounce).SetDelay(0.2f);
		openChestRectAll.DOAnchorPos(new Vector2(0, -50.5f), 0.2f, false).SetEase(Ease.OutBounce).SetDelay(0.2f);
	}

	public virtual void closeRewardPage()
	{
		// The root waits 0.2s, then speeds up (InExpo) to 1500 below in 0.3s.
		rootRect.DOAnchorPos(new Vector2(0, -1500), 0.3f, true).SetDelay(0.2f).SetEase(Ease.InExpo);
	}
}
