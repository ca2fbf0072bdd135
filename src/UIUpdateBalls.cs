/*
 * Ball upgrade page. Enabling it logs the screen and runs openIt, which shows the root, plays
 * intro tweens and rebuilds the ball slots from ballSContainer's children, lighting one slot per
 * owned ball. updateDommageNumber reads the price for the current strength level from
 * StaticVariables and shows level, total damage and price, tinting the price red when gold is
 * short. updateIt spends gold, raises strength, saves prefs and refreshes the shared UI; closeIt
 * fades out and then deactivates root.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

[System.Serializable]
public class UIUpdateBalls : MonoBehaviour
{
    /// <summary>
    /// Set by updateDommageNumber and compared in updateIt, so it must be refreshed before an
    /// upgrade click; openIt does this.
    /// </summary>
    public int CurrentPrice;
    public int basePrice=100;

	public TMPro.TextMeshProUGUI PriceTMP;

	//Visuals___________________
	public int LocalballsAmount;
	public int LocalcurrentBallLevel=1;
	public GameObject root;
	public UnityEngine.UI.Button btnClose;
	public UnityEngine.UI.Button btnUpdate;
	public RectTransform ballSContainer;
	public List<Uiball> arrayUiball;
	public TMPro.TextMeshProUGUI totalDommage;
	public TMPro.TextMeshProUGUI bonusDommage;
	public TMPro.TextMeshProUGUI leveltext;
	public int LocalTotaldommageNum;
	public GameObject pageContainer;
	public CanvasGroup pageContainerCanvas;
	public UnityEngine.UI.Image backGroundImage;
   

	 virtual public void updateDommageNumber()
	 {
		 
        // Instant reset to white clears an earlier red tint once gold is enough.
        PriceTMP.DOColor(Color.white,0);
        // The price table needs an entry at the current strength index.
        CurrentPrice = System.Convert.ToInt32(StaticVariables.BallProgressionPrice[StaticVariables.currentBallStreng]);
        leveltext.SetText("Level "+StaticVariables.currentBallStreng);
        //Calcul de toute la puissance
        LocalTotaldommageNum = StaticVariables.currentBallAmount * (StaticVariables.currentBallStreng + 9);
        totalDommage.SetText(""+ LocalTotaldommageNum);
        // In openIt this first runs before updateBallVisuals sets LocalballsAmount, then runs
        // again from updateBallVisuals with the new value.
        bonusDommage.SetText("+" +  LocalballsAmount);
        // "n0" adds group separators with no decimals, e.g. 12500 becomes "12,500" in a comma
        // culture.
        PriceTMP.SetText(""+ CurrentPrice.ToString("n0"));
        // Equal gold counts as affordable, matching the >= test in updateIt.
        if (CurrentPrice > StaticVariables.currentGold){PriceTMP.DOColor(Color.red,0.2f);}
	 }

	 virtual public void updateBallVisuals()
	 {
        LocalballsAmount = StaticVariables.currentBallAmount;
        // Rebuilt from the children on every call; each slot is deactivated first so no stale
        // active slot remains.
        arrayUiball.Clear();
        int childrenCount = ballSContainer.childCount;
        for(int i=0; i<childrenCount; i++){
        GameObject toAdd = ballSContainer.GetChild(i).gameObject;
        Uiball uiball = (Uiball)toAdd.GetComponent("Uiball");
        uiball.deactivateBall();
        arrayUiball.Add(uiball);
        }
        // Balls past the last child have no slot to show in.
        for(int i2=0; i2<LocalballsAmount && i2<arrayUiball.Count; i2++)
        {
           arrayUiball[i2].activateBall();
        }
		updateDommageNumber();
	 }

	 virtual public void deactivateIt(){root.SetActive(false);
     }///end

	 virtual public void closeIt(){
         Debug.Log("CloseIt");
		 pageContainerCanvas.DOFade(0,0.2f);
		 backGroundImage.DOFade(0,0.3f).OnComplete(deactivateIt);
	 }

	  virtual public void updateIt(){
        //anim
        if(StaticVariables.currentGold >= CurrentPrice )
        {
            // Staggers slot animations by 0.05 s each: slot 0 starts at once, slot 3 after 0.15 s.
            for(int i2=0; i2<LocalballsAmount && i2<arrayUiball.Count; i2++){
            arrayUiball[i2].upgradeIt(i2 * 0.05f);
            }
            //definition des var
            StaticVariables.currentBallStreng++;
            StaticVariables.currentGold-=CurrentPrice;
            updateDommageNumber();
            // Progress is saved, then the shared UI is refreshed.
            StaticVariables.setPrefs();
            StaticLocation.UpdateUI();
        }else
        {
           // With too little gold, only the display is refreshed, which tints the price red again.
           updateDommageNumber();
        }
	 }//end UPTADE

	 virtual public void addBtn(){
		 btnClose.onClick.AddListener(closeIt);
		 btnUpdate.onClick.AddListener(updateIt);
	 }//end

	 virtual public void openIt(){
		root.SetActive(true);
		updateDommageNumber();
		 pageContainerCanvas.DOFade(1,0);
		 // Scale snaps to 0, jumps to 0.9 after 0.2 s, then eases elastically to 1 over 1 s from
		 // that same delay.
		 pageContainer.transform.DOScale(0,0);
		 pageContainer.transform.DOScale(0.9f,0).SetDelay(0.2f);
		 pageContainer.transform.DOScale(1,1).SetDelay(0.2f).SetEase(Ease.OutElastic);
		 backGroundImage.DOFade(0,0);
		 backGroundImage.DOFade(0.7f,0.2f);
		updateBallVisuals();
		 
	 }//end


	public void Start(){
		Debug.Log("ball update start");
		addBtn();
		}//end

	public void Update(){}
	
	public void OnEnable(){
		//TRACK
        Firebase.Analytics.FirebaseAnalytics.SetCurrentScreen("UpgradeBalls", "nullptr");
		// openIt runs on each enable, while addBtn in Start runs once, so listeners are added only
		// once.
		openIt();
	}


}
