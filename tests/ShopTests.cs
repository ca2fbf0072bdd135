// J14 the shop: open and close, gold for gems, chests for gems; J15 its in-app purchases through
// the store stand-in.
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Shop is read from Scene on each use, so the helpers always work on the shop page of the
    /// current fresh scene.
    /// </summary>
    static GobalShopController Shop => Scene.ShopPage;
    /// <summary>
    /// Transform.Find returns null for a path that names no child, so a wrong path fails the test
    /// at this call.
    /// </summary>
    static T Item<T>(string path) => Shop.transform.Find(path).GetComponent<T>();
    /// <summary>
    /// Child count of a container; tests read it before and after a purchase, so the difference is
    /// the number of icons that purchase added.
    /// </summary>
    static int Icons(Transform container) => container.childCount;

    // From a closed shop with its windows shut, the shop button: the circle grows and, once
    // full, the shop comes on.
    static void OpenShop(string name)
    {
        // Both description windows are shut first, so every test meets the shop with no window
        // open.
        foreach (var w in new[] { "goldDescription", "chestDescription" }) Shop.transform.Find(w).gameObject.SetActive(false);
        Shop.gameObject.SetActive(false);
        Scene.Transition.playTransition(name, 5, Color.white, Vector3.zero);
        // At 0.3 s the circle is not yet full, so the shop must still be off; the next 0.1 s lets
        // it come on.
        Play.Seconds(0.3f);
        Assert.False(Shop.gameObject.activeSelf);
        Play.Seconds(0.1f);
    }

    [Fact]
    public void TheShopOpensSellsGoldAndChestsForGemsAndCloses()
    {
        var main = Play.Fresh();
        // 300 gems pay for both buys below: 300 - 50 for gold leaves 250, and 250 - 150 for the
        // chest leaves 100.
        StaticVariables.currentGem = 300;
        // Set before opening; the shop applies it to its scroll rect when it comes on.
        StaticVariables.ShopScrollTo = 0.25f;
        OpenShop("shopGold");
        Assert.True(Shop.gameObject.activeSelf);
        Assert.Equal(0.25f, Shop.scrollRect.verticalNormalizedPosition);

        var pack = Item<ShopGoldController>("gold1");
        Assert.Equal(new[] { "Bag of gold", "50", "3,000 coins", "500 coins" }, new[] { pack.TXT_Title.text, pack.TXT_price.text, pack.TXT_amount.text, pack.TXT_Discount.text });
        Assert.True(pack.Go_Discount.activeSelf);
        pack.clickItem();
        var gold = pack.refGolDdesc;
        Assert.Equal(new[] { "Bag of gold", "50", "3,000 coins" }, new[] { gold.TXT_title.text, gold.TXT_price.text, gold.TXT_amount.text });
        // Of this pack's three containers, only the second is active.
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(gold.Container, c => c.activeSelf));
        // The count taken before paying, so the 15 checked below are the coins this payment adds.
        var coins = Icons(gold.Trans_containerVFX);
        gold.paid();
        // Gold rises from 0 to 3000, and the top menu shows it with a thousands separator.
        Assert.Equal((250, 3000, "3,000"), (StaticVariables.currentGem, StaticVariables.currentGold, StaticLocation.TopMenuUI.GoldCount.text));
        Assert.Equal(15, Icons(gold.Trans_containerVFX) - coins);
        // After 0.6 s a paid gold window has shut itself.
        Play.Seconds(0.6f);
        Assert.False(gold.gameObject.activeSelf);

        var chest = Item<ShopChestController>("awesome");
        Assert.Equal(new[] { "Awesome chest", "150", "200" }, new[] { chest.TXT_Title.text, chest.TXT_price.text, chest.TXT_Discount.text });
        // The closed image takes its type's asset (none here), not what it showed before.
        chest.chestCloseImg.sprite = new Sprite();
        chest.init();
        Assert.Null(chest.chestCloseImg.sprite);
        chest.clickItem();
        var desc = chest.ChestDescriptionRef;
        Assert.Equal(new[] { "Awesome chest", "150", "4000", "60" }, new[] { desc.TXT_title.text, desc.TXT_price.text, desc.TXT_gold.text, desc.TXT_cardAmount.text });
        // Taken before paying, so the checks below are relative to the current chest count and
        // ball amount.
        var (opened, balls) = (StaticStats.chestOpen, StaticVariables.currentBallAmount);
        desc.paid();
        Assert.True(main.UIrewardPage.gameObject.activeSelf);
        Assert.Equal("awesome", StaticVariables.CurrentChestType);
        // 250 - 150 leaves 100 gems, gold gains the chest's GoldContaint, balls rise by 7 and one
        // more chest counts as opened.
        Assert.Equal((100, 3000 + main.createChest.GoldContaint, balls + 7, opened + 1),
            (StaticVariables.currentGem, StaticVariables.currentGold, StaticVariables.currentBallAmount, StaticStats.chestOpen));

        // The close animation plays; its end (the clip's event) hides the shop and the home page answers.
        main.homeUI.homepage.closeIt();
        Shop.CloseShop();
        Assert.True((bool)Shop.anim.parameters["close"] && Shop.gameObject.activeSelf);
        Shop.SendMessage("DeActivateShop");
        Assert.False(Shop.gameObject.activeSelf);
        // The home page, closed before the shop closed, is active again once the shop is hidden.
        Assert.True(main.homeUI.homepage.gameObject.activeSelf);
    }

    [Fact]
    public void TooFewGemsBuyNeitherGoldNorAChest()
    {
        Play.Fresh();
        OpenShop("shop");
        var pack = Item<ShopGoldController>("gold2");
        pack.clickItem();
        // Set after the window is open, so the payment is tried with 99 gems.
        StaticVariables.currentGem = 99;
        pack.refGolDdesc.paid();
        Play.Seconds(0.6f);
        // An unpaid gold window is still open after the 0.6 s that shuts a paid one.
        Assert.True(pack.refGolDdesc.gameObject.activeSelf);
        var chest = Item<ShopChestController>("mindBlowing");
        chest.clickItem();
        var opened = StaticStats.chestOpen;
        chest.ChestDescriptionRef.paid();
        // Neither buy changed gems, gold or the chest count.
        Assert.Equal((99, 0, opened), (StaticVariables.currentGem, StaticVariables.currentGold, StaticStats.chestOpen));
        // The chest window keeps its open parameter set, as it did not close.
        Assert.True((bool)chest.ChestDescriptionRef.anim.parameters["open"]);
    }

    [Fact]
    public void PurchasesAskTheStoreAndCreditOnlyWhatItAnswersPaid()
    {
        var main = Play.Fresh();
        var offer = main.homeUI.promo;
        OpenShop("shopGem");
        var gems = Shop.transform.Find("gemSection").Find("700gems").GetComponent<ShopGemController>();
        var buttons = new[] { gems.GetComponent<IAPButton>(), Item<IAPButton>("greatchest_promo"), Item<IAPButton>("promoChest"), offer.IAPbutton };
        // With this id, the offer's button asks the store for the 100 gem pack.
        offer.IAPbutton.productId = "100gems";
        var opened = StaticStats.chestOpen;
        // Cleared, so only the four requests below are checked.
        StoreStandIn.requested.Clear();
        foreach (var b in buttons) b.Purchase();
        // The promoChest button asks for awesome_offer; with the store answering unpaid, nothing
        // is credited.
        Assert.Equal(new[] { "700gems", "greatchest_promo", "awesome_offer", "100gems" }, StoreStandIn.requested);
        Assert.Equal((0, 0, opened), (StaticVariables.currentGem, StaticVariables.currentGold, StaticStats.chestOpen));

        // From here the store answers paid; finally sets it back so other tests meet an unpaid
        // store.
        StoreStandIn.SetPaid(true);
        try
        {
            var flown = Icons(gems.Trans_containerVFX);
            buttons[0].Purchase();
            Assert.Equal((700, "700"), (StaticVariables.currentGem, StaticLocation.TopMenuUI.GemCount.text));
            // The 700 gem pack sends 10 icons.
            Assert.Equal(10, Icons(gems.Trans_containerVFX) - flown);

            buttons[1].Purchase();
            Assert.Equal(("great", opened + 1), (StaticVariables.CurrentChestType, StaticStats.chestOpen));
            // With this setting at 50, awesome_offer adds 50 gems on top of its chest: 700 becomes
            // 750.
            RemoteSettings.Set("PromoChestGems", 50);
            buttons[2].Purchase();
            Assert.Equal(("awesome_offer", 750, opened + 2), (StaticVariables.CurrentChestType, StaticVariables.currentGem, StaticStats.chestOpen));

            // The offer: its pack through the reward page, and the big offer closes.
            offer.promoControllerRef.BigPromoTotal.SetActive(true);
            buttons[3].Purchase();
            // The pack runs through the reward page: its type is recorded, gems go from 750 to 950
            // and one more chest is counted.
            Assert.Equal(("100gems", 950, opened + 3), (StaticVariables.CurrentChestType, StaticVariables.currentGem, StaticStats.chestOpen));
            Play.Seconds(0.3f);
            // 0.3 s after the offer is bought, its big promo window has closed.
            Assert.False(offer.promoControllerRef.BigPromoTotal.activeSelf);

            // A product the offer does not list gives nothing.
            offer.IAPbutton.productId = "starter_pack";
            buttons[3].Purchase();
            // Gems and chest count stay at 950 and opened + 3.
            Assert.Equal((950, opened + 3), (StaticVariables.currentGem, StaticStats.chestOpen));
        }
        finally { StoreStandIn.SetPaid(false); }
    }
}
