// J16 promotions (home promos, offers, the big offer) and J17 ads notices. Offline is a setting
// of the tests (Play.Offline); online tests serve every request from a server on 127.0.0.1 (Web).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// A web server on 127.0.0.1 that the proxy setting sends every request to: images (.png) get a
// 4 x 2 PNG, other pages "ok". Disposing it restores the proxy.
sealed class Web : IDisposable
{
    /// <summary>
    /// The whole body of every .png reply; the tests read back a texture 4 wide from it.
    /// </summary>
    static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 4, 0, 0, 0, 2 };
    /// <summary>
    /// Port 0 lets the system choose a free port, which the constructor reads back.
    /// </summary>
    readonly TcpListener server = new TcpListener(IPAddress.Loopback, 0);
    /// <summary>
    /// The proxy in force before, which Dispose puts back.
    /// </summary>
    readonly IWebProxy saved;
    /// <summary>
    /// Every requested address in order of arrival. It is a concurrent queue because the server
    /// loop runs on a pool thread while the test thread reads it.
    /// </summary>
    public readonly ConcurrentQueue<string> Asked = new ConcurrentQueue<string>();

    public Web()
    {
        // The scene first: its start sets the offline proxy, which this one stands in for.
        Play.Scene();
        // The offline proxy is saved only after the scene has set it, so Dispose returns to
        // offline.
        saved = HttpClient.DefaultProxy;
        server.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        // The loop is not awaited; it runs until Dispose stops the listener.
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            // Once the listener is stopped, accepting throws and the loop ends.
            try { client = await server.AcceptTcpClientAsync(); } catch (Exception) { return; }
            using (client)
                try
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    // A request sent through a proxy carries the full address as the second word
                    // of its first line, which is why the tests compare whole addresses.
                    var url = reader.ReadLine().Split(' ')[1];
                    // Reads the headers up to the blank line that ends them; a closed stream
                    // (null) also ends the loop.
                    while (reader.ReadLine() is { Length: > 0 }) { }
                    Asked.Enqueue(url);
                    var body = url.EndsWith(".png") ? Png : Encoding.ASCII.GetBytes("ok");
                    // Content-Length and Connection: close let the client read exactly the body
                    // and then see the end.
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                    stream.Write(body);
                }
                catch (IOException) { }
        }
    }

    /// <summary>
    /// Restores the proxy first, then stops the server, which ends Serve.
    /// </summary>
    public void Dispose() { HttpClient.DefaultProxy = saved; server.Stop(); }
}

/// <summary>
/// The online tests wrap their requests in a Web; the others run against the offline proxy that
/// Play sets.
/// </summary>
public class PromoTests
{
    static readonly Color Orange = new Color(1, 0.5f, 0, 1);

    // Frames that take no game time while the web answers, until every request has ended and
    // the scripts have had a second after the last reply.
    static void Settle()
    {
        // The number of requests started when a round began.
        int made;
        do
        {
            // Frames of zero length let the scripts see replies without game time passing, until
            // every request started so far has ended.
            while (WWW.ended < WWW.made) { Thread.Sleep(1); Host.Frame(0); }
            made = WWW.made;
            // A second of game time for the scripts to act on the replies. If that second starts
            // new requests, such as an image named in a reply, the loop runs again.
            Play.Seconds(1);
        } while (made != WWW.made || WWW.ended < WWW.made);
    }

    static void Remote((string, object)[] settings) { foreach (var (key, value) in settings) RemoteSettings.Set(key, value); }

    /// <summary>
    /// The shop promo flag, the home and shop image addresses, and a reward boost of 20, shown as
    /// "+20%".
    /// </summary>
    static readonly (string, object)[] HomeRemote =
        { ("PromoShopHP", true), ("PromoHomeURL", "http://promos.example/home.png"), ("PromoShopURL", "http://promos.example/shop.png"), ("PromoGoldRewardBoost", 20) };

    // The home promos' start on that level, with those remote settings, once the replies are in.
    static StaticPromo HomeStart(int level, params (string, object)[] remote)
    {
        Play.Fresh();
        Remote(remote);
        StaticVariables.currentLevel = level;
        var home = GameObject.Find("StaticPromo").GetComponent<StaticPromo>();
        // Promos are prepared before remote settings are read by Start.
        home.initPromos();
        (home.ImgPromoWindow.sprite, home.ShopPromoImg.sprite, StaticPromo.ShopPromo) = (null, null, false);
        home.Start();
        Settle();
        return home;
    }

    /// <summary>
    /// The order is home window, shop promo, reward booster.
    /// </summary>
    static bool[] Shown(StaticPromo home) => new[] { home.GO_PromoWindow.activeSelf, home.GO_ShopPromo.activeSelf, home.GO_rewardPromoBooster.activeSelf };

    [Fact]
    public void FromLevelThreeOnlineTheHomeShowsItsPromosWithTheDownloadedImages()
    {
        using var web = new Web();
        var home = HomeStart(3, HomeRemote);
        Assert.Equal(new[] { true, true, true }, Shown(home));
        var image = home.ImgPromoWindow;
        Assert.Equal((4, 2, 1f), (image.sprite.texture.width, image.sprite.texture.height, image.color.a));
        Assert.Equal(4, home.ShopPromoImg.sprite.texture.width);
        Assert.Equal("+20%", home.TXT_RewardBooster.text);
        Assert.True(StaticPromo.HavePromo && StaticPromo.ShopPromo);
        // Sorted because replies come back in any order; besides the two images, a connectivity
        // check is requested.
        Assert.Equal(new[] { "http://google.com/", "http://promos.example/home.png", "http://promos.example/shop.png" }, web.Asked.OrderBy(u => u));
    }

    [Fact]
    public void HomePromosStayHiddenOfflineAtLevelTwoAndWithAHomeUrlOfNone()
    {
        // Offline: nothing is shown, and the shop promo stays off.
        var home = HomeStart(3, HomeRemote);
        Assert.Equal(new[] { false, false, false }, Shown(home));
        Assert.False(StaticPromo.ShopPromo);
        using var web = new Web();
        // Online at level 2, the home items stay hidden, yet the shop promo is still turned on.
        home = HomeStart(2, HomeRemote);
        Assert.Equal(new[] { false, false, false }, Shown(home));
        Assert.True(StaticPromo.ShopPromo);
        // With only the shop address set, only the shop promo shows, and HavePromo stays false.
        home = HomeStart(3, ("PromoShopURL", "http://promos.example/shop.png"));
        Assert.Equal(new[] { false, true, false }, Shown(home));
        Assert.False(StaticPromo.HavePromo);
    }

    static Sprite[] ChestPictures() => new[] { StaticURLs.chestClose, StaticURLs.chestOpenTop, StaticURLs.chestOpenBottom };
    static void NoChestPictures() => (StaticURLs.chestClose, StaticURLs.chestOpenTop, StaticURLs.chestOpenBottom, StaticURLs.havePicture) = (null, null, null, false);

    [Fact]
    public void OnlineTheRemoteChestPicturesDownloadAndCountAsThereOnceAllThreeAre()
    {
        using var web = new Web();
        NoChestPictures();
        HomeStart(3, ("URL_remoteChestClose", "http://promos.example/close.png"), ("URL_remoteChestOpenTop", "http://promos.example/top.png"), ("URL_remoteChestOpenBottom", "http://promos.example/bottom.png"));
        // All three pictures have arrived, so havePicture is set.
        Assert.True(StaticURLs.havePicture);
        Assert.All(ChestPictures(), p => Assert.Equal(4, p.texture.width));
        NoChestPictures();
        StaticURLs.initDownload();
        // A new download clears havePicture until all three pictures are back.
        Assert.False(StaticURLs.havePicture);
        Settle();
        Assert.True(StaticURLs.havePicture);
    }

    [Fact]
    public void TheMoroccanPanelShowsWhenTheRemoteSettingSaysSo()
    {
        Play.Fresh();
        var yt = GameObject.Find("YTHomeDisplay").GetComponent<YTHomeDisplay>();
        yt.Maroc_container.SetActive(false);
        // Start reads the remote setting each time it runs, so the panel follows the latest value.
        yt.Start();
        Assert.False(yt.Maroc_container.activeSelf);
        RemoteSettings.Set("PlayerMaroc", true);
        yt.Start();
        Assert.True(yt.Maroc_container.activeSelf);
    }

    // The offers started afresh with those remote settings, their window closed.
    static IAPPromoJS Offers(gameManager main, params (string, object)[] remote)
    {
        var promo = main.homeUI.promo;
        // The settings are written before Start, which reads them.
        Remote(remote);
        promo.GO_IAPPromoWindow.SetActive(false);
        (promo.IAPbutton.productId, promo.ImgPromoWindow.sprite) = ("", null);
        promo.Start();
        return promo;
    }

    [Fact]
    public void OffersReadTheirIntervalAndStartLevelAndTurnOnByTheirRemoteFlag()
    {
        var promo = Offers(Play.Fresh(), ("00_PROMO_firstInterval", 60), ("00_PROMO_levelStart", 12), ("IAP_awesomechest_promo", true));
        // The first interval is read as a float and the start level as an int.
        Assert.Equal((60f, 12), (promo.adsInterval, promo.PROMO_levelStart));
        // Only the flagged offer is active, and it is the second in promoList.
        Assert.Equal(new[] { false, true, false }, promo.promoList.Select(p => p.actif));
    }

    [Fact]
    public void LosingLevelEightOpensTheStarterPackInTheBigOffer()
    {
        using var web = new Web();
        var main = Play.StartLevel(8);
        var promo = Offers(main);
        // Ends the level as a loss; the 4 seconds and Settle let the offer window open and its
        // picture download.
        main.isEnd();
        Play.Seconds(4);
        Settle();
        Assert.True(promo.GO_IAPPromoWindow.activeSelf && promo.promoControllerRef.BigPromoContainer.activeSelf);
        // The starter pack's product, with its picture served by Web.
        Assert.Equal(("awesome_offer", 4), (promo.IAPbutton.productId, promo.ImgPromoWindow.sprite.texture.width));
        Assert.Equal((Orange, Color.white), (promo.buttonCTA.color, promo.buttontext.color));
        Assert.Contains("http://promos.example/awesome_offer.png", web.Asked);
    }

    [Fact]
    public void AboveTheStartLevelALossOpensAnActiveOffer()
    {
        using var web = new Web();
        var promo = Offers(Play.Fresh(), ("IAP_mindblowingchest_promo", true));
        (StaticVariables.currentLevel, StaticVariables.lastLevelWin) = (11, 0);
        // Opening the home runs the offer check.
        Scene.Main.homeUI.openUIHome();
        Settle();
        Assert.True(promo.GO_IAPPromoWindow.activeSelf);
        Assert.Equal(("mindblowingchest_promo", 4, Color.red), (promo.IAPbutton.productId, promo.ImgPromoWindow.sprite.texture.width, promo.buttonCTA.color));
    }

    [Fact]
    public void WithoutALossAnOfferOpensOnceTheIntervalHasPassedThenWaitsTheNextInterval()
    {
        using var web = new Web();
        // The first offer waits 2 s, and each later one waits 30 s.
        var promo = Offers(Play.Fresh(), ("00_PROMO_firstInterval", 2), ("00_PROMO_nextInterval", 30), ("IAP_greatchest_promo", true));
        (StaticVariables.currentLevel, StaticVariables.lastLevelWin) = (11, 1);
        Scene.Main.homeUI.openUIHome();
        Settle();
        // Before the first interval has passed, nothing opens, even with an active offer.
        Assert.False(promo.GO_IAPPromoWindow.activeSelf);
        Play.Seconds(2);
        Scene.Main.homeUI.openUIHome();
        Settle();
        Assert.True(promo.GO_IAPPromoWindow.activeSelf);
        Assert.Equal("greatchest_promo", promo.IAPbutton.productId);
        promo.GO_IAPPromoWindow.SetActive(false);
        // 5 s is short of the 30 s next interval, so the offer does not open again.
        Play.Seconds(5);
        Scene.Main.homeUI.openUIHome();
        Settle();
        Assert.False(promo.GO_IAPPromoWindow.activeSelf);
    }

    [Fact]
    public void OfflineOrWithAUrlOfNoneNoOfferOpens()
    {
        var promo = Offers(Play.Fresh(), ("IAP_greatchest_promo", true));
        StaticVariables.currentLevel = 11;
        // Offline the offer is chosen, but its window stays closed because its picture cannot
        // arrive.
        promo.checkIfIAPPromoAvailable(true);
        Settle();
        Assert.Equal("greatchest_promo", promo.IAPbutton.productId);
        Assert.False(promo.GO_IAPPromoWindow.activeSelf);
        using var web = new Web();
        var url = promo.starterPackPromo.url;
        // "none" as the address; the starter pack is restored in finally because the promo object
        // is shared by every test.
        promo.starterPackPromo.url = "none";
        try
        {
            StaticVariables.currentLevel = 8;
            promo.checkIfIAPPromoAvailable(true);
            Settle();
            Assert.Equal("awesome_offer", promo.IAPbutton.productId);
            Assert.False(promo.GO_IAPPromoWindow.activeSelf);
            // The connectivity check is still requested even when no picture is.
            Assert.Contains("http://google.com/", web.Asked);
        }
        finally { promo.starterPackPromo.url = url; }
    }

    [Fact]
    public void WithUnityIAPTheOffersGoThroughTheAdsPlacements()
    {
        var promo = Offers(Play.Fresh(), ("00_PROMO_firstInterval", 0));
        // Turned back off in finally so the other tests use the plain offers.
        promo.isUnityIAP = true;
        try
        {
            // Cleared so that only this test's placements are recorded.
            Advertisement.shown.Clear();
            StaticVariables.currentLevel = 11;
            promo.checkIfIAPPromoAvailable(true);
            Play.Frames(1);
            promo.checkIfIAPPromoAvailable(false);
            // The true call (a loss) shows "iap_lose" and the false call shows "iaphome", in call
            // order.
            Assert.Equal(new[] { "iap_lose", "iaphome" }, Advertisement.shown);
        }
        finally { promo.isUnityIAP = false; }
    }

    [Fact]
    public void TheBigOfferFadesAndSpringsInAndHidesWhenItsCloseEnds()
    {
        var offer = Play.Fresh().homeUI.promo.promoControllerRef;
        var (box, canvas) = (offer.BigPromoContainer, offer.BigPromoContainerCanvas);
        // Switched off and on to restart its entrance.
        offer.gameObject.SetActive(false);
        offer.gameObject.SetActive(true);
        // 1.05 s lets the entrance finish before the close.
        Play.Seconds(1.05f);
        offer.CloseBigOffer();
        Play.Seconds(0.1f);
        // 0.1 s into the close, the box and the panel are still shown.
        Assert.True(box.activeSelf && offer.gameObject.activeSelf);
        Play.Seconds(0.15f);
        // By 0.25 s both are hidden and the canvas is back at alpha 0.
        Assert.False(box.activeSelf || offer.gameObject.activeSelf);
        Assert.Equal(0, canvas.alpha);
        StaticPromo.ShopPromo = false;
        offer.gameObject.SetActive(true);
        // Whether the shop button shows depends on ShopPromo at the moment the panel is enabled.
        Assert.True(box.activeSelf && !offer.Go_ShopCTA.activeSelf);
        offer.gameObject.SetActive(false);
        StaticPromo.ShopPromo = true;
        offer.gameObject.SetActive(true);
        Assert.True(offer.Go_ShopCTA.activeSelf);
        // The box starts scaled up at 1.2, then fades in and shrinks: half visible by 0.25 s,
        // fully visible at scale 1 by 1.05 s.
        Assert.Equal(1.2f, box.transform.localScale.x);
        Play.Seconds(0.25f);
        Assert.InRange(canvas.alpha, 0.3f, 0.7f);
        Play.Seconds(0.8f);
        Assert.Equal((1f, 1f), (canvas.alpha, box.transform.localScale.x));
    }

    [Fact]
    public void APromoJsonTextOverwritesOnlyTheFieldsItHolds()
    {
        var json = new promoJson { BigMpromo_TXT = "Big sale", DiscountGem1 = 0.1f };
        json.Jsonify("{\"havePromo\":true,\"DiscountGem1\":0.3,\"DiscountGold2\":0.5}");
        // Only the fields in the text change: the title is kept, DiscountGem1 goes from 0.1 to
        // 0.3, DiscountGold2 becomes 0.5 and DiscountChest1 stays 0.
        Assert.Equal((true, "Big sale", 0.3f, 0.5f, 0f), (json.havePromo, json.BigMpromo_TXT, json.DiscountGem1, json.DiscountGold2, json.DiscountChest1));
    }

    [Fact]
    public void AdsNoticesShowCheckingThenNoAdsHideOnPlayAndCloseAfterTheirFade()
    {
        Play.Fresh();
        var ads = GameObject.Find("UIadsController").GetComponent<UIadsController>();
        bool[] shown() => new[] { ads.GO_checking.activeSelf, ads.GO_noAds.activeSelf, ads.GO_Error.activeSelf };
        ads.Start();
        EventManager.eventAdsLoading();
        Assert.Equal(new[] { true, false, false }, shown());
        // The checking notice fades in from 0 and is fully shown by 0.55 s.
        Assert.Equal(0, ads.currentCanvas.alpha);
        Play.Seconds(0.55f);
        Assert.Equal(1, ads.currentCanvas.alpha);
        EventManager.eventAdsProblem();
        // A problem replaces checking with the no-ads notice.
        Assert.Equal(new[] { false, true, false }, shown());
        ads.clickClose();
        Play.Seconds(0.3f);
        // The close fades out: still shown at 0.3 s and gone by 0.6 s.
        Assert.True(ads.GO_noAds.activeSelf);
        Play.Seconds(0.3f);
        Assert.Equal(new[] { false, false, false }, shown());
        EventManager.eventAdsLoading();
        // Playing an ad hides a checking notice that is showing.
        EventManager.eventAdsPlay();
        Assert.Equal(new[] { false, false, false }, shown());
    }
}
