// J2-J6 and J25: a level played from the scene as the player plays it, and the rules it rests on.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Reads the private arrayLines through reflection; entry i is the list of objects planned for
    /// line i, with entry 0 the first line.
    /// </summary>
    static List<ObjInLigne>[] Layout(gameManager main)
    {
        var lines = (UnityScript.Lang.Array)typeof(gameManager).GetField("arrayLines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        return Enumerable.Range(0, lines.length).Select(i => (List<ObjInLigne>)lines[i]).ToArray();
    }

    /// <summary>
    /// The objects in play: every child of worldContainer.
    /// </summary>
    static Transform[] Field(gameManager main) => main.worldContainer.transform.Cast<Transform>().ToArray();

    [Fact]
    public void StartingALevelBuildsItsFirstLine()
    {
        var main = Play.StartLevel(1);
        Assert.False(main.homeUI.homepage.gameObject.activeSelf);
        Assert.Equal("wood", StaticVariables.CurrentChestType);
        // Ten balls, all at the launch origin.
        Assert.Equal(10, main.ballContainer.transform.childCount);
        Assert.All(main.ballContainer.transform.Cast<Transform>(), b => Assert.Equal(StaticVariables.ballOrigine, b.localPosition));
        Assert.Equal("x10", main.counterBalls.text);
        var first = Layout(main)[0];
        // Each planned object of the first line has a block at its x, and there are no extra
        // blocks.
        Assert.Equal(first.Select(o => (float)o.position).OrderBy(x => x), Field(main).Select(b => b.localPosition.x).OrderBy(x => x));
        // Every block on the field carries the HP planned for the first object of the line.
        Assert.All(Field(main), b => Assert.Equal(first[0].HP, b.GetComponent<BlockClass>().HP));
        Assert.Equal(StaticVariables.maxFloorHP.ToString(), main.floorCollisionScript.textHPWall.text);
        Assert.True(main.UIprogressBarre.gameObject.activeSelf);
        Assert.True(StaticVariables.canShoot);
        Assert.Equal("aim", TutoController.currentTutorial);
        Assert.True(TutoController.tuto.TUT_aim.activeSelf);
        // Temporary balls go back to the pool, each replaced by a ball at the origin.
        for (var i = 0; i < 3; i++) Play.Pool.Spawn("ballBase").parent = main.tempBallContainer.transform;
        main.cleanUptempBall();
        // 10 balls plus the 3 replacements make 13, and the temporary container is empty.
        Assert.Equal((0, 13), (main.tempBallContainer.transform.childCount, main.ballContainer.transform.childCount));
        Assert.All(main.ballContainer.transform.Cast<Transform>(), b => Assert.Equal(StaticVariables.ballOrigine, b.localPosition));
    }

    [Fact]
    public void FromLevelTwoTheIntroNamesTheNextBlock()
    {
        var main = Play.StartLevel(2);
        var intro = inLevelTextController.controller.GO_introLevel;
        Assert.True(intro.activeSelf);
        intro.SendMessage("plugText");
        var texts = intro.GetComponent<introLevelController>();
        Assert.Equal("LEVEL 2", texts.TXT_level.text);
        Assert.Equal("Wall block in:", texts.TXT_descriptionBlock.text);
        // At level 2 the intro names the wall block, due in 3 levels.
        Assert.Equal("3 levels", texts.TXT_inLevels.text);
        Assert.Equal(1, texts.CG_nextBlock.alpha);
        // At level 100 there is no later block to name, so the next-block group fades out.
        StaticVariables.currentLevel = 100;
        intro.SendMessage("plugText");
        Assert.Equal(0, texts.CG_nextBlock.alpha);
    }

    static void Aim(gameManager main, float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        // mouseDown starts the aim at the given point; mouseUp releases it.
        main.mouseDown();
    }

    static Transform[] Balls(gameManager main) => main.ballContainer.transform.Cast<Transform>().ToArray();

    // Every ball lands on the floor, as the physics engine reports it, the first at x.
    static void Land(gameManager main, float x)
    {
        foreach (var ball in Balls(main))
        {
            // x++ places each next ball one unit further right; the first landing sets the new
            // origin.
            ball.localPosition = new Vector3(x++, 3, 0);
            Play.Collide(ball, main.floorCollisionScript);
        }
    }

    [Fact]
    public void ReleasingTheAimLaunchesTheBallsOneByOne()
    {
        var main = Play.StartLevel(1);
        var thrown = StaticStats.ballThrow;
        Aim(main, 4.5f, 8);
        var origin = StaticVariables.ballOrigine;
        // The aim line starts at the origin's x, on the floor, at z -10.
        Assert.Equal(new Vector3(origin.x, global::Scene.Floor, -10), main.launcher.GetPosition(0));
        main.mouseUp();
        Play.Frames(1);
        Assert.False(StaticVariables.canShoot);
        Assert.Equal(true, GameObject.Find("CTABallBack").GetComponent<CTABallBack>().anim.parameters["SwitchON"]);
        // After one frame a single ball has left, so the balls go one by one.
        Assert.Equal(1, Balls(main).Count(b => !b.GetComponent<Rigidbody2D>().isKinematic));
        Play.Seconds(1.5f);
        // The force points from the origin to the aim point, normalized and scaled by ballForce;
        // every ball gets the same force.
        var expected = new Vector2(4.5f - origin.x, 8 - global::Scene.Floor).normalized * StaticVariables.ballForce;
        Assert.All(Balls(main), b => Assert.Equal(expected, b.GetComponent<Rigidbody2D>().lastForce));
        Assert.Equal("x1", main.counterBalls.text);
        // All 10 balls count as thrown.
        Assert.Equal(thrown + 10, StaticStats.ballThrow);
    }

    [Fact]
    public void ReleasingAtTwoOrBelowLaunchesNothing()
    {
        var main = Play.StartLevel(1);
        // An aim at y 2 or lower is cancelled: no ball moves and shooting stays allowed.
        Aim(main, 4.5f, 2);
        main.mouseUp();
        Play.Seconds(1.5f);
        Assert.All(Balls(main), b => Assert.True(b.GetComponent<Rigidbody2D>().isKinematic));
        Assert.True(StaticVariables.canShoot);
    }

    [Fact]
    public void WhenEveryBallHasLandedTheNextLineComes()
    {
        var main = Play.StartLevel(1);
        var firstLine = Field(main);
        var top = firstLine[0].position.y;
        Aim(main, 4.5f, 8);
        main.mouseUp();
        Play.Seconds(1.5f);
        Land(main, 4);
        // The first ball to land sets the next origin, at its x on FloorY.
        Assert.Equal(new Vector3(4, StaticVariables.FloorY, 0), StaticVariables.ballOrigine);
        Play.Seconds(2);
        // Every ball gathers at x 4, within 3 decimals.
        Assert.All(Balls(main), b => Assert.Equal(4, b.localPosition.x, 3));
        // The first line moves down one unit.
        Assert.All(firstLine, b => Assert.Equal(top - 1, b.position.y, 3));
        // No block was hit, so the field holds the first line plus every object of the second.
        Assert.Equal(firstLine.Length + Layout(main)[1].Count, Field(main).Length);
        Assert.Equal(2, main.currentLine);
        Assert.Equal(Color.white, main.UIprogressBarre.dots[1].image.color);
        Assert.True(StaticVariables.canShoot);
    }

    [Fact]
    public void ABlockOnTheFloorCostsItsHpAndTheLastLosesTheLevel()
    {
        var main = Play.StartLevel(3);
        var floor = main.floorCollisionScript;
        // Loss still keeps the stars picked up in the level: 4 + 2 gives 6.
        var stars = StaticVariables.totalStars = 4;
        StaticVariables.tempStarCollected = 2;
        var blocks = Field(main);
        Assert.True(blocks.Length >= 2, "blocks " + blocks.Length);
        // A block on the floor costs its wallBreaker amount of floor HP.
        var cost = blocks[0].GetComponent<wallBreaker>().amount;
        Play.Trigger(floor, blocks[0]);
        Play.Frames(2);
        Assert.Equal(StaticVariables.maxFloorHP - cost, floor.currentFloorHP);
        Assert.Equal((StaticVariables.maxFloorHP - cost).ToString(), floor.textHPWall.text);
        Assert.Equal("-" + cost, floor.wallDomageText.text);
        // Leaves only the first block's cost as floor HP, so the second block's trigger ends the
        // level.
        floor.currentFloorHP = cost;
        Play.Trigger(floor, blocks[1]);
        Play.Seconds(1.5f);
        Assert.True(inLevelTextController.controller.GO_gameOver.activeSelf);
        Play.Seconds(2.5f);
        Assert.True(main.homeUI.homepage.gameObject.activeSelf);
        // A lost level stays at 3.
        Assert.Equal("3", StaticLocation.TopMenuUI.LevelCount.text);
        Assert.Equal(stars + 2, StaticVariables.totalStars);
    }

    [Fact]
    public void AChestOrABossOnTheFloorCostsItsAmountAndTheBossLosesTheLevel()
    {
        var main = Play.StartLevel(3);
        var floor = main.floorCollisionScript;
        main.createObj("IngameChest", 2, 15, false);
        // createObj returns nothing, so the new chest is taken as the field's last child.
        var chest = Field(main).Last();
        Play.Trigger(floor, chest);
        Play.Frames(2);
        Assert.Equal(StaticVariables.maxFloorHP - chest.GetComponent<wallBreaker>().amount, floor.currentFloorHP);
        var boss = main.createBlock("Boss1", 2, 15, false);
        // The boss costs more than the HP left, so its landing loses the level.
        Assert.True(boss.GetComponent<wallBreaker>().amount > floor.currentFloorHP);
        Play.Trigger(floor, boss);
        Play.Seconds(4);
        Assert.True(main.homeUI.homepage.gameObject.activeSelf);
        Assert.Equal((3, "3"), (StaticVariables.currentLevel, StaticLocation.TopMenuUI.LevelCount.text));
    }

    [Fact]
    public void ClearingEveryLineWinsTheLevelAndItsChest()
    {
        var main = Play.StartLevel(1);
        var gold = StaticVariables.currentGold;
        // Each turn clears the field, throws and lands, until the level goes up.
        while (StaticVariables.currentLevel == 1)
        {
            foreach (var block in Field(main)) block.SendMessage("killMe");
            Aim(main, 4.5f, 8);
            main.mouseUp();
            Play.Seconds(1.5f);
            Land(main, 2.5f);
            Play.Seconds(2);
            if (main.currentLine == 4) Assert.Equal("waves", TutoController.currentTutorial);
        }
        Assert.Equal(2, StaticVariables.currentLevel);
        Assert.True(main.UIrewardPage.gameObject.activeSelf);
        // The win credits the chest's gold.
        Assert.Equal(gold + main.createChest.GoldContaint, StaticVariables.currentGold);
        Play.Seconds(2.5f);
        Assert.True(main.homeUI.homepage.gameObject.activeSelf);
        Assert.Equal("2", StaticLocation.TopMenuUI.LevelCount.text);
    }

    [Fact]
    public void TheTrajectoryFollowsGravityOneSubStepApart()
    {
        var body = new GameObject("body").AddComponent<Rigidbody2D>();
        // Points are one physics sub-step apart: step = fixedDeltaTime / velocityIterations, and
        // fall is gravity × step². Point n is v·step·n + fall·n(n+1)/2, so the fall counts 1 at
        // point 1 and 3 at point 2.
        var step = Time.fixedDeltaTime / Physics2D.velocityIterations;
        var fall = Physics2D.gravity * step * step;
        var expected = new[] { new Vector2(1, 2) * step + fall, new Vector2(1, 2) * step * 2 + fall * 3 };
        var plots = new[] { new trajectoryPrediction().returnPlot(body, default, new Vector2(1, 2), 2), new BasicTrajectorySimulation().returnPlot(body, default, new Vector2(1, 2), 2) };
        // Both trajectory classes must give these same two points.
        Assert.All(plots, plot => Assert.True(plot.Length == 2 && plot[0] == expected[0] && plot[1] == expected[1]));
    }

    [Fact]
    public void ALevelsLayoutIsFixedWithTheChestMidwayAndTheBossAloneLast()
    {
        var main = Play.Fresh();
        StaticVariables.currentLevel = 9;
        // The base HP depends on currentLevel, so it is updated before the layout is built.
        StaticVariables.updateBaseHP();
        main.createBlocksInLevel();
        var layout = Layout(main);
        // Building a second time for the same level must give the same types, positions and HP.
        main.createBlocksInLevel();
        var again = Layout(main);
        Assert.Equal(layout.Select(l => string.Join(",", l.Select(o => o.typeOf + o.position + ":" + o.HP))),
            again.Select(l => string.Join(",", l.Select(o => o.typeOf + o.position + ":" + o.HP))));
        Assert.Equal(StaticVariables.maxLine, layout.Length);
        Assert.Equal("Boss", Assert.Single(layout[^1]).typeOf);
        // The chest opens the line at index maxLine/2 − 1; with 10 lines that is the fifth line.
        Assert.Equal("chest", layout[StaticVariables.maxLine / 2 - 1][0].typeOf);
        // No two objects in a line share a position.
        Assert.All(layout, line => Assert.Equal(line.Count, line.Select(o => o.position).Distinct().Count()));
    }

    [Theory]
    [InlineData(2, 2, 4, 5)]
    [InlineData(3, 3, 5, 6)]
    [InlineData(16, 3, 5, 6)]
    [InlineData(17, 3, 5, 7)]
    public void TheRulesChangeAtTheBandEdges(int level, int minBlocks, int maxBlocks, int floorHP)
    {
        StaticVariables.currentLevel = level;
        // Reads currentLevel: level 2 gives 2 to 4 blocks and floor HP 5; levels 3 to 16 give 3 to
        // 5 blocks and HP 6; level 17 raises the floor HP to 7.
        StaticRules.getRules();
        Assert.Equal((minBlocks, maxBlocks, floorHP), (StaticRules.minAmountBlock, StaticRules.maxAmountBlock, StaticRules.maxFloorHP));
    }

    [Theory]
    [InlineData(4, 0, 1)]
    [InlineData(5, 1, 3)]
    [InlineData(99, 4, 1)]
    [InlineData(100, 4, 123456789)]
    public void TheNextBlockIsTheNearestStartAboveTheLevel(int level, int block, int inLevels)
    {
        StaticVariables.currentLevel = level;
        // With BlockNextID 4: level 4 gives block 0 in 1 level, level 5 gives block 1 in 3 levels,
        // level 99 gives block 4 in 1 level; past it the id stays 4 and the count is 123456789.
        StaticRules.BlockNextID = 4;
        Assert.Equal(block, StaticRules.GetNextBlock());
        Assert.Equal(inLevels, StaticRules.nextBlockIn);
    }

    [Fact]
    public void TheFloorTakesABallBlockAsOneAndShowsOnlySmallDamage()
    {
        var main = Play.StartLevel(1);
        var floor = main.floorCollisionScript;
        var ballBlock = Play.Pool.Spawn("Block");
        ballBlock.tag = "ballBlock";
        Play.Trigger(floor, ballBlock);
        Play.Frames(2);
        // A ball block costs 1, whatever its amount.
        Assert.Equal(StaticVariables.maxFloorHP - 1, floor.currentFloorHP);
        Assert.Equal("-1", floor.wallDomageText.text);
        ballBlock.tag = "block";
        ballBlock.GetComponent<wallBreaker>().amount = 2000;
        floor.currentFloorHP = 5000;
        Play.Trigger(floor, ballBlock);
        Play.Frames(2);
        // A plain block of 2000 takes 5000 HP to 3000, yet the damage text still reads "-1".
        Assert.Equal(3000, floor.currentFloorHP);
        Assert.Equal("-1", floor.wallDomageText.text);
    }

    [Fact]
    public void TheLevelIsWonOnlyPastTheLastLineWithAnEmptyField()
    {
        var main = Play.StartLevel(1);
        main.currentLine = StaticVariables.maxLine + 1;
        // Past the last line, but with blocks left, the level is not won.
        Assert.False(main.checkWin());
        main.StopAllCoroutines();
        foreach (var block in Field(main)) block.SendMessage("killMe");
        Play.Frames(2);
        main.currentLine = StaticVariables.maxLine;
        // An empty field on the last line is not yet a win; only past it is.
        Assert.False(main.checkWin());
        main.currentLine = StaticVariables.maxLine + 1;
        Assert.True(main.checkWin());
    }
}
