/*
 * Opens the home page whenever EventManager raises OnOpenHomepage, but only while this object is
 * enabled, and refreshes the shared UI. openUIHome does the same, then rechecks the game manager's
 * three quest rows and asks the promo whether to offer an in-app purchase, passing whether
 * lastLevelWin is 0.
 */
using UnityEngine;

/// <summary>
/// Brings the home screen back after a level or when the shop closes.
/// </summary>
public class homeUI : MonoBehaviour
{
    public homepageView homepage;
    public IAPPromoJS promo;

    public virtual void OnEnable()
    {
        EventManager.OnOpenHomepage += openHomepage;
    }

    public virtual void OnDisable()
    {
        // Unsubscribing here stops the static event from calling a disabled or destroyed object.
        EventManager.OnOpenHomepage -= openHomepage;
    }

    public virtual void openHomepage()
    {
        homepage.openIt();
        StaticLocation.UpdateUI();
    }

    public virtual void openUIHome()
    {
        openHomepage();
        StaticLocation.gameManager.QuestRow1.CheckQuest();
        StaticLocation.gameManager.QuestRow2.CheckQuest();
        StaticLocation.gameManager.QuestRow3.CheckQuest();
        promo.checkIfIAPPromoAvailable(StaticVariables.lastLevelWin == 0);
    }
}
