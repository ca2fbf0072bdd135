/*
 * Shows the reward page for the chest that chestDef describes and credits that chest's contents to
 * the player. openIt shows the page and the advert prompt, sets up chestUI for the current chest
 * type and starts the chest animation. In the same call it adds gold, gems, extra balls and the
 * cards of every power-up marked as in the chest, counts the opened chest, saves and refreshes the
 * UI. closeIt plays chestUI's closing and hides the page half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The reward page: shows the chest that chestDef has just built and credits its contents.
/// </summary>
public class RewardPageUI : MonoBehaviour
{
    public chestDefinition chestDef;
    public ChestUI chestUI;
    public Button BTN_close;
    public GameObject GO_advertCTA;

    public virtual void Start()
    {
        BTN_close.onClick.AddListener(closeIt);
    }

    public virtual void openIt()
    {
        gameObject.SetActive(true);
        GO_advertCTA.SetActive(chestDef.addAdvertCTA);
        chestUI.init(StaticVariables.CurrentChestType);
        // The animation runs on its own, so the rewards below are credited and saved at once,
        // before the chest is seen to open.
        StartCoroutine(showChest());
        // -1 marks a reward the chest does not hold.
        if (chestDef.GoldContaint != -1) StaticVariables.currentGold += chestDef.GoldContaint;
        if (chestDef.GemContaint != -1) StaticVariables.currentGem += chestDef.GemContaint;
        // Extra balls have no -1 check and are always added, so zero means no balls.
        StaticVariables.currentBallAmount += chestDef.extraballContaint;
        // Both the front and the back lists are walked, and credit adds cards only to power-ups
        // flagged isInChest.
        foreach (powerUp power in StaticVariables.powerFrontList) credit(power);
        foreach (powerUp power in StaticVariables.powerBacklist) credit(power);
        StaticStats.chestOpen++;
        // Saving comes after every credit, so one save keeps all of the rewards.
        StaticVariables.setPrefs();
        StaticLocation.UpdateUI();
    }

    void credit(powerUp power)
    {
        if (power.isInChest) power.cardAmount += power.tempCardamount;
    }

    public virtual IEnumerator showChest()
    {
        // Waits for chestUI's page-opening coroutine to finish, then 0.7 s more, before the chest
        // itself opens.
        yield return StartCoroutine(chestUI.openChestRewardPage());
        yield return new WaitForSeconds(0.7f);
        chestUI.openChest();
    }

    public virtual IEnumerator hide()
    {
        chestUI.closeRewardPage();
        yield return new WaitForSeconds(0.5f);
        // Deactivating comes last because it stops this object's coroutines and hides the page
        // once the 0.5 s closing time is over.
        gameObject.SetActive(false);
    }

    public virtual void closeIt()
    {
        StartCoroutine(hide());
    }
}
