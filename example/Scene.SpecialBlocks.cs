// The special blocks and what hits leave: the spiral, bomb and shooting blocks, the cannon ball,
// the hit marks (on the field's sides, blocks and walls) and the praise with its flying stars (the
// flying coins are the shop's "PrefabGoldIcon"); and the bodies that every block, chest and boss has.
using UnityEngine;

public static partial class Scene
{
    static partial void SpecialBlocks()
    {
        Prefab("spiralBlock", go =>
        {
            var spiral = go.AddComponent<spiralBlockClass>();
            spiral.wallBreaker = Add<wallBreaker>(go);
            Blanks(spiral);
            Body(spiral, spiral.wall);
            return spiral;
        }, "block");
        Prefab("bombBlock", go =>
        {
            var bomb = go.AddComponent<BombBlockClass>();
            (bomb.wallBreaker, bomb.bombAnimator) = (Add<wallBreaker>(go), Add<Animator>(go));
            Blanks(bomb);
            var blast = Make<boomBombBlock>("blast", go.transform);
            Add<Collider2D>(blast.gameObject);
            bomb.powerUpLogicRef = blast.powerUpLogicRef = blast.gameObject.AddComponent<powerUpLogic>();
            bomb.blockCollider = Body(bomb, bomb.wall);
            return bomb;
        }, "block");
        Prefab("shootingBlock", go =>
        {
            var block = Block(Add<BlockClass>(go));
            block.BlockType = "shootingBlock";
            var canon = go.AddComponent<BlockCanon>();
            canon.anim = Add<Animator>(go);
            Blanks(canon);
            return block;
        }, "block");
        Prefab("canonBall", go =>
        {
            var ball = go.AddComponent<CanonBallBlock>();
            (ball.rigidBody, ball.colliderCircle) = (Add<Rigidbody2D>(go), Add<CircleCollider2D>(go));
            return ball;
        }, "ballBlock");
        Prefab("wallCollision", go =>
        {
            var mark = go.AddComponent<wallCollisionController>();
            mark.roottransform = go.transform;
            Blanks(mark);
            return mark;
        });
        Prefab("star", go => { Add<FlyingStar>(go); return Add<CanvasGroup>(go); });

        var sides = GameObject.Find("walls");
        sides.tag = "wallGame";
        Add<Collider2D>(sides);
        sides.AddComponent<wallCollision>().collisionContainer = GameObject.Find("wallCollisionContainer");
        var praise = Make<inGameFeedbackController>("inGameFeedbackController");
        Add<feddbackindividualCOntroller>(praise.feedbackContainer).refMainScript = praise;
    }

    // A block's body: its collider, the hit marks of the contacts on it, and its wall (a collider
    // whose contacts leave hit marks too, and that a "wallBreacker" breaks).
    public static Collider2D Body(Component block, GameObject wall)
    {
        Add<VFX_blockCollision>(block.gameObject);
        Add<Collider2D>(wall);
        wall.AddComponent<wallBlockCollision>().collisionContainer = GameObject.Find("wallCollisionContainer");
        return block.GetComponent<Collider2D>() ?? Add<Collider2D>(block.gameObject);
    }

    // The trigger child through which missiles and line attacks reach a block, chest or boss.
    public static T Trigger<T>(Component block, Collider2D trigger = null) where T : Component
    {
        trigger ??= Add<Collider2D>(Child(block, "trigger").gameObject);
        return Add<T>(trigger.gameObject);
    }
}
