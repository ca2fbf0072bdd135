// J18-J24: pause and sound, stats, quests, the cheat panel, loading, notifications, tutorials.
using System.Linq;
using UnityEngine;
using Xunit;

public class MiscTests
{
    [Fact]
    public void PauseFreezesTheLevelAndBackHomeLosesIt()
    {
        var main = Play.StartLevel(2);
        var pause = Scene.Pause;
        var thrown = StaticStats.ballThrow;
        Input.mousePosition = new Vector3(4.5f, 8, 0);
        main.mouseDown();
        main.mouseUp();
        Play.Frames(1);
        pause.pauseIt();
        // Snapshot taken while paused: throws, time and the fake ball's colour.
        var (during, time, color) = (StaticStats.ballThrow, StaticStats.totalTime, main.fakeBallRenderer.color);
        Assert.True(pause.panelPause.activeSelf);
        Assert.False(pause.GO_soundOff.activeSelf);
        Play.Seconds(1);
        // A second of pause changes none of them.
        Assert.Equal((during, time, color), (StaticStats.ballThrow, StaticStats.totalTime, main.fakeBallRenderer.color));
        pause.unPauseIt();
        Assert.False(pause.panelPause.activeSelf);
        Play.Seconds(1.5f);
        // After resuming, the rest of the 10 balls are thrown.
        Assert.Equal(thrown + 10, StaticStats.ballThrow);
        Assert.Equal(Color.black, main.fakeBallRenderer.color);

        pause.clickSound();
        // Sound goes from on to off: MasterSound 0, volume -120, and the off icon shows.
        Assert.Equal((0, -120f, true), (StaticVariables.MasterSound, Play.Volume(), pause.GO_soundOff.activeSelf));
        pause.pauseIt();
        // Opening the pause shows the icon for the sound's current state.
        Assert.True(pause.GO_soundOff.activeSelf);
        pause.clickSound();
        Assert.Equal((1, 0f, false), (StaticVariables.MasterSound, Play.Volume(), pause.GO_soundOff.activeSelf));

        var balls = main.ballContainer.transform.Cast<Transform>().ToArray();
        var origin = StaticVariables.ballOrigine;
        pause.clickBackHomepage();
        // Going home restores time scale 1 and closes the panel.
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.panelPause.activeSelf);
        Assert.All(balls, b => Assert.Equal((true, new Vector2(0, 0), false),
            (b.GetComponent<Rigidbody2D>().isKinematic, b.GetComponent<Rigidbody2D>().velocity, b.GetComponent<CircleCollider2D>().enabled)));
        Play.Seconds(2);
        // Two seconds later every ball rests at the origin's x on FloorY.
        Assert.All(balls, b => Assert.Equal(new Vector3(origin.x, StaticVariables.FloorY, 0), b.localPosition));
        Assert.Equal(0, main.worldContainer.transform.childCount);
        Assert.True(main.homeUI.homepage.gameObject.activeSelf);
        // The level was neither won nor advanced.
        Assert.Equal((0, 2), (StaticVariables.lastLevelWin, StaticVariables.currentLevel));
    }

    [Fact]
    public void TheStatsPageWritesTheSavedStats()
    {
        Play.Fresh();
        (StaticStats.ballThrow, StaticStats.ballBounce, StaticStats.blockDestroy, StaticStats.chestOpen) = (120, 900, 75, 3);
        (StaticStats.starCollected, StaticStats.EpicPerform, StaticStats.Awesomeperform, StaticStats.GreatPerform) = (14, 1, 2, 5);
        var page = Scene.Stats;
        // 42 s shows seconds only; 150 s drops its 30 s and shows 2 min; 3725 s (1 h 2 min 5 s)
        // shows hours and minutes.
        foreach (var (seconds, shown) in new[] { (42f, "42 ss"), (150f, "2 mm"), (3725f, "1 h 2 mm") })
        {
            StaticStats.totalTime = seconds;
            // The page writes its texts on being shown, so it is toggled for each case.
            page.gameObject.SetActive(true);
            Assert.Equal(shown, page.TXT_time.text);
            page.gameObject.SetActive(false);
        }
        // Throws and bounces, blocks, stars with the three ratings, and chests, in the page's
        // fields.
        Assert.Equal(new[] { "120<br>900", "75", "14<br>1<br>2<br>5", "3" },
            new[] { page.TXT_balls.text, page.TXT_Blocks.text, page.TXT_perf.text, page.TXT_chest.text });
    }

    [Fact]
    public void QuestRowsShowSavedProgressAndKeepItAcrossARestart()
    {
        var main = Play.Fresh();
        (StaticStats.ballThrow, StaticStats.blockDestroy, StaticStats.chestOpen) = (130, 50, 2);
        // Saves the stats so the Start below loads them.
        StaticStats.saveStats();
        main.Start();
        var rows = new[] { main.QuestRow1, main.QuestRow2, main.QuestRow3 };
        // 130 throws show as 100 / 100, capped at the goal.
        Assert.Equal(new[] { "100 / 100", "50 / 200", "2 / 5" }, rows.Select(r => r.progressAnim.textFieldOutput.text));
        Assert.Equal(new[] { true, false, false }, rows.Select(r => r.GO_done.activeSelf));
        // On the first start the bar begins at 0.
        Assert.Equal(0, main.QuestRow2.progressAnim.barreOutPut.localScale.x);
        Play.Frames(1);
        main.OnApplicationPause();
        main.Start();
        // The bar now starts from the progress saved before the restart.
        Assert.Equal(0.25f, main.QuestRow2.progressAnim.barreOutPut.localScale.x);
        Assert.Equal("50 / 200", main.QuestRow2.progressAnim.textFieldOutput.text);
        Assert.True(main.QuestRow1.GO_done.activeSelf);
    }

    [Fact]
    public void TheCheatPanelSetsSavesAndWins()
    {
        var main = Play.StartLevel(2);
        var cheat = Scene.Cheat;
        (cheat.currentLevel, cheat.currentGold, cheat.currentGem, cheat.currentBallAmount, cheat.currentBallStreng) = (5, 5000, 40, 12, 3);
        (cheat.totalStarCollected, cheat.maxFloorHP, cheat.LevelSinceUpdate, cheat.lastLeveltryBaseHP, cheat.timeScale) = (30, 80, 2, 4, 2);
        // Copies the panel's values into the game and sets isFirstLaunch to 1.
        cheat.updateValue();
        Assert.Equal((5, 5000, 40, 12, 3, 30, 80, 2, 4, 1, 2f), (StaticVariables.currentLevel, StaticVariables.currentGold, StaticVariables.currentGem,
            StaticVariables.currentBallAmount, StaticVariables.currentBallStreng, StaticVariables.totalStars, StaticVariables.maxFloorHP,
            StaticVariables.LevelSinceUpdate, StaticVariables.lastLeveltryBaseHP, StaticVariables.isFirstLaunch, Time.timeScale));
        // Saves to PlayerPrefs and refreshes the top bar.
        cheat.updatePrefs();
        Assert.Equal((5, 5000, 12), (PlayerPrefs.GetInt("currentLevel"), PlayerPrefs.GetInt("currentGold"), PlayerPrefs.GetInt("currentBallAmount")));
        Assert.Equal(new[] { "5", "5,000", "40" }, new[] { StaticLocation.TopMenuUI.LevelCount.text, StaticLocation.TopMenuUI.GoldCount.text, StaticLocation.TopMenuUI.GemCount.text });
        cheat.winNow();
        // 0.4 s at time scale 2 passes the win's 0.6 s of waits.
        Play.Seconds(0.4f);
        // The win moves to level 6 and sets lastLevelWin to 1.
        Assert.Equal((6, 1), (StaticVariables.currentLevel, StaticVariables.lastLevelWin));
        Assert.True(main.UIrewardPage.gameObject.activeSelf);
        // Time scale is shared state, so it is put back for the tests that follow.
        Time.timeScale = 1;
    }

    [Fact]
    public void TheLoadingScreenLoadsTheMainSceneWithAFullBar()
    {
        Play.Scene();
        Assert.Equal(1, Scene.Loader.barImg.fillAmount);
    }

    [Fact]
    public void TheNotificationTestSchedulesTwo()
    {
        Play.Scene();
        // Only the notifications whose ids start with this prefix, due at 5 s and 6 s.
        var sent = LocalNotifications.Scheduler.scheduled.Where(n => n.id.StartsWith("notificatioon")).Select(n => (n.fireIn, n.title, n.text, n.id));
        Assert.Equal(new[] { (5.0, "Your balls miss you", "Come back and break some blocks", "notificatioon1"),
            (6.0, "Your balls miss you02", "Come back and break some blocks02", "notificatioon2") }, sent);
    }

    // The bomb, shooting block, chest and block near the floor, each new in the field.
    static Transform[] FieldObjects(gameManager main)
    {
        // Slots in the order of the tips checked later: bomb, shooting block, chest, block.
        var objects = new[] { main.createBlock("bombBlock", 1, 10, false), main.createBlock("shootingBlock", 2, 10, false), null,
            main.createBlock("Block", 4, 10, false) };
        main.createObj("IngameChest", 3, 10, false);
        objects[2] = main.worldContainer.transform.Cast<Transform>().Last();
        // Moved down to y -6, near the floor, for the close-block tip.
        objects[3].localPosition = new Vector3(4, -6, 0);
        return objects;
    }

    [Fact]
    public void EachFieldTipShowsOnceEverAtItsTarget()
    {
        var main = Play.Fresh();
        var tuto = TutoController.tuto;
        var overlays = new[] { tuto.TUT_aim, tuto.TUT_waves, tuto.TUT_blocks, tuto.TUT_chest, tuto.TUT_wall, tuto.TUT_bomb, tuto.TUT_shootingBlock };
        Assert.False(Scene.UiTutorials.TUT_ballupdate.activeSelf);
        // Hides any tip first, so the wall tip below is the first one shown.
        tuto.deactivate();

        // A true last argument gives the block a wall.
        var wall = main.createBlock("Block", 2, 10, true).GetComponent<BlockClass>().wall.transform;
        Play.Frames(1);
        Assert.Equal("blockWall", TutoController.currentTutorial);
        Assert.True(tuto.TUT_wall.activeSelf);
        // Each tip sits one unit below its target.
        Assert.Equal(wall.position - Vector3.up, tuto.TUT_wall.transform.position);
        // The tip fades in; after 0.6 s it is fully shown with a clickable close button.
        Assert.True(tuto.TUT_wall.GetComponent<CanvasGroup>().alpha < 0.1f);
        Assert.False(tuto.closeBtn.gameObject.activeSelf);
        Play.Seconds(0.6f);
        Assert.Equal((1f, true, true), (tuto.TUT_wall.GetComponent<CanvasGroup>().alpha, tuto.closeBtn.gameObject.activeSelf, tuto.closeBtn.interactable));
        tuto.CloseTutorial();
        Play.Seconds(0.6f);
        // Closing hides every overlay and disables the button.
        Assert.All(overlays, o => Assert.False(o.activeSelf));
        Assert.False(tuto.closeBtn.interactable);

        var objects = FieldObjects(main);
        Play.Frames(1);
        var tips = new[] { tuto.TUT_bomb, tuto.TUT_shootingBlock, tuto.TUT_chest, tuto.TUT_blocks };
        Assert.All(tips, o => Assert.True(o.activeSelf));
        Assert.Equal(objects.Select(o => o.position - Vector3.up), tips.Select(o => o.transform.position));
        // Each shown tip is marked 1 in PlayerPrefs.
        Assert.All(new[] { "blockWall", "bomb", "shooting", "chest", "blockClose" }, k => Assert.Equal(1, PlayerPrefs.GetInt("PrefTuto_" + k)));

        // Once ever: not again in this game, nor after a restart.
        tuto.deactivate();
        // After a restart, new targets bring up no tip.
        main.Start();
        Play.Seconds(1);
        main.createBlock("Block", 5, 10, true);
        FieldObjects(main);
        Play.Frames(2);
        Assert.All(overlays, o => Assert.False(o.activeSelf));
    }
}
