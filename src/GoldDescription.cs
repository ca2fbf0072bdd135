/*
 * Popup that confirms a gold purchase paid in gems. ShopGoldController fills TypeOf, Price, Title
 * and Amount and then enables it, and OnEnable runs init. init shows the matching Container entry,
 * writes the texts and fades and scales the window in. paid charges the gems, adds Amount to
 * currentGold and closes through closeIt, whose final fade disables the object.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

[Serializable]
public class GoldDescription : MonoBehaviour
{

    public int TypeOf;
    public int Price;
    public string Title;
    public GameObject[] Container;
    public int Amount;
    public TextMeshProUGUI TXT_title;
    public TextMeshProUGUI TXT_amount;
    public TextMeshProUGUI TXT_price;
    public flyingCurrency flyingCurrency;
    public bool isDiscount;
    public Transform Trans_StarFlying;
    public Transform Trans_containerVFX;
    public CanvasGroup bgBlack;
    public CanvasGroup CG_close;
    public CanvasGroup CG_containerWindow;
    public Transform containerWindow;
    private int amountCoins;

    public virtual void paid()
    {
        StaticLocation.SoundManager.UI.SFX_confirmWoosh();

        // When PayInGem returns false nothing changes, and the popup stays open.
        if (StaticVariables.PayInGem(Price))
        {
            flyingCurrency = new flyingCurrency();

            // Sets the number of flying gold icons: TypeOf 0, 1 and 2 give 7, 15 and 30. Any other
            // TypeOf keeps the count from an earlier purchase, which is 0 the first time.
            if (TypeOf == 0) amountCoins = 7;
            if (TypeOf == 1) amountCoins = 15;
            if (TypeOf == 2) amountCoins = 30;
            flyingCurrency.init("Gold", amountCoins, Trans_containerVFX, Trans_StarFlying);
            Debug.Log("Paid in gem success");

            StaticVariables.currentGold += Amount;
            StaticLocation.UpdateUI();
            closeIt();
        }

    }

    public virtual void desableDesctiption()
    {
        this.gameObject.SetActive(false);
    }

    public virtual void closeIt()
    {
        StaticLocation.SoundManager.UI.SFX_click();
        StaticLocation.SoundManager.UI.SFX_softWoosh();
        bgBlack.DOFade(0, 0.5f);
        this.containerWindow.DOScale(1.2f, 0.2f);
        CG_containerWindow.DOFade(0, 0.2f);
        // Only this half-second fade disables the object on completion, so the disable waits until
        // after the 0.2 s window tweens have finished.
        CG_close.DOFade(0, 0.5f).OnComplete(desableDesctiption);
    }

    public virtual void OnEnable()
    {
        init();
    }

    public virtual void init()
    {
        for (int i = 0; i < Container.Length; i++)
        {
            Container[i].SetActive(false);
        }

        // TypeOf must be a valid index into Container, or this throws after every entry has
        // already been hidden.
        Container[TypeOf].SetActive(true);

        TXT_title.SetText(Title);
        TXT_price.SetText(Price.ToString("n0"));
        TXT_amount.SetText(Amount.ToString("n0") + " coins");

        bgBlack.alpha = 0;
        bgBlack.DOFade(1, 0.5f);

        // The zero-duration scale snaps the window to 1.2, so the elastic tween shrinks it back to
        // 1 on every opening.
        containerWindow.DOScale(1.2f, 0);
        containerWindow.DOScale(1, 1).SetEase(Ease.OutElastic);


        CG_close.alpha = 0;
        CG_close.DOFade(1, 0.5f);

        CG_containerWindow.alpha = 0;
        CG_containerWindow.DOFade(1, 0.5f);

    }

    public virtual void UpdateInfo()
    {

    }

    public virtual void Update()
    {

    }
}
