/*
 * Popup that describes a chest and sells it for gems. OnEnable reports a screen name built from
 * title, then init sets the "open" animator flag, loads the chestType sprites and writes the
 * title, price, gold and card counts. paid charges price in gems. Only on success does it build
 * the chest contents, open the reward page, clear the flag and log the spend.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShopChestDesc : MonoBehaviour
{
    public gameManager gameManagerRef;

    public string chestType;

    public int goldAmount;

    public int cardAmount;

    public int price;

    public string title;

    public GameObject[] ChestContainer;

    public chestDefinition createChest;

    public TextMeshProUGUI TXT_title;

    public TextMeshProUGUI TXT_gold;

    public TextMeshProUGUI TXT_cardAmount;

    public TextMeshProUGUI TXT_price;

    public bool isDiscount;

    public Image chestCloseImg;

    public Image chestOpenTopImg;

    public Image chestOpenTopBottom;

    public Animator anim;

    public virtual void skinChest()
    {
        Sprite close = (Sprite)Resources.Load(chestType + "Close", typeof(Sprite));
        Sprite openTop = (Sprite)Resources.Load(chestType + "OpenTop", typeof(Sprite));
        Sprite openBottom = (Sprite)Resources.Load(chestType + "OpenBottom", typeof(Sprite));

        chestCloseImg.sprite = close;
        chestOpenTopImg.sprite = openTop;
        chestOpenTopBottom.sprite = openBottom;

    }

    public virtual void paid()
    {

        // On failure nothing changes: the popup stays open and no spend event is sent.
        if (StaticVariables.PayInGem(price))
        {
            Debug.Log("Paid in gem success");
            StaticLocation.UpdateUI();
            createChest.createChestContaint(chestType);
            gameManagerRef.openRewardPage();
            anim.SetBool("open", false);
            SBanalytic.SpendVirtual(title, "gem", price);
        }
    }

    public virtual void clickClose()
    {
        anim.SetBool("open", false);

        // Switches analytics back to "shop" because OnEnable changed it to "chestWindow_" plus the
        // title, for example "chestWindow_Epic".
        SBanalytic.currentScreen("shop");
    }

    public virtual void closeit()
    {
        this.gameObject.SetActive(false);
    }

    public virtual void OnEnable()
    {
        SBanalytic.currentScreen("chestWindow_" + title);
        init();
    }

    public virtual void init()
    {
        // paid and clickClose clear this same flag. Disabling the object happens only in closeit.
        anim.SetBool("open", true);
        skinChest();

        TXT_title.SetText(title);
        TXT_price.SetText(price.ToString());
        TXT_gold.SetText(goldAmount.ToString());
        TXT_cardAmount.SetText(cardAmount.ToString());
    }

    public virtual void UpdateInfo()
    {

    }

    public virtual void Update()
    {

    }
}
