using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade page: PUupdatePage.clickUpgrade pays, sets localLogic's power-up and opens it; opening
/// carries out the upgrade.
/// </summary>
public class upgradeCard : MonoBehaviour
{
    public powerUpLogic localLogic;
    public TextMeshProUGUI TXT_level;
    public TextMeshProUGUI TXT_dommage;
    public Button BTN_close;
    public UIPagePowerUp powerUpPage;

    public virtual void Start()
    {
        BTN_close.onClick.AddListener(closeIt);
    }

    public virtual void OnEnable()
    {
        // The page is active when the scene loads, before any card has chosen a power-up.
        if (localLogic.powerUpRef == null) return;
        powerUp power = localLogic.powerUpRef;
        power.cardAmount -= Convert.ToInt32(StaticVariables.CardPerlevelArray[power.currentLevel]);
        power.currentLevel++;
        power.calculateDommage();
        StaticVariables.setPrefs();
        localLogic.switchSpriteUI();
        localLogic.updateTextCard();
        TXT_level.SetText("L" + power.currentLevel);
        TXT_dommage.SetText(power.dommage.ToString());
    }

    public virtual void closeIt()
    {
        gameObject.SetActive(false);
        powerUpPage.init();
    }
}
