// J10 and J11: a chest's contents shown and credited by the reward page, the free daily chest; and
// the rules of chestDefinition and StaticRules that they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using LocalNotifications;
using UnityEngine;
using Xunit;

public class ChestTests
{
    /// <summary>
    /// Front power-ups come first, then back ones, so the card sums and the InChest names below
    /// cover both lists in that order.
    /// </summary>
    static IEnumerable<powerUp> Powers() => StaticVariables.powerFrontList.Concat(StaticVariables.powerBacklist);
    /// <summary>
    /// Sums tempCardamount over every power-up; the tests compare it with a chest's card range, so
    /// it counts the cards of the chest built last, not the cards the player owns.
    /// </summary>
    static int Cards() => Powers().Sum(p => p.tempCardamount);
    /// <summary>
    /// Space-separated names of the power-ups flagged isInChest, front before back; gives "" when
    /// the chest picked none.
    /// </summary>
    static string InChest() => string.Join(" ", Powers().Where(p => p.isInChest).Select(p => p.namePower));

    /// <summary>
    /// Sets currentLevel first because a chest's contents depend on the band of the level (see the
    /// theory data below). It returns the scene's own createChest, the same object on every call,
    /// so each call overwrites what the previous chest held.
    /// </summary>
    static chestDefinition Chest(string type, int level)
    {
        StaticVariables.currentLevel = level;
        Play.Scene().createChest.createChestContaint(type);
        return Play.Scene().createChest;
    }

    [Fact]
    public void TheRewardPageShowsTheChestAndCreditsIt()
    {
        var main = Play.Fresh();
        StaticVariables.currentGold = 100;
        var chest = Chest("gold", 40);
        // Reads the contents before openRewardPage so the asserts below can compare the credited
        // totals against exactly what this chest held.
        var (gold, gems, balls, cards) = (chest.GoldContaint, chest.GemContaint, chest.extraballContaint, Cards());
        main.openRewardPage();
        var page = main.UIrewardPage;
        Assert.True(page.gameObject.activeSelf && page.GO_advertCTA.activeSelf);
        // Fresh leaves 100 gold (set above), 0 gems and 10 balls, so each total must be the start
        // value plus the chest's share; a chest of 1500 gold must give 1600.
        Assert.Equal((100 + gold, gems, 10 + balls), (StaticVariables.currentGold, StaticVariables.currentGem, StaticVariables.currentBallAmount));
        // After crediting, the owned cardAmount across all power-ups equals the tempCardamount the
        // chest handed out.
        Assert.Equal(cards, Powers().Sum(p => p.cardAmount));
        // Same 15 to 22 card range as the gold chest at level 40 in the theory below.
        Assert.InRange(cards, 15, 22);
        Assert.Equal(1, StaticStats.chestOpen);
        // The new gold is both saved and shown; "n0" groups thousands, so 1600 shows as "1,600".
        Assert.Equal(100 + gold, PlayerPrefs.GetInt("currentGold"));
        Assert.Equal((100 + gold).ToString("n0"), StaticLocation.TopMenuUI.GoldCount.text);
        // The closed chest is still shown 0.3 s in; by 1.0 s in total the open chest has replaced
        // it.
        Play.Seconds(0.3f);
        Assert.True(page.chestUI.closeContainer.activeSelf);
        Play.Seconds(0.7f);
        Assert.True(page.chestUI.openContainer.activeSelf);
        Assert.False(page.chestUI.closeContainer.activeSelf);
    }

    [Fact]
    public void TheFreeDailyChestCountsDownOpensAndGivesTheDailyChest()
    {
        var main = Play.Fresh();
        var free = GameObject.Find("ShopFreeChest").GetComponent<ShopFreeChestController>();
        var text = free.timer.TXT_Timer;
        // Order of the flags: timer shown, open label shown, exclamation mark shown, button
        // clickable.
        bool[] State() => new[] { free.GO_Timer.activeSelf, free.GO_Open.activeSelf, free.GO_exclamationMark.activeSelf, free.BTN_cta.interactable };
        // PrefDailyTimerEnd holds an end time on the realtimeSinceStartup clock, so this is the
        // number of seconds left.
        float Left() => PlayerPrefs.GetFloat("PrefDailyTimerEnd") - Time.realtimeSinceStartup;
        RemoteSettings.Set("Notif_Daily_Title", "Your chest!");
        // 7530.5 s is 2 h 5 min 30.5 s; the text shows only hours and minutes, with a trailing
        // space.
        PlayerPrefs.SetFloat("PrefDailyTimerEnd", Time.realtimeSinceStartup + 7530.5f);
        free.Start();
        Play.Frames(2);
        Assert.Equal(new[] { true, false, false, false }, State());
        Assert.Equal("2h 5min ", text.text);
        // Leaves 330.5 s, which is 5 min 30.5 s, shown as "5min 30sec".
        Host.Frame(Left() - 330.5f);
        Play.Frames(1);
        Assert.Equal("5min 30sec", text.text);
        // 300 s later 30.5 s remain, and only the seconds are shown.
        Host.Frame(300);
        Play.Frames(1);
        Assert.Equal("30sec", text.text);
        // 31 s more passes the end: the timer hides, and the open label, the mark and a clickable
        // button appear.
        Host.Frame(31);
        Assert.Equal(new[] { false, true, true, true }, State());

        // Counts what is already scheduled, so only notifications added after the click are
        // checked.
        var sent = Scheduler.scheduled.Count;
        // Level 10 puts the daily chest in the 250 to 339 gold band.
        StaticVariables.currentLevel = 10;
        free.BTN_cta.onClick.Invoke();
        Assert.False(free.BTN_cta.interactable);
        Assert.Equal("daily", StaticVariables.CurrentChestType);
        Assert.InRange(StaticVariables.currentGold, 250, 339);
        Assert.Equal(1, StaticStats.chestOpen);
        // Clicking schedules nothing at once; the two notifications are checked once the 1.1 s
        // below has passed.
        Assert.Equal(sent, Scheduler.scheduled.Count);
        Play.Seconds(1.1f);
        Assert.Equal(new[] { true, false, false, false }, State());
        // The next free chest is 14400 s (4 h) away; the range allows for the time that passed.
        Assert.InRange(Left(), 14398, 14400);
        // A ready notice at the 4 h mark and a reminder at 100800 s (28 h), each with its own id.
        Assert.Equal(new[] { "14400 Your chest! Your free chest is ready dailyChest", "100800 Free chest Your free chest is waiting dailyChestReminder" },
            Scheduler.scheduled.Skip(sent).Select(n => $"{n.fireIn} {n.title} {n.text} {n.id}"));
    }

    // Gold, cards and gems (when any) of each chest type, per StaticRules' band of the level; the
    // premium chests are the same at every level. Bounds inclusive.
    [Theory]
    [InlineData("wood", 1, 150, 199, 0, 0, 2, 3)]
    [InlineData("daily", 4, 250, 339, 0, 0, 2, 3)]
    [InlineData("silver", 10, 250, 339, 3, 4, 2, 3)]
    [InlineData("star", 20, 600, 699, 15, 24, 2, 3)]
    [InlineData("gold", 40, 1400, 1999, 15, 22, 5, 9)]
    [InlineData("daily", 60, 1000, 1199, 10, 10, 2, 3)]
    [InlineData("wood", 120, 1000, 1499, 15, 29, 2, 3)]
    [InlineData("silver", 200, 2500, 3499, 40, 40, 2, 3)]
    [InlineData("greatchest_promo", 1, 17400, 17999, 200, 219, -1, -1)]
    [InlineData("awesomechest_promo", 1, 30500, 30999, 450, 479, -1, -1)]
    [InlineData("mindblowingchest_promo", 1, 87000, 89999, 2000, 2099, -1, -1)]
    public void EachChestStaysInItsRanges(string type, int level, int gold, int maxGold, int cards, int maxCards, int gems, int maxGems)
    {
        Play.Fresh();
        var gemCount = 0;
        // Contents are random, so each case is rolled 40 times.
        for (var i = 0; i < 40; i++)
        {
            var chest = Chest(type, level);
            Assert.InRange(chest.GoldContaint, gold, maxGold);
            Assert.InRange(Cards(), cards, maxCards);
            // With gems marked -1 (the premium chests), every roll must hold exactly -1 gems;
            // otherwise a roll holds either 0 gems or an amount within the range.
            if (chest.GemContaint != 0 || gems < 0) Assert.InRange(chest.GemContaint, gems, maxGems);
            if (chest.GemContaint > 0) gemCount++;
        }
        // For chests that can hold gems, at least one roll of the 40 and not all of them must hold
        // some, so gems come by chance.
        Assert.True(gems < 0 || gemCount > 0 && gemCount < 40);
    }

    // A probe: the card stacks as buildCard hands them out.
    class Stacks : chestDefinition
    {
        public readonly List<int> stacks = new List<int>();
        /// <summary>
        /// Records each stack before passing it to the base class, so the cards are still credited
        /// as usual.
        /// </summary>
        public override void createCard(int amount) { stacks.Add(amount); base.createCard(amount); }
    }

    [Fact]
    public void CardsAreSplitInStacksOfAtMostThirtyPercentOfTheRest()
    {
        Play.Fresh();
        // A separate probe object, so the recorded stacks come only from its own
        // createChestContaint calls.
        var probe = new GameObject("stacks").AddComponent<Stacks>();
        // Stacks: from minimumCardsType up to one less than the unlocked front power-ups (4 for the
        // premium chests), never fewer than minimumCardsType.
        foreach (var (type, level, counts) in new[] { ("wood", 21, new[] { 1 }), ("great", 1, new[] { 2, 3 }), ("awesome", 1, new[] { 4 }), ("mindBlowing", 1, new[] { 6 }) })
            for (var n = 0; n < 10; n++)
            {
                // The probe is reused, so its record is cleared before each chest.
                probe.stacks.Clear();
                StaticVariables.currentLevel = level;
                probe.createChestContaint(type);
                Assert.Contains(probe.stacks.Count, counts);
                var rest = probe.stacks.Sum();
                // The stacks together hold every card the chest gave, so every card goes through
                // createCard.
                Assert.Equal(rest, Cards());
                // Each stack but the last holds from 1 up to ceil(30% of the cards not yet handed
                // out); the last takes what remains. With 20 cards the first stack is at most 6;
                // after a stack of 6, the next is at most ceil(14 × 0.3) = 5.
                foreach (var s in probe.stacks.SkipLast(1)) { Assert.InRange(s, 1, Math.Ceiling(rest * 0.3f)); rest -= s; }
            }
    }

    [Fact]
    public void CardsComeOnlyFromPowerUpsUnlockedBelowTheLevelAndPremiumChestsFromAll()
    {
        Play.Fresh();
        // At level 6 no power-up is unlocked below the level, so the chest carries no cards at
        // all.
        Chest("gold", 6);
        Assert.Equal("", InChest());
        Chest("gold", 7);
        // A first card for F1 brings it to level 1 and marks it as new.
        Assert.Equal("F1", InChest());
        Assert.Equal((1, 1), (StaticVariables.powerFrontDic["F1"].currentLevel, StaticVariables.powerFrontDic["F1"].isNew));
        Chest("gold", 20);
        Assert.Equal("F1", InChest());
        // Once a back power-up is unlocked, each stack goes front or back half and half.
        var back = 0;
        // At level 21, over 400 gold chests, those holding only B1 should come about 200 times;
        // anything from 160 to 240 passes.
        for (var i = 0; i < 400; i++) { Chest("gold", 21); back += InChest() == "B1" ? 1 : 0; }
        Assert.InRange(back, 160, 240);
        var all = new HashSet<string>();
        // Across 50 awesome chests, all 8 power-ups (4 front, 4 back) turn up, whatever the level.
        for (var i = 0; i < 50; i++) { Chest("awesome", 1); all.UnionWith(InChest().Split(' ')); }
        Assert.Equal(8, all.Count);
    }

    [Fact]
    public void TheExtraBallIsLessLikelyTheMoreBallsThePlayerHas()
    {
        var chest = Play.Fresh().createChest;
        // Pairs of ball count and expected percent: 10 → 90, 11 to 20 → 60, 21 to 30 → 30, 31 to
        // 34 → 20, 35 to 59 → 10, 60 → 0.
        foreach (var (balls, percent) in new[] { (10, 90), (11, 60), (20, 60), (21, 30), (30, 30), (31, 20), (34, 20), (35, 10), (59, 10), (60, 0) })
        {
            StaticVariables.currentBallAmount = balls;
            var got = 0;
            // Each call leaves extraballContaint at 0 or 1, so the sum over 2000 calls divided by
            // 20 is a percent; 1200 hits give 60.
            for (var i = 0; i < 2000; i++) { chest.checkExtraBall(); got += chest.extraballContaint; }
            Assert.InRange(got / 20f, percent - 5, percent + 5);
        }
    }

    [Fact]
    public void PacksAndPremiumChestsLeaveOutWhatTheyMarkMinusOne()
    {
        var main = Play.Fresh();
        // Each pack gives either gold or gems as its name says; the "great" chest credits no gems
        // here because its -1 is left out rather than added.
        foreach (var (type, gold, gems) in new[] { ("100gems", 0, 200), ("700gems", 0, 700), ("2000gems", 0, 2000), ("5000gems", 0, 5000), ("50000gold", 50000, 0), ("150000gold", 150000, 0), ("great", 0, 0) })
        {
            (StaticVariables.currentGold, StaticVariables.currentGem, StaticVariables.currentBallAmount) = (1000, 50, 10);
            Chest(type, 1);
            main.openRewardPage();
            Assert.Equal(50 + gems, StaticVariables.currentGem);
            // Packs add no balls and no cards; "great" is skipped here since it carries cards.
            if (type != "great") Assert.Equal((1000 + gold, 10, 0), (StaticVariables.currentGold, StaticVariables.currentBallAmount, Powers().Sum(p => p.cardAmount)));
        }
        // A chest that rolls no gems holds none, whatever the chest before it held.
        for (var i = 0; i < 20; i++)
        {
            Chest("5000gems", 1);
            // Right after a 5000-gem chest, a wood chest shows 0, 2 or 3 gems, never the earlier
            // 5000.
            Assert.Contains(Chest("wood", 1).GemContaint, new[] { 0, 2, 3 });
        }
    }

    [Fact]
    public void BothNamesOfThePromoChestBringTheOffersAmountsAndCards()
    {
        Play.Fresh();
        // The promo chest takes its gold, gems, cards and balls from these remote settings.
        foreach (var (key, value) in new[] { ("PromoChestGold", 5000), ("PromoChestGems", 300), ("PromoChestCards", 100), ("PromoChestBalls", 4) })
            RemoteSettings.Set(key, value);
        foreach (var name in new[] { "awesome_offer", "PromoAwesome" })
        {
            var chest = Chest(name, 1);
            // Amounts come from the settings exactly, and the chest offers no advert button.
            Assert.Equal((5000, 300, 4, false), (chest.GoldContaint, chest.GemContaint, chest.extraballContaint, chest.addAdvertCTA));
            // Cards come to at least the 100 set, and at most 9 over it.
            Assert.InRange(Cards(), 100, 109);
        }
    }
}
