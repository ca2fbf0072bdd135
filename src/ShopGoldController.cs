/*
 * Shop tile for a gold pack priced in gems. init writes the title, price, amount and discount
 * texts and shows the badge only when discountAmount is non-zero. clickItem plays sounds, passes
 * price, title, indexOf and amount to the GoldDescription popup and enables it, and the popup then
 * handles payment.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShopGoldController : MonoBehaviour
{
    public int indexOf;

    public int price;

    public string title;

    public int amount;

    public TextMeshProUGUI TXT_Title;

    public TextMeshProUGUI TXT_amount;

    public TextMeshProUGUI TXT_price;

    public int discountAmount;

    public TextMeshProUGUI TXT_Discount;

    public GameObject Go_Discount;

    public bool isDiscount;

    public GoldDescription refGolDdesc;

    public virtual void clickItem()
    {
        StaticLocation.SoundManager.UI.SFX_click();
        StaticLocation.SoundManager.UI.SFX_softWoosh();

        Debug.Log("Paid for gold TODO");

        this.refGolDdesc.Price = price;
        this.refGolDdesc.Title = title;
        // indexOf becomes the popup's TypeOf, which selects its Container entry and icon count, so
        // it must be a valid index into that popup's Container array.
        this.refGolDdesc.TypeOf = indexOf;
        this.refGolDdesc.Amount = amount;
        this.refGolDdesc.gameObject.SetActive(true);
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
        StaticShop.getGems(amount);
    }

    public virtual void init()
    {
        Go_Discount.SetActive(false);

        // For example, discountAmount 2500 shows the badge reading "2,500 coins" under an English
        // culture, while 0 keeps it hidden.
        if (discountAmount != 0)
            Go_Discount.SetActive(true);

        TXT_Title.SetText(title);
        TXT_Discount.SetText(discountAmount.ToString("n0") + " coins");
        TXT_price.SetText(price.ToString("n0"));
        TXT_amount.SetText(amount.ToString("n0") + " coins");
    }

    public virtual void Update()
    {

    }
}
