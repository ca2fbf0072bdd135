/*
 * Shop tile for a gem pack. init only hides the discount badge. giveGems adds amount to
 * currentGem, starts a flying-gem effect whose icon count depends on indexOf, and refreshes the
 * UI.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShopGemController : MonoBehaviour
{
    public int indexOf;

    public string price;

    public string title;

    public int amount;

    public TextMeshProUGUI TXT_Title;

    public TextMeshProUGUI TXT_amount;

    public TextMeshProUGUI TXT_price;

    public int discountAmount;

    public TextMeshProUGUI TXT_Discount;

    public GameObject Go_Discount;

    public bool isDiscount;

    public Transform Trans_StatFlying;

    public Transform Trans_containerVFX;

    private flyingCurrency flyingCurrency;

    private int amountOfGems;

    public virtual void clickItem()
    {

    }

    public virtual void OnEnable()
    {
        init();
    }

    public virtual void Start()
    {
        init();
    }

    public virtual void giveGems()
    {
        StaticVariables.currentGem += amount;
        flyingCurrency = new flyingCurrency();

        // indexOf values 0 to 6 map to 8, 10, 20, 30, 35, 45 and 45 icons. Any other value reuses
        // the count from the previous call, which is 0 the first time.
        if (indexOf == 0) amountOfGems = 8;
        if (indexOf == 1) amountOfGems = 10;
        if (indexOf == 2) amountOfGems = 20;
        if (indexOf == 3) amountOfGems = 30;
        if (indexOf == 4) amountOfGems = 35;
        if (indexOf == 5) amountOfGems = 45;
        if (indexOf == 6) amountOfGems = 45;
        flyingCurrency.init("Gem", amountOfGems, Trans_containerVFX, Trans_StatFlying);
        StaticLocation.UpdateUI();
    }

    public virtual void init()
    {
        Go_Discount.SetActive(false);
    }

    public virtual void Update()
    {

    }
}
