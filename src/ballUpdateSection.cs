/*
 * Shows and buys ball upgrades from StaticVariables. The price comes from BallProgressionPrice at
 * the current strength, and total damage is ball count times (strength + 9). clickUpdate pays,
 * raises strength and triggers the animator. The card's text refreshes on enable, on start and in
 * updateFinish.
 */
using UnityEngine;
using TMPro;

public class ballUpdateSection : MonoBehaviour
{
    public TextMeshProUGUI TXT_ballAmount, TXT_updatePrice, TXT_totalDommage,TXT_dommageAfterUpdate, TXT_level;
    public Animator anim;
    public int price;
    int TotalDommage;
    public UIPagePowerUp refRootScript;

    public  virtual void updateCard()
    {
        // Clearing the flag lets the next successful clickUpdate set it true again.
        anim.SetBool("activate", false);
        price = System.Convert.ToInt32(StaticVariables.BallProgressionPrice[StaticVariables.currentBallStreng]);
        // For example, 3 balls at strength 1 give 3 × 10 = 30.
        TotalDommage = StaticVariables.currentBallAmount * (StaticVariables.currentBallStreng + 9);
        TXT_ballAmount.SetText("x"+StaticVariables.currentBallAmount);
        TXT_totalDommage.SetText(TotalDommage.ToString("n0"));
        TXT_level.SetText("L" + StaticVariables.currentBallStreng);
        TXT_updatePrice.SetText(price.ToString());
        // One more strength adds exactly one damage per ball, since (s + 10)·n − (s + 9)·n = n.
        TXT_dommageAfterUpdate.SetText("+" + StaticVariables.currentBallAmount);
    }
    public  virtual void OnEnable()
    {
        updateCard();
    }
    public  virtual void Start()
    {
        updateCard();
     
    }
    public  virtual void updateFinish()
    {
        updateCard();
    }
    public  virtual void openTutoPhase2()
    {
        Debug.Log("showTutorialBall2");
        refRootScript.showTutorialBall2();
    }
    public  virtual void clickUpdate()
    {
        // Proceeds only when PayInGold returns true.
        if (StaticVariables.PayInGold( price))
        {
            // The text is not redrawn here; it changes only when updateCard runs again, for
            // example through updateFinish.
            StaticVariables.currentBallStreng++;
            anim.SetBool("activate", true);

            SBanalytic.levelUp(StaticVariables.currentBallStreng, "ball level up");
            SBanalytic.SpendVirtual("updateBall", "gold", price);
            StaticLocation.UpdateUI();
        }
    }
}
