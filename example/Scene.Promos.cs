// The promotions: the home promos (StaticPromo) and the Moroccan players' panel, the big offer
// window that the in-app offers (IAPPromoJS) open, their product list, and the ads notices.
using UnityEngine;

public static partial class Scene
{
    static partial void Promos()
    {
        var home = Make<StaticPromo>("StaticPromo");
        foreach (var w in new[] { home.GO_PromoWindow, home.GO_ShopPromo, home.GO_rewardPromoBooster }) w.SetActive(false);
        Make<YTHomeDisplay>("YTHomeDisplay").Maroc_container.SetActive(false);

        // The big offer: shown when the object comes on, its container fading and springing in.
        var offer = new GameObject("BigPromoTotal").AddComponent<promoController>();
        offer.BigPromoTotal = offer.gameObject;
        offer.BigPromoContainerCanvas = Make<CanvasGroup>("BigPromoContainer", offer.transform);
        offer.BigPromoContainer = offer.BigPromoContainerCanvas.gameObject;
        Blanks(offer);
        offer.gameObject.SetActive(false);

        var promo = Main.homeUI.promo;
        (promo.promoControllerRef, promo.GO_IAPPromoWindow, promo.ImgPromoWindow) = (offer, offer.gameObject, offer.BigPromoImage);
        (promo.defaultFirstAdsInterval, promo.defaultNextAdsInterval, promo.defaultPromoLevelStart) = (120, 300, 10);
        promo.starterPackPromo = Offer("awesome_offer", new Color(1, 0.5f, 0, 1));
        promo.promoList = new() { Offer("greatchest_promo", new Color(0, 1, 0, 1)), Offer("awesomechest_promo", new Color(0, 0, 1, 1)), Offer("mindblowingchest_promo", Color.red) };

        var ads = Make<UIadsController>("UIadsController");
        ads.root = ads.transform;
        foreach (var w in new[] { ads.GO_checking, ads.GO_noAds, ads.GO_Error }) Add<CanvasGroup>(w);
    }

    static iapProduct Offer(string id, Color cta) =>
        new iapProduct { prodId = id, url = "http://promos.example/" + id + ".png", CTAcolor = cta, TextColor = Color.white };
}
