/*
 * Drives one power-up card in a list from refLogic.powerUpRef. init shows the card either as
 * unlocked, with level, damage, card count and upgrade price, or as a dimmed locked card with its
 * unlock level. Clicking upgrade charges gold, or skips the charge while the tutorial flag is set,
 * then opens the shared upgrade page on this power-up. Clicking use sends closeUse to every
 * sibling under the same parent and then marks this power-up in use. updateCardInfo turns the
 * upgrade and use buttons on or off from the card count.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class PUupdatePage : MonoBehaviour
{
    public UnityEngine.UI.Button CTAdescriptionInvisible;
    public GameObject unlockMessage;
    public TMPro.TextMeshProUGUI TXTunlock; 
    public upgradeCard UpgradePage;
    public animNumbers animCardInfo;
    public RectTransform cardBarre;
    public UnityEngine.UI.Image imageCard;
    public powerUpLogic refLogic;
    public Canvas canvas;
    public RectTransform cardContainer; 
    public UnityEngine.UI.Button CTAupgrade, CTAuse, Description;
    public GameObject selectedBG, upgradPanel, isNewRuban;
    public TMPro.TextMeshProUGUI upgradePriceText, cardAmountText, leveltext, currentDommageText, upgradeDommageText;
    public int currentCardamount, currentLevel, upgradeDommage, maxcardsInLevel, cardDommage, cardDommageAfter, cardUpdatePrice;
    public bool cardCanUpdate;
    public  GameObject Go_upgrade, GO_txtInfo;
    private int parentChildCount, upgradePrice, cardAmountInLevel;
    private bool isOpen;
    /// <summary>
    /// Upgrade button sizes: the wider one is used while the use button is greyed out, the narrower
    /// one when both buttons share the row.
    /// </summary>
    Vector2 updateBTNalone = new Vector2(190, 68);
    Vector2 updateBTNinit = new Vector2(125, 68);
    public  virtual void Start()
    {
        UpgradePage = StaticLocation.UpgradePage;
        // The sibling count is read once in Start. Cards added to the parent later are not reached
        // by the closeUse loop in clickUse.
        parentChildCount = this.gameObject.transform.parent.transform.childCount;
        CTAuse.onClick.AddListener(clickUse);
    }
    public virtual void updateMainList()
    {
    }
    public virtual void clickUpgrade()
    {
        StaticLocation.SoundManager.UI.SFX_click();
        // While this tutorial flag is set, the upgrade page opens with no gold check and no
        // analytics spend event.
        if (StaticVariables.tuto_powerUpPaid)
        {
            Debug.Log("free for tuto");
            UpgradePage.localLogic.powerUpRef = refLogic.powerUpRef;
            UpgradePage.gameObject.SetActive(true);
            Debug.Log("Paided gold");
            refLogic.powerUpRef.isNew = 0;
            isNewRuban.SetActive(false);
        }
        else if (StaticVariables.PayInGold(upgradePrice))
        {
            // Refreshes the top bar counts after the gold payment succeeds.
            StaticLocation.UpdateUI();
            UpgradePage.localLogic.powerUpRef = refLogic.powerUpRef;
            UpgradePage.gameObject.SetActive(true);
            Debug.Log("Paided gold");
            refLogic.powerUpRef.isNew = 0;
            isNewRuban.SetActive(false);
            SBanalytic.SpendVirtual(refLogic.powerUpRef.namePower, "gold", upgradePrice);
        }
        else
            Debug.Log("No gold");
    }
    public virtual void clickUse()
    {
        Debug.Log("Click USe");
        StaticLocation.SoundManager.UI.SFX_click();
        StaticLocation.SoundManager.UI.SFX_confirmWoosh();
        // The loop includes this card, so its own closeUse clears inUse. That is why inUse is set
        // to 1 only afterwards.
        for (int i = 0; i < parentChildCount; i++)
            this.gameObject.transform.parent.GetChild(i).SendMessage("closeUse");
        SBanalytic.customEvent("EquipItem", refLogic.powerUpRef.namePower, 1);
        refLogic.powerUpRef.isNew = 0;
        isNewRuban.SetActive(false);
        refLogic.powerUpRef.inUse = 1;
        IsUseOrNot();
    }
    public virtual void IsUseOrNot()
    {
        if (refLogic.powerUpRef.inUse == 1)
        {
            selectedBG.SetActive(true);
            // Snaps the alpha and scale to 0 and then tweens both to 1 over 0.1 s, so the
            // selection pops in.
            selectedBG.GetComponent<CanvasGroup>().DOFade(0, 0);
            selectedBG.GetComponent<CanvasGroup>().DOFade(1, 0.1f);
            selectedBG.transform.DOScale(0, 0);
            selectedBG.transform.DOScale(1, 0.1f);
            CTAuse.interactable = false;
            // Once the use button is disabled, the upgrade button widens after a 0.2 s delay.
            CTAupgrade.GetComponent<RectTransform>().DOSizeDelta(updateBTNalone, 0.1f).SetDelay(0.2f);
        }
        else
            closeUse();

    }
    public virtual void closeUse()
    {
        // Cards at level 0 ignore closeUse, so their selection state and inUse flag stay
        // unchanged.
        if (currentLevel > 0)
        {
            selectedBG.SetActive(false);
            CTAuse.interactable = true;
            refLogic.powerUpRef.inUse = 0;
            CTAupgrade.GetComponent<RectTransform>().DOSizeDelta(updateBTNinit, 0.2f);
        }
    }
    public virtual void closeUpdate()
    {
        isOpen = false;
        canvas.sortingOrder = 5;
        upgradPanel.SetActive(false);
        cardContainer.transform.DOScale(0.9f, 0.2f).SetEase(Ease.OutElastic);
    }
    public virtual void openDescription()
    {
        StaticLocation.SoundManager.UI.SFX_click();
        refLogic.powerUpRef.isNew = 0;
        isNewRuban.SetActive(false);
        StaticLocation.PUDescription.SetActive(true);
        StaticLocation.PUDescription.GetComponent<UIPuDescription>().init(this);
    }
    public virtual void Update()
    {
        
    }
    public virtual void init()
    {
        isOpen = false;
        selectedBG.SetActive(false);
        isNewRuban.SetActive(false);
        // Damage is recalculated first, so dommage and dommageAfterUpdate are current when they
        // are read below and in updateCardInfo.
        refLogic.powerUpRef.calculateDommage();
        currentLevel = refLogic.powerUpRef.currentLevel;
        // Cleared here; updateCardInfo refills it only when enough cards are held to upgrade.
        upgradeDommageText.SetText(string.Empty);

        currentCardamount = refLogic.powerUpRef.cardAmount;
        // A card count above zero means the power-up is unlocked. At zero the locked layout below
        // is used.
        if (currentCardamount > 0)
        {
            if (refLogic.powerUpRef.isNew == 1)
                isNewRuban.SetActive(true);
            unlockMessage.SetActive(false);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(215, 350);
            CTAupgrade.interactable = true;
            CTAdescriptionInvisible.interactable = true;
            CTAuse.interactable = true;
            CTAupgrade.gameObject.GetComponent<CanvasGroup>().alpha = 1;
            imageCard.sprite = refLogic.powerUpRef.powerUpSprite;
            imageCard.color = new Color(1, 1, 1, 1);
            currentDommageText.transform.parent.gameObject.SetActive(true);
            cardBarre.transform.parent.gameObject.GetComponent<CanvasGroup>().alpha = 1;
            
            // Price and card requirement are both indexed by the current level, so each array
            // needs an entry at currentLevel. At level 2 both read index 2.
            upgradePrice = Convert.ToInt32(StaticVariables.GoldPerlevelArray[currentLevel]);
            cardAmountInLevel = Convert.ToInt32(StaticVariables.CardPerlevelArray[currentLevel]);
            // Shows held cards against the requirement, for example "7 / 10".
            string cardAmount = refLogic.powerUpRef.cardAmount + " / " + cardAmountInLevel;
            currentDommageText.SetText(refLogic.powerUpRef.dommage.ToString());
            upgradePriceText.SetText(upgradePrice.ToString("n0"));
            cardAmountText.SetText(cardAmount);
            leveltext.SetText("L" + currentLevel);
            imageCard.sprite = refLogic.powerUpRef.powerUpSprite;
            updateCardInfo();
            IsUseOrNot();
        }
        else
        {
            unlockMessage.SetActive(true);
            // The <br> tags break the unlock hint into three lines inside the text component.
            TXTunlock.SetText("Unlock in the shop chest <br>or after<br>level " + refLogic.powerUpRef.unlockAt);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(215, 280);
            CTAupgrade.interactable = false;
            CTAdescriptionInvisible.interactable = false;
            CTAuse.interactable = false;
            CTAupgrade.gameObject.GetComponent<CanvasGroup>().alpha = 0;
            imageCard.sprite = refLogic.powerUpRef.powerUpSprite;
            // The locked sprite is tinted to 30% grey with full opacity.
            imageCard.color = new Color(0.3f, 0.3f, 0.3f, 1);
            currentDommageText.transform.parent.gameObject.SetActive(false);
            cardBarre.transform.parent.gameObject.GetComponent<CanvasGroup>().alpha = 0.18f;
        }
    }

    public virtual void updateCardInfo()
    {
        animCardInfo.textFieldOutput = cardAmountText;
        animCardInfo.barreOutPut = cardBarre;
        // Points the animator at this card's text and bar, then passes cardAmount twice along with
        // cardAmountInLevel and a 0.2 s duration.
        animCardInfo.tweenNumber(refLogic.powerUpRef.cardAmount, refLogic.powerUpRef.cardAmount, cardAmountInLevel,0.2f);
        // Upgrading needs at least the level's card count. With a requirement of 10, 9 cards
        // disable the button and 10 enable it.
        if (refLogic.powerUpRef.cardAmount < cardAmountInLevel)
        {
            disableBtn(CTAupgrade);
            cardCanUpdate = false;
            GO_txtInfo.SetActive(true);
            Go_upgrade.SetActive(false);
        }
        else
        {
            enableBtn(CTAupgrade);
            // Copies the price and post-upgrade damage into public fields for other code to read.
            cardUpdatePrice = upgradePrice;
            cardDommageAfter = refLogic.powerUpRef.dommageAfterUpdate;
            cardCanUpdate = true;
            GO_txtInfo.SetActive(false);
            Go_upgrade.SetActive(true);
            upgradeDommageText.SetText(refLogic.powerUpRef.dommageAfterUpdate.ToString());
        }
        // The use button is enabled only when at least one card is held.
        if (refLogic.powerUpRef.cardAmount < 1)
            disableBtn(CTAuse);
        else
            enableBtn(CTAuse);
    }
    public virtual void disableBtn(UnityEngine.UI.Button btn)
    {
        btn.interactable = false;
    }
    public virtual void enableBtn(UnityEngine.UI.Button btn)
    {
        btn.interactable = true;
    }
}
