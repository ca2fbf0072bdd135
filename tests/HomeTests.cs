// J1: the start to the home screen, and saving on pause.
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// Level, gold and gems as the top bar shows them, in that order.
    /// </summary>
    static string[] TopBar() => new[] { StaticLocation.TopMenuUI.LevelCount.text, StaticLocation.TopMenuUI.GoldCount.text, StaticLocation.TopMenuUI.GemCount.text };

    [Fact]
    public void FreshStartShowsTheFirstLevelWithSoundOn()
    {
        var main = Play.Scene();
        // Clearing the prefs before Start makes it load the defaults of a first launch.
        PlayerPrefs.DeleteAll();
        main.Start();
        Play.Frames(1);
        Assert.Equal(new[] { "1", "0", "0" }, TopBar());
        var powers = StaticVariables.powerFrontList.Concat(StaticVariables.powerBacklist).ToList();
        Assert.Equal(new[] { "F1", "F2", "F3", "F4", "B1", "B2", "B3", "B4" }, powers.Select(p => p.namePower));
        // Level 0 of the damage table (10), times each power-up's multiplier.
        Assert.Equal(new[] { 2, 3, 4, 5, 2, 2, 3, 5 }, powers.Select(p => p.dommage));
        // 0 with sound on; the saved-progress test expects -120 when MasterSound is 0.
        Assert.Equal(0, Play.Volume());
    }

    [Fact]
    public void SavedProgressComesBackOnStart()
    {
        var main = Play.Scene();
        PlayerPrefs.DeleteAll();
        main.Start();
        (StaticVariables.currentLevel, StaticVariables.currentGold, StaticVariables.currentGem, StaticVariables.MasterSound) = (7, 1500, 30, 0);
        var f1 = StaticVariables.powerFrontDic["F1"];
        (f1.cardAmount, f1.currentLevel, f1.inUse) = (5, 1, 1);
        // Saves to PlayerPrefs; the second Start below must read the values back from there.
        StaticVariables.setPrefs();
        main.Start();
        Play.Frames(1);
        // Gold is shown grouped, so 1500 reads as "1,500".
        Assert.Equal(new[] { "7", "1,500", "30" }, TopBar());
        f1 = StaticVariables.powerFrontDic["F1"];
        // F1 at level 1 deals 6, against 2 at level 0.
        Assert.Equal((5, 1, 1, 6), (f1.cardAmount, f1.currentLevel, f1.inUse, f1.dommage));
        Assert.Equal(-120, Play.Volume());
    }

    [Fact]
    public void PauseSavesProgressStatsAndQuestsForTheNextStart()
    {
        var main = Play.Scene();
        PlayerPrefs.DeleteAll();
        main.Start();
        Play.Frames(1);
        (StaticVariables.currentLevel, StaticVariables.currentGold) = (4, 250);
        StaticStats.ballThrow = 60;
        // Checks the quest before the pause, so its progress is among what the pause saves.
        main.QuestRow1.CheckQuest();
        main.OnApplicationPause();
        (StaticVariables.currentLevel, StaticVariables.currentGold, StaticStats.ballThrow) = (1, 0, 0);
        main.Start();
        Assert.Equal((4, 250, 60), (StaticVariables.currentLevel, StaticVariables.currentGold, StaticStats.ballThrow));
        // Quest 1 reads the 60 throws saved against its goal of 100.
        Assert.Equal("60 / 100", main.QuestRow1.progressAnim.textFieldOutput.text);

        // A game that pauses before its first frame has ended has loaded nothing yet, so saves nothing.
        PlayerPrefs.DeleteAll();
        var unstarted = new GameObject("unstarted");
        unstarted.SetActive(false);
        // The object is inactive, so the component has not run Start before its pause handler is
        // called.
        unstarted.AddComponent<gameManager>().OnApplicationPause();
        Assert.False(PlayerPrefs.HasKey("currentLevel"));
    }
}
