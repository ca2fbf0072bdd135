/*
 * Shows a detail popup for one power-up card. init copies the price, whether an upgrade is
 * allowed, and damage values from the clicked PUupdatePage, plays fade and scale-in tweens, then
 * fills the texts and image. The click handlers pass upgrade and use to that same page, then
 * closeMe refreshes the parent page and fades out before deactivating. Start registers the object
 * in StaticLocation and hides it, so init must run with a page before any click handler, since
 * they all use btnRef.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class UIPuDescription : MonoBehaviour
{
	//Logique
	public powerUpLogic powerUpLogicRef;
	public powerUpLogic Logic;
	public TMPro.TextMeshProUGUI TXT_title;
	public TMPro.TextMeshProUGUI TXT_subtitle;
	public TMPro.TextMeshProUGUI TXT_description;
	public UnityEngine.UI.Image image;
	public TMPro.TextMeshProUGUI TXT_dommage;
	public TMPro.TextMeshProUGUI TXT_dommageAfterUpdate;
	public RectTransform container;
	public UnityEngine.UI.Image backGround;

	public GameObject ContainerCTUse;
	public GameObject ContainerCTAupgrade;



	//Elements
	public UIPagePowerUp powerUpCorePageRef;
	public PUupdatePage btnRef;
	public TMPro.TextMeshProUGUI TXT_price;

	//Internal
	private int price;
	private bool canUpdate;
	private int dommageAfter;
	private int dommage;

	public void Start(){
		// Stored before hiding, so the reference stays set while the object is inactive.
		StaticLocation.PUDescription= this.gameObject;
		deactivate();
	}

	public void OnEnable(){

	}

	virtual public void init(PUupdatePage btnClickRef){
		StaticLocation.SoundManager.UI.SFX_softWoosh();

		btnRef=btnClickRef;
		// Values are copied once; later changes on the page show only after init runs again.
		price=btnRef.cardUpdatePrice;
		canUpdate=btnRef.cardCanUpdate;
		dommageAfter=btnRef.cardDommageAfter;
		dommage=btnRef.refLogic.powerUpRef.dommage;

		// Zero-duration tweens set start states at once, undoing closeMe's fade to 0; the 0.5 s
		// tweens then animate the background from 0 to 0.7 alpha and the container from scale 1.2
		// to 1 with an elastic ease.
		this.gameObject.GetComponent<CanvasGroup>().DOFade(1,0);
		backGround.DOFade(0,0);
		backGround.DOFade(0.7f,0.5f);

		container.GetComponent<CanvasGroup>().DOFade(0,0);
		container.GetComponent<CanvasGroup>().DOFade(1,0.5f);
		container.DOScale(new Vector3(1.2f,1.2f,1.2f),0);
		container.DOScale(new Vector3(1,1,1),0.5f).SetEase(Ease.OutElastic);

		updateInfo();
	}

	virtual public void clickUpdateTuto(){
		// Upgrades without using, and clears the tutorial payment flag after closing.
		btnRef.clickUpgrade();
		closeMe();
		StaticVariables.tuto_powerUpPaid=false;
	}

	virtual public void clickUpdate(){
		// Upgrade runs before use, and both go through the page before the popup closes.
		btnRef.clickUpgrade();
		btnRef.clickUse();
		closeMe();
	}
	virtual public void clickUse(){
		btnRef.clickUse();
		closeMe();
	}

	virtual public void closeMe(){
		StaticLocation.SoundManager.UI.SFX_click();
		StaticLocation.SoundManager.UI.SFX_softWoosh();
		 powerUpCorePageRef.init();
		 // deactivate runs only when the 0.2 s fade ends, so the popup stays active while fading.
		 this.gameObject.GetComponent<CanvasGroup>().DOFade(0,0.2f).OnComplete(deactivate);
		}

	virtual public void deactivate(){
		this.gameObject.SetActive(false);
	}


	


	virtual public void updateInfo(){

		// Reset first, so a card that cannot upgrade shows no upgrade block or after-update
		// damage.
		ContainerCTAupgrade.SetActive(false);

		TXT_dommageAfterUpdate.SetText("");

		if(canUpdate){
		ContainerCTAupgrade.SetActive(true);
		TXT_dommageAfterUpdate.SetText("+"+dommageAfter);
	    TXT_price.SetText(""+price);
		}

		// Sprite is found by name, e.g. namePower "fire" loads "img_fire"; Resources.Load gives
		// null if no such asset exists.
		var path = "img_"+ btnRef.refLogic.powerUpRef.namePower;
		image.sprite = (Sprite)Resources.Load(path, typeof(Sprite));
		
		TXT_dommage.SetText(""+dommage);
		TXT_title.SetText(btnRef.refLogic.powerUpRef.rewardTitle);
		TXT_subtitle.SetText(btnRef.refLogic.powerUpRef.rewardSubTitle);
		TXT_description.SetText(btnRef.refLogic.powerUpRef.Description);

		
	}
	
}
