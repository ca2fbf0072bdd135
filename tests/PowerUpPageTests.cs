// J12 the power-up page (cards, equip, upgrade, description, tutorial) and J13 ball strength; the
// rules they rest on: damage per level, the progress tables, paying with too little.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests share one scene and the static game state in StaticVariables and PlayerPrefs. Each
/// test therefore begins with Play.Fresh, or with Play.Scene when it only needs the scene's tables,
/// and the assembly runs the tests one at a time.
/// </summary>
public class PowerUpPageTests
{
    // The page closed, then opened the way its buttons do: through the circle transition.
    static UIPagePowerUp Open(string to = "power")
    {
        // The page is switched off first so that the transition, and not an earlier opening, is
        // what turns it on.
        var page = Scene.Transition.powerContainer.GetComponent<UIPagePowerUp>();
        page.gameObject.SetActive(false);
        // Cleared before every opening so that a value left by another test does not carry into
        // the page.
        StaticVariables.tuto_powerUpPaid = false;
        // The first argument names the page to open: "power" opens it plainly, while
        // "tuto_powerUp" opens the same page in its tutorial mode, as the description test uses
        // it.
        circleTransition.transitionCircle.playTransition(to, 10, Color.white, Vector3.zero);
        // Half a second for the transition to finish before the page is read.
        Play.Seconds(0.5f);
        return page;
    }

    /// <summary>
    /// Front cards sit in frontContainer's child order: index 0 is F1, 1 is F2 and 2 is F3, as the
    /// first test's texts bear out.
    /// </summary>
    static PUupdatePage Card(UIPagePowerUp page, int i) => page.frontContainer.GetChild(i).GetComponent<PUupdatePage>();

    static UIUpdateBalls BallPage(UIPagePowerUp page)
    {
        var balls = page.transform.Find("UIUpdateBalls").GetComponent<UIUpdateBalls>();
        // Switched off and on so the ball page is freshly enabled from the current
        // StaticVariables, then given one frame before its texts are read.
        balls.gameObject.SetActive(false);
        balls.gameObject.SetActive(true);
        Play.Frames(1);
        return balls;
    }

    /// <summary>
    /// The order is level, current damage, "cards held / cards needed", upgrade price and damage
    /// gain; the gain is blank while the cards held are fewer than needed.
    /// </summary>
    static string[] Texts(PUupdatePage c) => new[] { c.leveltext.text, c.currentDommageText.text, c.cardAmountText.text, c.upgradePriceText.text, c.upgradeDommageText.text };

    [Fact]
    public void ThePowerPageShowsTheCardsEquipsOneASideAndUpgrades()
    {
        var main = Play.Fresh();
        var f = StaticVariables.powerFrontDic;
        (f["F1"].cardAmount, f["F1"].isNew) = (3, 1);
        (f["F2"].cardAmount, f["F2"].currentLevel, f["F2"].inUse) = (1, 1, 1);
        // 120 gold covers F1's price of 50 but not F2's price of 140.
        StaticVariables.currentGold = 120;
        var page = Open();
        Assert.Equal("", page.showTuto);
        var (f1, f2, f3) = (Card(page, 0), Card(page, 1), Card(page, 2));
        // F3 holds no cards, so it shows the unlock message and neither of its buttons can be
        // pressed.
        Assert.True(f3.unlockMessage.activeSelf);
        Assert.Equal("Unlock in the shop chest <br>or after<br>level 75", f3.TXTunlock.text);
        Assert.False(f3.CTAuse.interactable || f3.CTAupgrade.interactable);
        // Level 0: damage 0.2 × 10 = 2, gain 0.2 × 30 − 2 = 4, price 50 and 2 cards needed, which
        // are the first entries of the gold and card tables.
        Assert.Equal(new[] { "L0", "2", "3 / 2", "50", "4" }, Texts(f1));
        Assert.True(f1.isNewRuban.activeSelf && f1.CTAupgrade.interactable);
        // Level 1 needs the second table entries, 5 cards and 140 gold; with 1 card the gain is
        // blank.
        Assert.Equal(new[] { "L1", "9", "1 / 5", "140", "" }, Texts(f2));
        Assert.True(f2.selectedBG.activeSelf);
        Assert.False(f2.CTAupgrade.interactable);

        // Using F1 moves the equipped slot away from F2, so only one front card is in use, and it
        // clears F1's new ribbon.
        f1.CTAuse.onClick.Invoke();
        Assert.Equal((1, 0), (f["F1"].inUse, f["F2"].inUse));
        Assert.False(f2.selectedBG.activeSelf || f1.isNewRuban.activeSelf);

        // 120 − 50 = 70 gold and 3 − 2 = 1 card left, and the level rises to 1 with damage 0.2 ×
        // 30 = 6. The frame lets the upgrade page fill in.
        f1.clickUpgrade();
        Play.Frames(1);
        Assert.Equal((70, 1, 1, 6), (StaticVariables.currentGold, f["F1"].currentLevel, f["F1"].cardAmount, f["F1"].dommage));
        // The new level and card count are also saved to PlayerPrefs under the card's name.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("PrefF1Level"), PlayerPrefs.GetInt("PrefF1card")));
        Assert.Equal(("L1", "70"), (StaticLocation.UpgradePage.TXT_level.text, StaticLocation.TopMenuUI.GoldCount.text));
        StaticLocation.UpgradePage.BTN_close.onClick.Invoke();
        // Back on the card, F1 now stands where F2 stood: 1 of 5 cards, so the gain is blank.
        Assert.Equal(new[] { "L1", "6", "1 / 5", "140", "" }, Texts(f1));

        // The next level fires the equipped card.
        GameObject.Find("playBtn").GetComponent<BtnStart>().OnMouseDown();
        // The level's start plus the time its first shot needs to bring up the progress bar's
        // front slot.
        Play.Seconds(1.5f);
        Assert.Equal("HAMMER", main.UIprogressBarre.refPowerFront.GetComponent<powerUpLogic>().textRewardTitle.text);
    }

    [Fact]
    public void TheDescriptionShowsTheCardAndTheTutorialsUpgradeIsFree()
    {
        Play.Fresh();
        var power = StaticVariables.powerFrontDic["F1"];
        power.cardAmount = 3;
        // The tutorial opening; a fresh player has 0 gold.
        var card = Card(Open("tuto_powerUp"), 0);
        card.openDescription();
        var description = StaticLocation.PUDescription.GetComponent<UIPuDescription>();
        // The description repeats the card's level-0 figures: damage 2, gain +4 and price 50.
        Assert.Equal(new[] { "HAMMER", "A strong front hamer who deal massive dommage to blocks.", "2", "+4", "50" },
            new[] { description.TXT_title.text, description.TXT_description.text, description.TXT_dommage.text, description.TXT_dommageAfterUpdate.text, description.TXT_price.text });
        description.clickUpdateTuto();
        Play.Seconds(0.3f);
        // The tutorial upgrade costs nothing: gold stays 0, yet the level rises to 1 and the cards
        // fall from 3 to 1.
        Assert.Equal((0, 1, 1), (StaticVariables.currentGold, power.currentLevel, power.cardAmount));
        // The description closes itself and the paid flag stays false.
        Assert.False(StaticVariables.tuto_powerUpPaid || description.gameObject.activeSelf);
        Assert.Equal("L1", card.leveltext.text);
    }

    [Fact]
    public void TheBallCardAndTheBallPageRaiseTheStrength()
    {
        Play.Fresh();
        StaticVariables.currentGold = 500;
        var page = Open();
        var card = page.ballCard;
        string[] CardTexts() => new[] { card.TXT_ballAmount.text, card.TXT_totalDommage.text, card.TXT_level.text, card.TXT_updatePrice.text, card.TXT_dommageAfterUpdate.text };
        // A fresh player has 10 balls at strength level 1 for a total of 100; the next level costs
        // 140, the second entry of BallProgressionPrice, and adds 10.
        Assert.Equal(new[] { "x10", "100", "L1", "140", "+10" }, CardTexts());
        card.clickUpdate();
        // The message that completes the upgrade is sent directly instead of being waited for.
        card.SendMessage("updateFinish");
        // 500 − 140 = 360, shown in the top menu as well.
        Assert.Equal((2, 360, "360"), (StaticVariables.currentBallStreng, StaticVariables.currentGold, StaticLocation.TopMenuUI.GoldCount.text));
        // Level 2 totals 110, and its price of 240 is the table's third entry.
        Assert.Equal(new[] { "x10", "110", "L2", "240", "+10" }, CardTexts());

        var balls = BallPage(page);
        Assert.Equal(("Level 2", "110", "240"), (balls.leveltext.text, balls.totalDommage.text, balls.PriceTMP.text));
        // Each of the 10 balls lights one slot of the ball page.
        Assert.Equal(10, balls.arrayUiball.Count(b => b.activeContainer.activeSelf));
        balls.btnUpdate.onClick.Invoke();
        // 360 − 240 = 120. The ball page's own button spends gold exactly as the card does.
        Assert.Equal((3, 120, "120"), (StaticVariables.currentBallStreng, StaticVariables.currentGold, StaticLocation.TopMenuUI.GoldCount.text));
        // Both the new strength and the new gold are saved to PlayerPrefs.
        Assert.Equal((3, 120), (PlayerPrefs.GetInt("currentBallStreng"), PlayerPrefs.GetInt("currentGold")));
        // Level 3 costs 330, the fourth table entry.
        Assert.Equal(("Level 3", "330"), (balls.leveltext.text, balls.PriceTMP.text));
    }

    [Fact]
    public void TheBallPageOpensAndUpgradesWithMoreBallsThanSlots()
    {
        Play.Fresh();
        (StaticVariables.currentGold, StaticVariables.currentBallAmount) = (500, 66);
        var balls = BallPage(Open());
        // Every slot is lit, and opening the page does not fail on the overflow.
        Assert.All(balls.arrayUiball, b => Assert.True(b.activeContainer.activeSelf));
        balls.btnUpdate.onClick.Invoke();
        // The upgrade still costs 140: 500 − 140 = 360.
        Assert.Equal((2, 360), (StaticVariables.currentBallStreng, StaticVariables.currentGold));
    }

    [Fact]
    public void DamageIsTheLevelsBaseTimesTheMultiplierAndTheGainIsTheNextLevelsLessIt()
    {
        // Only the scene is needed, because its start builds the tables that the power-up reads.
        Play.Scene();
        // Damage table 10, 30, 50, 80 …; the hammer deals 0.2 of it.
        var hammer = new powerUp("F1", 0, 2, 0);
        // At the third table entry, 50: 0.2 × 50 = 10; the next entry gives 0.2 × 80 = 16, so the
        // gain is 16 − 10 = 6.
        Assert.Equal((10, 6), (hammer.dommage, hammer.dommageAfterUpdate));
    }

    [Fact]
    public void ProgressTablesKeepValuesUpToTenAndFloorLargerOnesToTens()
    {
        Play.Scene();
        // Reads the first four entries of a UnityScript array as boxed values, which is why the
        // expected values are object arrays of ints.
        object[] First(UnityScript.Lang.Array a) => Enumerable.Range(0, 4).Select(i => a[i]).ToArray();
        // The scene's curves: gold 50 + 95 a level, cards 2 + 3.8, damage 10 + 24.
        Assert.Equal(new object[] { 50, 140, 240, 330 }, First(StaticVariables.GoldPerlevelArray));
        Assert.Equal(new object[] { 50, 140, 240, 330 }, First(StaticVariables.BallProgressionPrice));
        // 2 and 5.8 → 5 and 9.6 → 9 stay under ten, while 13.4 floors to 10.
        Assert.Equal(new object[] { 2, 5, 9, 10 }, First(StaticVariables.CardPerlevelArray));
        // 10, then 34 → 30, 58 → 50 and 82 → 80.
        Assert.Equal(new object[] { 10, 30, 50, 80 }, First(StaticVariables.DommagePerlevelArray));
        // The damage table holds 100 levels.
        Assert.Equal(100, StaticVariables.DommagePerlevelArray.length);
    }

    [Fact]
    public void ShortOfGoldNothingIsBoughtAndTheBallPriceTurnsRed()
    {
        Play.Fresh();
        var power = StaticVariables.powerFrontDic["F1"];
        power.cardAmount = 2;
        // 49 gold is one short of F1's price of 50, while the 2 cards exactly meet its need.
        StaticVariables.currentGold = 49;
        var page = Open();
        // Three ways to buy are tried, one after the other: the card, the ball card (price 140)
        // and the ball page's button.
        Card(page, 0).clickUpgrade();
        page.ballCard.clickUpdate();
        var balls = BallPage(page);
        balls.btnUpdate.onClick.Invoke();
        Play.Seconds(0.3f);
        // Nothing has changed: no gold is spent, no card is used and no level is raised.
        Assert.Equal((49, 0, 2, 1), (StaticVariables.currentGold, power.currentLevel, power.cardAmount, StaticVariables.currentBallStreng));
        // A refused upgrade does not open the upgrade page.
        Assert.False(StaticLocation.UpgradePage.gameObject.activeSelf);
        // Only the ball page marks its unaffordable price in red.
        Assert.Equal(Color.red, balls.PriceTMP.color);
    }
}
