/*
 * Loads remotely configured promotions and shows their UI. Start clears HavePromo and probes
 * connectivity with a web request. Only when that request succeeds does it start initPromo and
 * StaticURLs.initLoadingExtra. initPromo copies RemoteSettings values into static fields that
 * other classes read, such as ShopPromo in promoController. It then shows the big promo window,
 * the shop promo and the gold boost badge. loadImgInTexture downloads each image into the Image it
 * is given.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

[System.Serializable]
public class StaticPromo : MonoBehaviour
{
	[System.NonSerialized]
	public static bool ShopPromo;

	[System.NonSerialized]
	public static bool HavePromo;

	[System.NonSerialized]
	public static string BigImgUrl;

	[System.NonSerialized]
	public static string SmallImgUrl;

	[System.NonSerialized]
	public static int bonusPromo;

	public GameObject GO_PromoWindow;

	public Image ImgPromoWindow;

	public GameObject GO_ShopPromo;

	public Image ShopPromoImg;

	public GameObject GO_rewardPromoBooster;

	public TextMeshProUGUI TXT_RewardBooster;

	public SpriteRenderer PromoImgrendere;
	
	public StaticPromo()
	{
	}

	public void Start()
	{
		HavePromo = false;
		// If the probe fails, no promo is set up and HavePromo stays false for the session.
		StartCoroutine(checkInternetConnection());	
	}
	
	public void initPromos()
	{
		bonusPromo = 0;
		GO_rewardPromoBooster.SetActive(false);
		GO_ShopPromo.SetActive(false);
		GO_PromoWindow.SetActive(false);
	}

	public IEnumerator checkInternetConnection()
	{
		
		bool connection = false;
		WWW www = new WWW("http://google.com");
		yield return www;
		// Any non-null error on the probe request counts as offline.
		if (www.error != null)
		{
			connection = false;
			
		}
		else
		{
			connection = true;
			StartCoroutine(initPromo());
			StaticURLs.initLoadingExtra();
		}
	}

	public IEnumerator initPromo()
	{
		
		// The defaults "none" and 0 mean "no promo" and are tested by those literal values below.
		ShopPromo = RemoteSettings.GetBool("PromoShopHP", false);
		
		BigImgUrl = RemoteSettings.GetString("PromoHomeURL", "none");
		
		SmallImgUrl = RemoteSettings.GetString("PromoShopURL", "none");
		
		bonusPromo = RemoteSettings.GetInt("PromoGoldRewardBoost", 0);
		
		yield return new WaitForSeconds(0.2f);
		// The static values are read for every level, but the UI appears only from level 3 up, so
		// ShopPromo can be true while nothing is shown.
		if (StaticVariables.currentLevel > 2)
		{
			if (BigImgUrl != "none")
			{
				HavePromo = true;
				StartCoroutine(loadImgInTexture(BigImgUrl, ImgPromoWindow));
				GO_PromoWindow.SetActive(true);
			}
			
			if (SmallImgUrl != "none")
			{
				StartCoroutine(loadImgInTexture(SmallImgUrl, ShopPromoImg));
				GO_ShopPromo.SetActive(true);
			}

			if (bonusPromo > 0)
			{
				Debug.Log("/////////////////////////////////////////////////////// bonusPromo = " + bonusPromo);
				GO_rewardPromoBooster.SetActive(true);
                // For example, a bonusPromo of 15 displays "+15%".
                TXT_RewardBooster.SetText("+" + bonusPromo.ToString() + "%");
			}
		}
		Debug.Log("///////////////////////////////////////// ShopPromo =" + ShopPromo + "  HavePromo =" + HavePromo);
	}

	public IEnumerator loadImgInTexture(string path, Image quelImg)
	{
		Color color;
		// Only the big promo window is made transparent while its image downloads; the shop image
		// stays visible.
		if (quelImg == ImgPromoWindow)
		{
			color = ImgPromoWindow.color;
			color.a = 0f;
			ImgPromoWindow.color = color;
		}
		
		WWW www = new WWW(path);
		
		yield return www;
		
		// The big window is set back to full alpha after either download finishes.
		color = ImgPromoWindow.color;
		color.a = 1f;
		ImgPromoWindow.color = color;
		// The sprite covers the whole texture, with a centred pivot and 100 pixels per unit.
		Sprite tempSprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f), 100f);
		
		quelImg.sprite = tempSprite;
	}
}
