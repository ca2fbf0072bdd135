/*
 * Shop tile for a chest bought with gems. On Start and on each OnEnable, init loads the sprites
 * named after chestType, writes the title and price, and shows the discount badge when isDiscount
 * is set. clickItem copies the tile's data into the shared ShopChestDesc popup and enables it,
 * which makes the popup run its own init.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShopChestController : MonoBehaviour
{
    public string chestType;

    public int price;

    public string title;

    public int cardAmount;

    public int goldAmount;

    public TextMeshProUGUI TXT_Title;

    public TextMeshProUGUI TXT_price;

    public ShopChestDesc ChestDescriptionRef;

    public int discountPrice;

    public TextMeshProUGUI TXT_Discount;

    public GameObject Go_Discount;

    public bool isDiscount;

    public Image chestCloseImg;

    public Image chestOpenTopImg;

    public Image chestOpenTopBottom;

    public virtual void skinChest()
    {
        // Sprites are looked up in Resources by chestType plus a suffix. For example, chestType
        // "daily" loads "dailyClose", "dailyOpenTop" and "dailyOpenBottom".
        Sprite close = (Sprite)Resources.Load(chestType + "Close", typeof(Sprite));
        Sprite openTop = (Sprite)Resources.Load(chestType + "OpenTop", typeof(Sprite));
        Sprite openBottom = (Sprite)Resources.Load(chestType + "OpenBottom", typeof(Sprite));

        chestCloseImg.sprite = close;
        chestOpenTopImg.sprite = openTop;
        chestOpenTopBottom.sprite = openBottom;

    }

    public virtual void OnEnable()
    {
        init();
    }

    public virtual void clickItem()
    {
        Debug.Log("click");

        // The fields must be set before SetActive because the popup's OnEnable reads them.
        // discountPrice is not passed, so the popup shows the normal price.
        this.ChestDescriptionRef.goldAmount = goldAmount;
        this.ChestDescriptionRef.cardAmount = cardAmount;
        this.ChestDescriptionRef.title = title;
        this.ChestDescriptionRef.price = price;
        this.ChestDescriptionRef.chestType = chestType;
        this.ChestDescriptionRef.isDiscount = isDiscount;
        this.ChestDescriptionRef.gameObject.SetActive(true);

    }

    public virtual void init()
    {
        skinChest();
        // Hiding the badge first means a tile whose isDiscount has been cleared does not keep
        // showing it after it is re-enabled.
        Go_Discount.SetActive(false);

        TXT_Title.SetText(title);

        TXT_price.SetText(price.ToString());
        if (isDiscount)
        {
            Go_Discount.SetActive(true);
            TXT_Discount.SetText(discountPrice.ToString());
        }
    }

    public virtual void Start()
    {
        init();
    }

    public virtual void Update()
    {

    }
}
