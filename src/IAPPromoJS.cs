/*
 * Decides when to offer in-app purchase promotions and shows them, either as Unity Ads placements
 * or as a window whose picture is downloaded over HTTP. Start calls init, which reads remote
 * settings for the level threshold, the first interval and, on the HTTP path, each product's
 * active flag. checkIfIAPPromoAvailable is then called with the game result and chooses the path.
 * The HTTP path fills availablePromo, picks one product at random, points the purchase button at
 * it and loads its picture. PurchaseComplete reads the bought product from the listener and, for
 * known products, creates the chest and opens the reward page.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

[System.Serializable]
public class IAPPromoJS : MonoBehaviour
{
	public promoController promoControllerRef;
	public GameObject GO_IAPPromoWindow;
	public Image ImgPromoWindow;
	public IAPButton IAPbutton;
	public Image buttonCTA;
	public TextMeshProUGUI buttontext;
	public gameManager gameManagerRef;
	public chestDefinition createChest;
	public GameObject adUnityController;
	public IAPListener IAPListener;
	/// <summary>
	/// Time on StaticStats.totalTime since timeAtStart that must pass before a promo shows after a
	/// win. It starts as the first-interval setting and becomes the next-interval setting after
	/// each promo.
	/// </summary>
	public float adsInterval;
	public float firstAdInterval;
	public float defaultNextAdsInterval;
	public float defaultFirstAdsInterval;
	public float timeAtStart;
	public int PROMO_levelStart;
	public int defaultPromoLevelStart;
	public bool isUnityIAP;
	public List<iapProduct> promoList;
	public iapProduct starterPackPromo;
	List<iapProduct> availablePromo;
	string BigImgUrl;
    
	/// <summary>
	/// Restarts the interval clock at the current total time and reads the first interval and start
	/// level from remote settings, with the inspector defaults as fallbacks.
	/// </summary>
	public virtual void  getStats (){
		timeAtStart = StaticStats.totalTime;
		adsInterval = RemoteSettings.GetFloat("00_PROMO_firstInterval",defaultFirstAdsInterval);
		PROMO_levelStart = RemoteSettings.GetInt("00_PROMO_levelStart",defaultPromoLevelStart);
	}
	
	public virtual void  init (){
		getStats();
		
		if (false == isUnityIAP){
			availablePromo = new List<iapProduct>();
			for (int i = 0; i < promoList.Count; i++) {
				// Each product is switched on by a remote bool named from its id: prodId 100gems
				// reads IAP_100gems, and a missing key leaves it inactive.
				string keyName = "IAP_" + promoList[i].prodId;
				promoList[i].actif = RemoteSettings.GetBool(keyName,false);
			}
		}
	}
	 
	public virtual void  initPromoHTTP ( string what  ){
		StartCoroutine(initPromo(what));
	}
	
	public virtual IEnumerator  checkInternetConnection (){
		bool connection = false;
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null) {
			connection = false; 
		}else{ 
			connection = true;
		}
	}
	
	public virtual IEnumerator  initPromo ( string what  ){
		bool connection = false;
		//if we want promo
		WWW www = null;
		if (what == "promo") {
			for (int i = 0; i < promoList.Count; i++) {
				if (promoList[i].actif) {
					availablePromo.Add(promoList[i]);
				}
			} 
			
			Debug.Log("availablePromo count = " + availablePromo.Count);
			if (0 == availablePromo.Count) {
				yield break;
			}
			// The integer Random.Range excludes its upper bound, so with 3 active promos the index
			// is 0, 1 or 2.
			int randomNum = Random.Range(0,availablePromo.Count);
			BigImgUrl = availablePromo[randomNum].url;
			IAPbutton.productId = availablePromo[randomNum].prodId;
			// The url and button product are set before a request to a fixed address tests the
			// connection. The window and its colors are applied only when that request succeeds
			// and the url is not the literal none.
			www = new WWW("http://google.com");
			
			yield return www;
			if (www.error != null) { 
				connection = false;
			}else{ 
				connection = true;
				if (BigImgUrl != "none") {
					StartCoroutine(loadImgInTexture(BigImgUrl,ImgPromoWindow));
					GO_IAPPromoWindow.SetActive(true);
					buttonCTA.color = availablePromo[randomNum].CTAcolor;
					buttontext.color = availablePromo[randomNum].TextColor;
				} 
			}
			
		}
		//if we want starterpack
		if (what == "starterPack"){
			BigImgUrl = starterPackPromo.url;
			IAPbutton.productId = starterPackPromo.prodId;
			www = new WWW("http://google.com");
			yield return www;
			
			if (www.error != null) { 
				connection = false;
			}else{ 
				connection = true;
				if (BigImgUrl != "none") {
					StartCoroutine(loadImgInTexture(BigImgUrl,ImgPromoWindow));
					GO_IAPPromoWindow.SetActive(true);
					buttonCTA.color = starterPackPromo.CTAcolor;
					buttontext.color = starterPackPromo.TextColor;
				}
			}
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Downloads the image at path and sets it as quelImg's sprite, centered, at 100 pixels per
	/// unit. The promo window image is made transparent during the download, and its alpha goes
	/// back to 1 afterwards whichever image was passed.
	/// </summary>
	public virtual IEnumerator  loadImgInTexture ( string path ,  Image quelImg  ){
		// Prépare un container d'image en mode "invisible"
		if (quelImg == ImgPromoWindow) ImgPromoWindow.color = new Color(ImgPromoWindow.color.r, ImgPromoWindow.color.g, ImgPromoWindow.color.b, 0);

		// Télécharger l'image dans un objet WWW
		WWW www = new WWW(path);
		yield return www;
		
		// Rend l'image visible
		ImgPromoWindow.color = new Color(ImgPromoWindow.color.r, ImgPromoWindow.color.g, ImgPromoWindow.color.b, 1);
		
		// convertir la texture en Sprite et l'assigne à notre image.
		Sprite tempSprite = Sprite.Create(www.texture,new Rect(0, 0, www.texture.width,www.texture.height),new Vector2(0.5f, 0.5f),100.0f);
		
		// Mettre le sprite sur notre image
		quelImg.sprite = tempSprite;
	}

	public virtual void  Start (){
		init();
	}

    public virtual void PurchaseComplete()
    {
        // Only the ten ids below create chest contents and open the reward page; any other id is
        // only logged. The big offer window is closed only on the HTTP path.
        string productID = IAPListener.productID;
        Debug.Log("productID =" + productID);

        if ("awesome_offer" == productID ||
           "greatchest_promo" == productID ||
            "awesomechest_promo" == productID ||
           "mindblowingchest_promo" == productID ||
           "100gems" == productID ||
           "700gems" == productID ||
           "2000gems" == productID ||
           "5000gems" == productID ||
           "50000gold" == productID ||
            "150000gold" == productID)
        {

            createChest.createChestContaint(productID);

            gameManagerRef.openRewardPage();
            if (false == isUnityIAP)
                promoControllerRef.CloseBigOffer();
        }
    }
    public virtual void  LogAdStatus ( string ID  ){
		Debug.Log("Unity Ads Log: Promo Shown --- " + ID);
		Debug.Log("Advertisement.isInitialized= " + Advertisement.isInitialized);
		Debug.Log("Advertisement.GetPlacementState= " + Advertisement.GetPlacementState(ID));
		Debug.Log("Advertisement.IsReady= " + Advertisement.IsReady(ID));
	}
	
	/// <summary>
	/// Levels 7 to 9 start the starter-pack window on the HTTP path. Above PROMO_levelStart, a loss
	/// always shows a promo, while a win shows one only after the interval has passed.
	/// </summary>
	public virtual void  checkIfIAPPromoAvailable ( bool isLose  ){
				Debug.Log("StaticVariables.currentLevel =" + StaticVariables.currentLevel);
				Debug.Log("PROMO_levelStart =" + PROMO_levelStart);
		if (StaticVariables.currentLevel >6 && StaticVariables.currentLevel<10) {
		if (true != isUnityIAP) initPromoHTTP("starterPack");		
	
		}

		if (StaticVariables.currentLevel>PROMO_levelStart){
			if (true == isLose) {
				SBanalytic.currentScreen("IAP promo window");
				if (true == isUnityIAP) {
					Debug.Log("Unity Ads Log: Promo Shown --- iap_lose");
					LogAdStatus("iap_lose");
					Advertisement.Show("iap_lose");
				}else{
					initPromoHTTP("promo");
				}
			}else{
				// Example: adsInterval 120, timeAtStart 100 and totalTime 230 give 130, which is
				// more than 120. The promo shows, the clock restarts at 230 and the next-interval
				// setting takes over.
				if (!(StaticStats.totalTime - timeAtStart <= adsInterval)) {
					timeAtStart = StaticStats.totalTime;
					adsInterval = RemoteSettings.GetFloat("00_PROMO_nextInterval",defaultNextAdsInterval);
					SBanalytic.currentScreen("IAP promo window");
					
					if (true == isUnityIAP) {
						LogAdStatus("iaphome");
						Advertisement.Show("iaphome");
					}else{
						initPromoHTTP("promo");
					}
				}
			}
		}
	}
}
