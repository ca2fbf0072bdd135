// J9: the equipped front and back power-ups fired by a shot, and the rules of F1, F3 and B3.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test shoots level 1 with certain power-ups equipped, then plays the physics contacts by
/// hand through Play.Collide and Play.Trigger.
/// </summary>
public class PowerUpTests
{
    /// <summary>
    /// Children follow a fixed order: front 0 to 3 are F1 to F4, and back 0 to 3 are B1 to B4, as
    /// the tests use them.
    /// </summary>
    static GameObject Front(int i) => Scene.Main.frontPowerContainer.transform.GetChild(i).gameObject;
    static GameObject Back(int i) => Scene.Main.backPowerContainer.transform.GetChild(i).gameObject;
    /// <summary>
    /// Only children that carry a BlockClass count; any other children of the world container are
    /// skipped.
    /// </summary>
    static BlockClass[] Blocks(gameManager main) => main.worldContainer.transform.Cast<Transform>().Select(t => t.GetComponent<BlockClass>()).Where(b => b != null).ToArray();
    static Rigidbody2D[] Balls(gameManager main) => main.ballContainer.transform.Cast<Transform>().Select(t => t.GetComponent<Rigidbody2D>()).ToArray();
    /// <summary>
    /// Steps one frame at a time for at most 300 frames, 5 seconds at 60 a second. It returns
    /// quietly even if the condition never comes true, and the asserts that follow then fail.
    /// </summary>
    static void Until(System.Func<bool> done) { for (var i = 0; i < 300 && !done(); i++) Play.Frames(1); }

    // A level-1 shot at (4.5, 8) with these power-ups equipped (in use, at level 1) before the level.
    static gameManager Shoot(params string[] names)
    {
        // The setUp runs after the fresh reset and before play is pressed, so the equipped
        // power-ups count for this level; names that match no power-up equip nothing.
        var main = Play.StartLevel(1, () =>
        {
            // Both the front and the back lists are searched, so a single call can equip one of
            // each.
            foreach (var p in StaticVariables.powerFrontList.Concat(StaticVariables.powerBacklist).Where(p => names.Contains(p.namePower)))
                (p.inUse, p.currentLevel) = (1, 1);
        });
        // The game turns the pointer position into StaticVariables.vectorShoot, the aim that the
        // asserts below compare against.
        Input.mousePosition = new Vector3(4.5f, 8, 0);
        main.mouseDown();
        main.mouseUp();
        return main;
    }

    // Every ball of the shot lands on the floor, as the physics engine reports it.
    static void LandBalls(gameManager main)
    {
        // The game waits for these landings before it allows the next shot.
        foreach (Transform ball in main.ballContainer.transform) Play.Collide(ball, main.floorCollisionScript);
    }

    [Fact]
    public void AShotFiresTheFrontPowerUpFirstThenTheBallsThenTheBack()
    {
        var main = Shoot("F4", "B1");
        var f4 = Front(3).GetComponent<inGameF4>();
        var damage = StaticVariables.powerFrontDic["F4"].dommage;
        Assert.Equal("MINI BOMBS", main.UIprogressBarre.refPowerFront.GetComponent<powerUpLogic>().textRewardTitle.text);
        Assert.Equal("BACK HAMMER", main.UIprogressBarre.refPowerBack.GetComponent<powerUpLogic>().textRewardTitle.text);
        // Only the fourth front child, F4, flies.
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => Front(i).activeSelf));
        // The bombs start from the ball origin and carry the card's damage.
        Assert.Equal(StaticVariables.ballOrigine, f4.transform.localPosition);
        Assert.Equal(damage, f4.powerUpLogicRef.dommage);
        // Three bombs with a spread: x - 0.1, x, x + 0.1 along the aim.
        Assert.All(new[] { -0.1f, 0, 0.1f }.Zip(f4.BombContainer), p => Assert.True((StaticVariables.vectorShoot + new Vector2(p.First, 0)).normalized == p.Second.rigidBody.velocity.normalized));
        // The balls are held kinematic while the front power-up is in flight.
        Assert.All(Balls(main), b => Assert.True(b.isKinematic));
        Assert.All(Enumerable.Range(0, 4), i => Assert.False(Back(i).activeSelf));

        var block = Blocks(main)[0];
        var hp = block.HP;
        // A trigger followed by a collision on the same block lowers its HP by the damage only
        // once.
        Play.Trigger(f4.BombContainer[0], block);
        Play.Collide(f4.BombContainer[0], block);
        // The second bomb reaches the floor, while the third touches nothing and keeps moving.
        Play.Trigger(f4.BombContainer[1], main.floorCollisionScript);
        Assert.Equal(hp - damage, block.HP);
        // Both bombs that met something explode and stop where they are.
        Assert.All(f4.BombContainer.Take(2), b => Assert.Equal((true, true, default(Vector2)), ((bool)b.anim.parameters["boom"], b.rigidBody.isKinematic, b.rigidBody.velocity)));
        Assert.False(f4.BombContainer[2].rigidBody.isKinematic);

        // After 1.5 s the balls are released and B1 fires its ball along the aim.
        Play.Seconds(1.5f);
        Assert.All(Balls(main), b => Assert.False(b.isKinematic));
        Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(i => Back(i).activeSelf));
        var ball = Back(0).GetComponent<inGameB1>().objContainer[0];
        Assert.True(StaticVariables.vectorShoot == ball.rigidBody.velocity.normalized);

        // The laser: ballForce along the aim by a tween, damaging what it passes; and the maxi bomb, one bomb after the balls.
        main = Shoot("F2", "B4");
        var laser = Front(1).GetComponent<inGameF2>();
        // Where the laser ends: its start plus the aim scaled by ballForce.
        var target = laser.transform.position + (Vector3)(StaticVariables.vectorShoot * StaticVariables.ballForce);
        block = Blocks(main)[0];
        hp = block.HP;
        // The laser damages by trigger alone, so it passes through the block.
        Play.Trigger(laser, block);
        Assert.Equal(hp - StaticVariables.powerFrontDic["F2"].dommage, block.HP);
        Play.Seconds(1.5f);
        Assert.True(target == laser.transform.position);
        // B4 fires one bomb, which is moving once the balls have gone.
        Assert.Equal(new[] { true }, Back(3).GetComponent<inGameB4>().BombContainer.Select(b => !b.rigidBody.isKinematic));
    }

    [Fact]
    public void BackBallsFireOneByOneHitBlocksGlideBackAndAreWaitedFor()
    {
        var main = Shoot("B2");
        var balls = Back(1).GetComponent<inGameB2>().objContainer;
        // Waits until B2 comes out; the first of its balls is launched, and the second waits one
        // ballDelay.
        Until(() => Back(1).activeSelf);
        Assert.Equal((true, false), (balls[0].gameObject.activeSelf, balls[1].gameObject.activeSelf));
        // One ballDelay plus a frame, so the second ball has been launched.
        Play.Seconds(StaticVariables.ballDelay + Play.Dt);
        Assert.True(StaticVariables.vectorShoot == balls[1].rigidBody.velocity.normalized);
        var block = Blocks(main)[0];
        var hp = block.HP;
        Play.Collide(balls[0], block);
        Assert.Equal(hp - StaticVariables.powerBackDic["B2"].dommage, block.HP);

        // At the floor a power-up ball glides back to the ball origin; the turn waits for both.
        LandBalls(main);
        // Moved away from the origin so that its glide back can be seen.
        balls[0].transform.position = new Vector3(5, 6, 0);
        Play.Collide(balls[0], main.floorCollisionScript);
        Play.Seconds(1);
        // The glide ends at the origin's x on the floor's height.
        Assert.Equal(new Vector3(StaticVariables.ballOrigine.x, Scene.Floor, 0), balls[0].transform.position);
        // The turn is still waiting for the second back ball.
        Assert.False(StaticVariables.canShoot);
        Play.Collide(balls[1], main.floorCollisionScript);
        Play.Seconds(1);
        Assert.True(StaticVariables.canShoot);

        // A shot cancelled after the first back ball fires no second one: it stays at rest on the floor.
        main = Shoot("B2");
        // Waits until the first back ball has been launched before the cancel.
        Until(() => !balls[0].rigidBody.isKinematic);
        main.cancelShoot();
        Play.Seconds(1);
        Assert.True(balls[1].rigidBody.isKinematic);
    }

    [Fact]
    public void TheHammerLivesOnItsDamageLessTheHpOfTheBlocksItHits()
    {
        var main = Shoot("F1");
        var hammer = Front(0).GetComponent<inGameF1>();
        // The hammer's life starts at its damage.
        var life = hammer.powerUpLogicRef.dommage;
        var blocks = Blocks(main);
        (blocks[0].HP, blocks[1].HP) = (life, 1);
        Play.Collide(hammer, blocks[0]);
        // A life of exactly 0 flies on.
        Assert.Equal((0, true, false), (blocks[0].HP, hammer.GO_F1Picture.activeSelf, hammer.rigidBody.isKinematic));
        Play.Collide(hammer, blocks[1]);
        // The hit deals the full damage again, 1 − life, while the life falls below 0, so the
        // hammer explodes and stops.
        Assert.Equal((1 - life, false, true, true), (blocks[1].HP, hammer.GO_F1Picture.activeSelf, hammer.GO_ObjectExplosion.activeSelf, hammer.rigidBody.isKinematic));
        // The hammer vanishes between 0.9 and 1.1 s after exploding.
        Play.Seconds(0.9f);
        Assert.True(hammer.gameObject.activeSelf);
        Play.Seconds(0.2f);
        Assert.False(hammer.gameObject.activeSelf);

        main = Shoot("F1");
        // Hitting the floor also ends the hammer within 1.1 s.
        Play.Collide(hammer, main.floorCollisionScript);
        Play.Seconds(1.1f);
        Assert.False(hammer.gameObject.activeSelf);
    }

    [Fact]
    public void TheWallDestroyerPassesThroughBlocksUntilItsLifeRunsOut()
    {
        var main = Shoot("F3");
        var destroyer = Front(2).GetComponent<inGameF3>();
        var blocks = Blocks(main);
        (blocks[0].HP, blocks[1].HP) = (destroyer.powerUpLogicRef.dommage, 1);
        Play.Frames(1);
        // Its position after one frame of flight, to compare with the position after the hit.
        var at = destroyer.transform.position;
        // The physics engine's bounce, which the hit undoes: back where it was, at its launch speed along the aim.
        (destroyer.transform.position, destroyer.rigidBody.velocity) = (at + Vector3.up, -destroyer.rigidBody.velocity);
        Play.Collide(destroyer, blocks[0]);
        Play.Frames(1);
        Assert.True(at == destroyer.transform.position);
        // The hit restores the launch velocity: aim × ballForce × fixedDeltaTime.
        Assert.True(StaticVariables.vectorShoot * StaticVariables.ballForce * Time.fixedDeltaTime == destroyer.rigidBody.velocity);
        // Its collider ignores the broken block from then on, so the destroyer passes through it.
        Assert.Contains((destroyer.SelfCollider, blocks[0].GetComponent<Collider2D>()), Physics2D.ignoredPairs);
        Assert.Equal(0, blocks[0].HP);
        // It breaks any wall it meets.
        var wall = main.createBlock("Block", 4, 10, true).GetComponent<BlockClass>().wall;
        Assert.True(wall.activeSelf);
        Play.Trigger(destroyer, wall.transform);
        Assert.False(wall.activeSelf);
        Play.Collide(destroyer, blocks[1]);
        // With no life left, the second block ends the destroyer.
        Assert.False(destroyer.gameObject.activeSelf);

        main = Shoot("F3");
        // Hitting the floor ends it at once.
        Play.Collide(destroyer, main.floorCollisionScript);
        Assert.False(destroyer.gameObject.activeSelf);
    }

    [Fact]
    public void TheMultiBallReleasesFourBallsOnItsFirstBlockToBeWaitedFor()
    {
        var main = Shoot("B3");
        var multi = Back(2).GetComponent<inGameB3>();
        Until(() => multi.gameObject.activeSelf);
        // While the multi-ball flies, it counts as one extra landing to wait for.
        Assert.Equal(1, StaticVariables.addFloorCollision);
        Play.Collide(multi, Blocks(main)[0]);
        // Its first block releases four balls, and the count becomes 4.
        Assert.Equal(4, StaticVariables.addFloorCollision);
        // The four balls are pushed along the four diagonals at ballForce.
        Assert.Equal(new[] { new Vector2(-1, 1), new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1) }, multi.objContainer.Select(b => b.rigidBody.lastForce / StaticVariables.ballForce));
        // The multi-ball hides its picture and stops.
        Assert.Equal((false, true), (multi.visualContainer.activeSelf, multi.rigidBody.isKinematic));
        LandBalls(main);
        // Three of its four balls land, so the turn still waits.
        foreach (var ball in multi.objContainer.Take(3)) Play.Collide(ball, main.floorCollisionScript);
        Play.Seconds(1);
        Assert.False(StaticVariables.canShoot);
        Play.Collide(multi.objContainer[3], main.floorCollisionScript);
        Play.Seconds(1);
        // The fourth landing allows the next shot.
        Assert.True(StaticVariables.canShoot);
    }
}
