// J7-J8: hits on blocks, their destruction and the praise for it; the special blocks, walls,
// chest, boss, missiles and line attacks; and the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BlockTests
{
    /// <summary>
    /// Ball i is the ballScript on the i-th child of the ball container, so the index follows the
    /// container's child order.
    /// </summary>
    static ballScript Ball(gameManager main, int i = 0) => main.ballContainer.transform.GetChild(i).GetComponent<ballScript>();
    /// <summary>
    /// Builds a block of the given type and HP through the game manager, with the flag asking for a
    /// wall on it, and answers its T component.
    /// </summary>
    static T Spawn<T>(gameManager main, string type, int hp, bool wall = false) => main.createBlock(type, 2, hp, wall).GetComponent<T>();
    /// <summary>
    /// Only active pooled instances of that prefab count, so objects sent back to the pool drop out
    /// of these lists.
    /// </summary>
    static Transform[] Active(string prefab) => Scene.Pool.instances[prefab].Where(i => i.gameObject.activeSelf).ToArray();
    /// <summary>
    /// Single throws unless exactly one active collision mark stands at that point.
    /// </summary>
    static Transform Mark(Vector2 at) => Active("wallCollision").Single(m => (Vector2)m.position == at);
    // Exactly one blast stands there.
    static void OneBlast(Vector2 at) => Assert.Single(Active("bomb"), b => (Vector2)b.position == at);
    static inGameFeedbackController Praise() => GameObject.Find("inGameFeedbackController").GetComponent<inGameFeedbackController>();

    // The player's shot (aim up, release, every ball gone), and the landing of every ball that
    // brings the next line.
    static void Shoot(gameManager main)
    {
        // The pointer is placed before the press and release, so the aim is read from (2.5, 8);
        // the 1.5 seconds then let the shot run.
        Input.mousePosition = new Vector3(2.5f, 8, 0);
        main.mouseDown();
        main.mouseUp();
        Play.Seconds(1.5f);
    }

    static void NextLine(gameManager main)
    {
        // The children are copied first, so landings that may change the container don't disturb
        // the loop; one second then passes for the next line.
        foreach (var ball in main.ballContainer.transform.Cast<Transform>().ToArray()) Play.Collide(ball, main.floorCollisionScript);
        Play.Seconds(1);
    }

    static void Kill(gameManager main, int blocks)
    {
        // Each block gets 10 HP and one hit from ball 0; a hit takes 10 (15 to 5 in the first
        // test), so each falls to 0 and counts as a kill.
        for (var i = 0; i < blocks; i++) Play.Collide(Spawn<BlockClass>(main, "Block", 10), Ball(main));
    }

    static T Attack<T>(string tag, int damage) where T : Component
    {
        // The object carries the tag, a Collider2D and T; the public field "dommage" is set by
        // reflection, so for a T without it GetField gives null and the call throws.
        var go = new GameObject(tag) { tag = tag };
        go.AddComponent<Collider2D>();
        var attack = go.AddComponent<T>();
        typeof(T).GetField("dommage").SetValue(attack, damage);
        return attack;
    }

    [Fact]
    public void ABallHitTakesItsPowerAndBelowOneHpTheBlockBlowsUpAndLeaves()
    {
        var main = Play.StartLevel(1);
        var block = Spawn<BlockClass>(main, "Block", 15);
        // 15 HP less one hit of 10 shows "5" left and "-10" as the damage text.
        Play.Collide(block, Ball(main));
        Assert.Equal(("5", "-10"), (block.texField.text, block.dommageText.text));
        var destroyed = StaticStats.blockDestroy;
        // The second hit takes it to -5, below one: one more destroy is counted and one blast
        // stands where it was.
        Play.Collide(block, Ball(main));
        Assert.Equal(destroyed + 1, StaticStats.blockDestroy);
        OneBlast(block.transform.position);
        // The block stays active in the frame of its death and leaves only on the next frame.
        Assert.True(block.gameObject.activeSelf);
        Play.Frames(1);
        Assert.False(block.gameObject.activeSelf);
    }

    [Fact]
    public void ASecondHitOnADyingBlockKillsItNoMore()
    {
        var main = Play.StartLevel(1);
        // The shot is needed so that balls 0 and 1 both exist under the container.
        Shoot(main);
        var block = Spawn<BlockClass>(main, "Block", 10);
        var destroyed = StaticStats.blockDestroy;
        Play.Collide(block, Ball(main, 0));
        Play.Collide(block, Ball(main, 1));
        // Both hits land, 10 to 0 to -10, yet the death is counted once, in the shot's count and
        // in the total.
        Assert.Equal((-10, 1, destroyed + 1), (block.HP, StaticVariables.tempBlockDestroy, StaticStats.blockDestroy));
    }

    [Fact]
    public void TheColourStepFollowsHpAgainstBaseHpTimesMaxMultiplier()
    {
        var main = Play.StartLevel(1);
        // max tops the colour scale; each of the steps spans a fifth of it, with integer division
        // in the spawn HP.
        var max = StaticVariables.baseBlockHP * StaticRules.maxMultiplier;
        // The sprite shown, the floor cost and the glow's colour (its alpha is the flash's).
        static (int, int, Color) Step(BlockClass b) =>
            (Array.FindIndex(b.BlockSpriteArray, s => s.color.a == 1), b.wallBreaker.amount, new Color(b.GlowSprite.color.r, b.GlowSprite.color.g, b.GlowSprite.color.b, 1));
        // With max 100, step 2 spawns at 40 HP: sprite 2, floor cost 3, colour 2; one hit of 10
        // leaves 30, under 40, so sprite 1, cost 2, colour 1.
        for (var step = 1; step < 5; step++)
        {
            // At the bottom of each step, then one ball hit below it.
            var block = Spawn<BlockClass>(main, "Block", max * step / 5);
            Assert.Equal((step, step + 1, block.textColorArray[step]), Step(block));
            Play.Collide(block, Ball(main));
            Assert.Equal((step - 1, step, block.textColorArray[step - 1]), Step(block));
        }
    }

    [Fact]
    public void TheThirdBlockOfAShotIsGreatAndItsAnimationCreditsFiveGoldWithThreeCoins()
    {
        var main = Play.StartLevel(1);
        var praise = Praise();
        Shoot(main);
        Kill(main, 3);
        Assert.Equal("GREAT!", praise.TXT_feedback.text);
        Assert.True(praise.feedbackContainer.activeSelf);
        // Gold, coin icons and stars are read before the praise animation's events, which are then
        // sent by hand with SendMessage.
        var (gold, coins, stars) = (StaticVariables.currentGold, Active("PrefabGoldIcon").Length, Active("star").Length);
        praise.feedbackContainer.SendMessage("giveCoins");
        praise.feedbackContainer.SendMessage("giveStars");
        // The gold text uses the "n0" format, so the check follows the thread culture's thousands
        // separators.
        Assert.Equal((gold + 5).ToString("n0"), StaticLocation.TopMenuUI.GoldCount.text);
        // Three coin icons come out and, at level 1, no star; after both events the praise
        // container is hidden.
        Assert.Equal((coins + 3, stars), (Active("PrefabGoldIcon").Length, Active("star").Length));
        Assert.False(praise.feedbackContainer.activeSelf);
    }

    [Fact]
    public void PraiseComesAtExactlyThreeFiveAndTenBlocksOfAShotAndStarsFlyFromLevelTwelve()
    {
        // Level 12 is used so that the praise also sends stars.
        var main = Play.StartLevel(12);
        var praise = Praise();
        // Each tuple is one shot's kills, the gold its praise credits and the star counter
        // expected after it: 5 kills give 15 gold and 2 stars, 11 kills 50 gold and 6.
        foreach (var (kills, gold, stars) in new[] { (5, 15, 2), (11, 50, 6) })
        {
            Shoot(main);
            var before = praise.TXT_feedback.text;
            // raised is the sum of the three praise counters before the shot, so each seen entry
            // joins the text to how many praises the shot has raised so far.
            var raised = StaticStats.GreatPerform + StaticStats.Awesomeperform + StaticStats.EpicPerform;
            var seen = Enumerable.Range(1, kills).Select(_ =>
            {
                Kill(main, 1);
                return praise.TXT_feedback.text + (StaticStats.GreatPerform + StaticStats.Awesomeperform + StaticStats.EpicPerform - raised);
            }).ToArray();
            // Kills 1 and 2 leave the old text and raise none; kill 3 gives GREAT, 5 AWESOME, 10
            // EPIC, each raising one more; Take(kills) keeps the first five for the first shot.
            var expected = new[] { before + 0, before + 0, "GREAT!1", "GREAT!1", "AWESOME!2", "AWESOME!2", "AWESOME!2", "AWESOME!2", "AWESOME!2", "EPIC!3", "EPIC!3" };
            Assert.Equal(expected.Take(kills), seen);
            var credited = StaticVariables.currentGold;
            praise.feedbackContainer.SendMessage("giveCoins");
            praise.feedbackContainer.SendMessage("giveStars");
            Assert.Equal(credited + gold, StaticVariables.currentGold);
            // Two seconds let the stars fly before the counter text is read.
            Play.Seconds(2);
            Assert.Equal(stars.ToString(), praise.TXT_starCounter.text);
            // The balls land before the next shot, whose first two kills again leave the text as
            // it was, so the kill count restarts with each shot.
            NextLine(main);
        }
    }

    [Fact]
    public void ABombBlockAtZeroHpBlowsUpAndItsBlastTakesHalfTheBaseHpFromEachBlockItReaches()
    {
        var main = Play.StartLevel(1);
        var bomb = Spawn<BombBlockClass>(main, "bombBlock", 10);
        var block = Spawn<BlockClass>(main, "Block", 100);
        // Hit to 0 HP, the bomb sets its "boom" trigger; after the second hit one blast stands on
        // it.
        Play.Collide(bomb, Ball(main));
        Assert.Equal(true, bomb.bombAnimator.parameters["boom"]);
        Play.Collide(bomb, Ball(main));
        OneBlast(bomb.transform.position);
        // The blast child and the block are brought into trigger contact by hand; with a base HP
        // of 15, integer division takes 7 from 100, leaving 93.
        Play.Trigger(bomb.GetComponentInChildren<boomBombBlock>(), block);
        Assert.Equal(100 - StaticVariables.baseBlockHP / 2, block.HP);
        // deactivateBlock is sent by hand, as the animation events are, and the bomb is gone a
        // frame later.
        bomb.SendMessage("deactivateBlock");
        Play.Frames(1);
        Assert.False(bomb.gameObject.activeSelf);
    }

    [Fact]
    public void ASpiralTakesInTheBallsItNeedsThenReleasesAsManyUpwardAndIsDestroyed()
    {
        var main = Play.StartLevel(1);
        Shoot(main);
        var spiral = Spawn<spiralBlockClass>(main, "spiralBlock", 2);
        var (landed, extra) = (StaticVariables.floorCollisionAmount, StaticVariables.addFloorCollision);
        // Taking in ball 0 shows "1/2", counts it as landed and moves it to x 15000.
        Play.Trigger(Ball(main, 0), spiral);
        Assert.Equal(("1/2", landed + 1, 15000f), (spiral.texField.text, StaticVariables.floorCollisionAmount, Ball(main, 0).transform.position.x));
        Play.Trigger(Ball(main, 1), spiral);
        Assert.Equal("2/2", spiral.texField.text);
        // At "2/2" the spiral lets out as many balls as it took in, from its own position with
        // upward velocity, adds two to addFloorCollision and leaves.
        var released = StaticLocation.SpiralBallContainer.transform.Cast<Transform>().Where(b => b.gameObject.activeSelf).ToArray();
        Assert.Equal(2, released.Length);
        Assert.All(released, b => Assert.True(b.position == spiral.transform.position && b.GetComponent<Rigidbody2D>().velocity.y > 0));
        Assert.Equal(extra + 2, StaticVariables.addFloorCollision);
        Assert.False(spiral.gameObject.activeSelf);
        // cleanUpBalls deactivates the released balls too.
        main.cleanUpBalls();
        Assert.All(released, b => Assert.False(b.gameObject.activeSelf));
        // A ball coming after the burst is not taken in.
        Play.Trigger(Ball(main, 2), spiral);
        Assert.Equal(landed + 2, StaticVariables.floorCollisionAmount);
    }

    [Fact]
    public void ASpiralThatNeedsNoBallEndsAsItComesReleasingNone()
    {
        var main = Play.StartLevel(1);
        // With 0 HP the spiral needs no ball: it shows "0/0", leaves at once and lets out none.
        var spiral = Spawn<spiralBlockClass>(main, "spiralBlock", 0);
        Assert.Equal("0/0", spiral.texField.text);
        Assert.False(spiral.gameObject.activeSelf);
        Assert.DoesNotContain(StaticLocation.SpiralBallContainer.transform.Cast<Transform>(), b => b.gameObject.activeSelf);
    }

    [Fact]
    public void AShootingBlockFiresACannonBallEachLineThatLeavesAMarkAndABlastOnTheFloor()
    {
        var main = Play.StartLevel(1);
        var canon = Spawn<BlockCanon>(main, "shootingBlock", 500);
        Shoot(main);
        NextLine(main);
        // After a shot and the next line the cannon's animator holds its "shoot" trigger;
        // "fireIt", sent by hand, puts one cannon ball at the cannon's root.
        Assert.Equal(true, canon.anim.parameters["shoot"]);
        canon.anim.SendMessage("fireIt");
        var ball = Active("canonBall").Single();
        Assert.True(ball.position == canon.rootTransform.position);
        var hp = main.floorCollisionScript.currentFloorHP;
        Play.Trigger(ball, main.floorCollisionScript);
        // The mark and blast stand 0.2 below the ball's position, and the floor loses one HP.
        var at = (Vector2)ball.position - new Vector2(0, 0.2f);
        Assert.NotNull(Mark(at));
        OneBlast(at);
        Assert.Equal(hp - 1, main.floorCollisionScript.currentFloorHP);
        // The cannon ball is gone two frames after it hits.
        Play.Frames(2);
        Assert.False(ball.gameObject.activeSelf);
    }

    [Fact]
    public void AWallShowsWithItsTutorialOnceAndAWallBreakerBreaksIt()
    {
        var main = Play.StartLevel(1);
        var block = Spawn<BlockClass>(main, "Block", 50, true);
        // The wall shows a frame after the spawn, and the first wall sets its tutorial pref to 1
        // and opens the tutorial.
        Play.Frames(1);
        Assert.True(block.wall.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.PrefTuto_blockWall));
        Assert.True(TutoController.tuto.TUT_wall.activeSelf);
        TutoController.tuto.CloseTutorial();
        // A second after the close, another wall spawns and shows, but the tutorial stays closed.
        Play.Seconds(1);
        Assert.True(Spawn<BlockClass>(main, "Block", 50, true).wall.activeSelf);
        Play.Frames(1);
        Assert.False(TutoController.tuto.TUT_wall.activeSelf);
        // A collider tagged "wallBreacker" meeting the wall's own object takes the wall down.
        Play.Trigger(new GameObject("breaker") { tag = "wallBreacker" }.AddComponent<Collider2D>(), block.wall.transform);
        Assert.False(block.wall.activeSelf);
    }

    [Fact]
    public void ContactsOnTheSidesBlocksAndWallsLeaveMarksThatFadeBackToThePool()
    {
        var main = Play.StartLevel(1);
        var block = Spawn<BlockClass>(main, "Block", 50, true);
        Play.Frames(1);
        var ball = Ball(main).gameObject;
        var at = (Vector2)block.transform.position;
        // Each contact is delivered as OnCollisionEnter2D by hand: on the side walls, the block
        // and the block's wall.
        GameObject.Find("walls").SendMessage("OnCollisionEnter2D", new Collision2D(ball, new Vector2(-0.5f, 6)));
        block.SendMessage("OnCollisionEnter2D", new Collision2D(ball, at + new Vector2(0.45f, 0)));
        block.wall.SendMessage("OnCollisionEnter2D", new Collision2D(ball, at + new Vector2(0, 0.5f)));
        // The side-wall and wall marks sit on the contact point, while the block's mark is pulled
        // back 0.12 in x: a contact at x + 0.45 leaves it at x + 0.33.
        var marks = new[] { Mark(new Vector2(-0.5f, 6)), Mark(at + new Vector2(0.45f - 0.12f, 0)), Mark(at + new Vector2(0, 0.5f)) };
        // Each mark starts at alpha 0.3, compared to three decimals, and 0.6 seconds later all are
        // back in the pool.
        Assert.All(marks, m => Assert.Equal(0.3f, m.GetComponent<wallCollisionController>().collisionSprite.color.a, 3));
        Play.Seconds(0.6f);
        Assert.All(marks, m => Assert.False(m.gameObject.activeSelf));
    }

    [Fact]
    public void HitsTakeAChestsHpAndBelowOneItShowsAsWonInTheLevelBar()
    {
        var main = Play.StartLevel(1);
        main.createObj("IngameChest", 2, 15, false);
        // The chest is taken as the world container's last child, where the test expects
        // createObj's object.
        var chest = main.worldContainer.transform.Cast<Transform>().Last().GetComponent<chestInGame>();
        var bar = main.UIprogressBarre.GetComponent<ChestUI>();
        // "MidGame" is removed first, so that its presence later shows it was set by these hits.
        bar.anim.parameters.Remove("MidGame");
        Play.Collide(chest, Ball(main));
        Assert.Equal(("5", "-10", false), (chest.texField.text, chest.dommageText.text, bar.anim.parameters.ContainsKey("MidGame")));
        Play.Collide(chest, Ball(main));
        // The second hit, 5 to -5, marks the chest won in the bar and shows its closed container.
        Assert.Equal(true, bar.anim.parameters["MidGame"]);
        Assert.True(bar.closeContainer.activeSelf);
        bar.anim.parameters.Remove("MidGame");
        Play.Collide(chest, Ball(main));
        // A third hit does not set "MidGame" again, so the chest is won only once.
        Assert.False(bar.anim.parameters.ContainsKey("MidGame"));
        OneBlast(chest.transform.position);
        Play.Frames(1);
        Assert.False(chest.gameObject.activeSelf);
    }

    [Fact]
    public void TheBossShowsTheCreatorsPortraitAndBelowOneHpIsDestroyed()
    {
        var main = Play.StartLevel(1);
        RemoteSettings.Set("YTName", "CreatorRed");
        var boss = Spawn<BossClass>(main, "Boss1", 15);
        // The name is set before the spawn, and with it the portrait takes Img_RO_Hriscu's sprite.
        Assert.Same(boss.Img_RO_Hriscu.sprite, boss.Img_bossPicture.sprite);
        Play.Collide(boss, Ball(main));
        Assert.Equal(("5", "-10"), (boss.texField.text, boss.dommageText.text));
        // Two more hits take the boss from 5 to -15; then one blast stands on it and it is gone a
        // frame later.
        Play.Collide(boss, Ball(main));
        Play.Collide(boss, Ball(main));
        OneBlast(boss.transform.position);
        Play.Frames(1);
        Assert.False(boss.gameObject.activeSelf);
        // An animated creator takes the portrait's place.
        RemoteSettings.Set("YTName", "CreatorNova");
        boss = Spawn<BossClass>(main, "Boss1", 15);
        // With the other name the picture is hidden and GO_neosia shown.
        Assert.Equal((false, true), (boss.Img_bossPicture.gameObject.activeSelf, boss.GO_neosia.activeSelf));
    }

    [Fact]
    public void MissilesAndLinesDealTheirDamageThroughEachTargetsTriggersAndOnlyTheMissileIsRemoved()
    {
        var main = Play.StartLevel(1);
        main.createObj("IngameChest", 2, 100, false);
        var chest = main.worldContainer.transform.Cast<Transform>().Last().GetComponent<chestInGame>();
        // Three kinds of target, each with 100 HP.
        var targets = new Component[] { Spawn<BlockClass>(main, "Block", 100), chest, Spawn<BossClass>(main, "Boss1", 100) };
        foreach (var target in targets)
        {
            var missile = Attack<missile>("missile", 7);
            var line = Attack<lineattackScript>("line", 5);
            // Through the trigger child (BlockTrigger, triggerChest, triggerBoss) or the target's
            // own collider, each hit takes its damage once.
            Play.Trigger(missile, target.transform.Find("trigger"));
            Play.Trigger(line, target.transform.Find("trigger"));
            Play.Trigger(line, target);
            // HP is read by reflection, as the targets are of different types: 100 less 7 from the
            // missile and 5 from each line contact leaves 83.
            Assert.Equal(100 - 7 - 5 - 5, (int)target.GetType().GetField("HP").GetValue(target));
            // The missile is deactivated after its hit, while the line stays active.
            Assert.Equal((false, true), (missile.gameObject.activeSelf, line.gameObject.activeSelf));
        }
    }
}
