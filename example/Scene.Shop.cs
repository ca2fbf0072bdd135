// The shop: the window that the circle transition opens, its gold packs (gems for gold)
// and chests for gems with their description windows, the gem packs and promo chests bought
// through the store stand-in, the flying coin and gem icons, and the offer's purchase listener.
using UnityEngine;
using UnityEngine.Purchasing;

public static partial class Scene
{
    public static GobalShopController ShopPage;

    static partial void Shop()
    {
        var shop = new GameObject("shop");
        shop.SetActive(false);
        ShopPage = Add<GobalShopController>(shop);
        Transition.shopWindow = shop;
        var t = shop.transform;

        var goldDesc = Make<GoldDescription>("goldDescription", t);
        goldDesc.gameObject.SetActive(false);
        goldDesc.Container = new GameObject[3];
        for (var i = 0; i < 3; i++) goldDesc.Container[i] = new GameObject("pack" + i) { transform = { parent = goldDesc.transform } };
        var golds = new[] { ("Pile of gold", 20, 1000, 0), ("Bag of gold", 50, 3000, 500), ("Chest of gold", 100, 7000, 1500) };
        for (var i = 0; i < golds.Length; i++)
        {
            var pack = Make<ShopGoldController>("gold" + i, t);
            (pack.indexOf, pack.refGolDdesc) = (i, goldDesc);
            (pack.title, pack.price, pack.amount, pack.discountAmount) = golds[i];
        }

        var chestDesc = Make<ShopChestDesc>("chestDescription", t);
        chestDesc.gameObject.SetActive(false);
        (chestDesc.gameManagerRef, chestDesc.createChest) = (Main, Main.createChest);
        foreach (var (type, title, price, gold, cards, discount) in new[] { ("great", "Great chest", 60, 1500, 20, 0), ("awesome", "Awesome chest", 150, 4000, 60, 200), ("mindBlowing", "Mind-blowing chest", 300, 9000, 150, 0) })
        {
            var chest = Make<ShopChestController>(type, t);
            (chest.chestType, chest.title, chest.price, chest.goldAmount, chest.cardAmount) = (type, title, price, gold, cards);
            (chest.discountPrice, chest.isDiscount, chest.ChestDescriptionRef) = (discount, discount != 0, chestDesc);
        }

        // Gem packs pay through their own handler; the promo chests have none, so the offer's
        // listener hears them, as it hears the offer's button.
        var gems = Make<ShopGemSectionController>("gemSection", t).transform;
        var packs = new[] { ("100gems", 100), ("700gems", 700), ("2000gems", 2000), ("5000gems", 5000) };
        for (var i = 0; i < packs.Length; i++)
        {
            var pack = Make<ShopGemController>(packs[i].Item1, gems);
            (pack.indexOf, pack.amount) = (i, packs[i].Item2);
            var button = Add<IAPButton>(pack.gameObject);
            (button.productId, button.onPurchaseComplete) = (packs[i].Item1, pack.giveGems);
        }
        foreach (var id in new[] { "greatchest_promo", "awesomechest_promo", "mindblowingchest_promo" })
            Make<IAPButton>(id, t).productId = id;
        var promoChest = Make<ShopPromoChest>("promoChest", t);
        (promoChest.chestDef, promoChest.gameManagerRef) = (Main.createChest, Main);
        var buy = Add<IAPButton>(promoChest.gameObject);
        (buy.productId, buy.onPurchaseComplete) = ("awesome_offer", promoChest.BuyChestSuccess);

        var offer = Main.homeUI.promo;
        offer.IAPListener.onPurchaseComplete = offer.PurchaseComplete;
        Prefab("PrefabGoldIcon", go => Add<CanvasGroup>(go));
        Prefab("PrefabGemIcon", go => Add<CanvasGroup>(go));
    }
}
