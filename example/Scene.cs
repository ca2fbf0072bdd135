// The game's scene, as data, built the way the engine would load it: the objects the scripts find
// by name and reference, blank placeholders where art, text and sound would be, the pool's
// prefabs and the progress curves. Start registers it under "Main02" and loads it through the
// game's own loading screen.
using System;
using System.Reflection;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scene
{
    public static loading Loader;
    public static gameManager Main;
    public static SpawnPool Pool;
    public static Transform Pooler;
    public const float Floor = 3.56f;

    public static void Start()
    {
        SceneManager.Register("Main02", Build);
        Loader = Make<loading>("loading");
        Loader.barImg.fillAmount = 0;
        Loader.StartLoading();
        while (!Loader.loader.isDone) Host.Frame(1f / 60);
    }

    // A new object with the component, its unset references to art, text, sound and UI filled
    // with blank placeholders.
    public static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return Add<T>(go);
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        var c = go.AddComponent<T>();
        Blanks(c);
        return c;
    }

    // Each unset engine reference gets a blank placeholder, a child named after the field (assets
    // a plain instance); the game's own scripts are wired by the scene below.
    public static void Blanks(Component c)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            var t = f.FieldType;
            if (f.GetValue(c) != null || t.Namespace == null || !typeof(UnityEngine.Object).IsAssignableFrom(t)) continue;
            if (t == typeof(GameObject)) f.SetValue(c, Child(c, f.Name).gameObject);
            else if (t == typeof(Transform)) f.SetValue(c, Child(c, f.Name));
            else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(c, Child(c, f.Name).gameObject.AddComponent(t));
            else if (!t.IsAbstract) f.SetValue(c, Activator.CreateInstance(t));
        }
    }

    static Transform Child(Component c, string name) => new GameObject(name) { transform = { parent = c.transform } }.transform;

    public static AnimationCurve Curve(params float[] levelValuePairs)
    {
        var keys = new Keyframe[levelValuePairs.Length / 2];
        for (var i = 0; i < keys.Length; i++) keys[i] = new Keyframe(levelValuePairs[2 * i], levelValuePairs[2 * i + 1]);
        return new AnimationCurve(keys);
    }

    // A pool prefab: the pool makes an instance from this whenever it has no despawned one.
    public static void Prefab(string name, Func<GameObject, Component> build, string tag = "Untagged")
    {
        Pool.RegisterPrefab(name, () =>
        {
            var go = new GameObject(name) { tag = tag };
            go.transform.SetParent(Pooler, false);
            Host.Load(() => build(go));
            return go.transform;
        });
    }

    static void Build()
    {
        var curves = Make<ProgressCurves>("ProgressCurves");
        curves.GoldPerLevel = Curve(0, 50, 10, 1000, 99, 60000);
        curves.CardPerLevel = Curve(0, 2, 10, 40, 99, 2000);
        curves.DommageBasePerLevel = Curve(0, 10, 10, 250, 99, 9000);
        var gradient = Make<createGradient>("createGradient");
        (gradient.color1, gradient.color2, gradient.color3, gradient.color4, gradient.color5) = (Steps[0], Steps[1], Steps[2], Steps[3], Steps[4]);
        Make<Camera>("Main Camera").tag = "MainCamera";
        Make<VectorGrid>("backGrid");
        Make<VectorGrid>("GridStatic");
        foreach (var name in new[] { "gemsUITop", "goldUITop", "starCounterPanel", "wallCollisionContainer", "SpiralBallContainer" })
            new GameObject(name);
        Make<topUI>("TopMenuUI");
        Make<SpriteRenderer>("walls");
        Pooler = new GameObject("ObjectPooler").transform;
        Pool = PoolManager.Pools.Create("objectPool");
        var sound = Make<audioManager>("audioManager");
        sound.UI = Make<audioUI>("UI", sound.transform);
        sound.inGame = Make<audioInGame>("inGame", sound.transform);

        var main = new GameObject("main");
        Main = main.AddComponent<gameManager>();
        var floor = Make<floorCollision>("Floor");
        floor.tag = "floor";
        Add<SpriteRenderer>(floor.gameObject);
        Add<Collider2D>(floor.gameObject);
        floor.gameManager = Main;
        Main.floorCollisionScript = floor;
        var counter = Make<TextMeshPro>("counterBalls", new GameObject("counterBallsContainer").transform);
        Main.counterBalls = counter;
        Main.mainCameraObj = Camera.main;
        Main.mainCamera = Camera.main.transform;
        Main.poolRef = Pooler;
        Main.createChest = Add<chestDefinition>(main);
        Main.trajectoryPrediction = Add<trajectoryPrediction>(main);
        Main.frontPowerContainer = PowerUpContainer("frontPowerContainer", "F");
        Main.backPowerContainer = PowerUpContainer("backPowerContainer", "B");
        BuildScreens(Main);
        Blanks(Main);
        Main.fakeBallRenderer = Add<SpriteRenderer>(Main.fakeBall);
        Main.ballContainer.transform.localPosition = floor.transform.localPosition = new Vector3(0, Floor, 0);
    }

    // The home page with its play button and quest rows, the in-level bar, the reward page, the
    // texts and tutorials of a level, and the ball, block and chest prefabs of the pool.
    static void BuildScreens(gameManager main)
    {
        var home = Make<homepageView>("homePage");
        home.gameview = main;
        var play = Add<BtnStart>(home.playBtn.gameObject);
        (play.gameManager, play.homepageView) = (main, home);
        main.QuestRow1 = QuestRow("ballThrow", 100, home.transform);
        main.QuestRow2 = QuestRow("blockDestroy", 200, home.transform);
        main.QuestRow3 = QuestRow("chestOpen", 5, home.transform);
        main.homeUI = Make<homeUI>("homeUI");
        main.homeUI.homepage = home;
        main.homeUI.promo = Make<IAPPromoJS>("IAPPromo");
        (main.homeUI.promo.gameManagerRef, main.homeUI.promo.createChest) = (main, main.createChest);

        var bar = Make<UIprogressBarre>("UIProgressInGame");
        Add<ChestUI>(bar.gameObject).LightChest.AddComponent<CanvasGroup>();
        bar.refPowerFront = TinyCard("refPowerFront", bar.transform);
        bar.refPowerBack = TinyCard("refPowerBack", bar.transform);
        bar.dots = new ProgressDot[StaticVariables.maxLine];
        for (var i = 0; i < bar.dots.Length; i++) bar.dots[i] = Make<ProgressDot>("dot" + i, bar.transform);
        main.UIprogressBarre = bar;

        var reward = Make<RewardPageUI>("UIrewardPage");
        reward.chestDef = main.createChest;
        reward.chestUI = Make<ChestUI>("chest", reward.transform);
        reward.chestUI.LightChest.AddComponent<CanvasGroup>();
        reward.gameObject.SetActive(false);
        main.UIrewardPage = reward;

        var upgrade = Make<upgradeCard>("UIUpdate1Card");
        upgrade.localLogic = Make<powerUpLogic>("localLogic", upgrade.transform);

        var texts = Make<inLevelTextController>("inLevelTextController");
        texts.rootTransform = texts.transform;
        var intro = Make<introLevelController>("introLevel", texts.transform);
        intro.CG_nextBlock = Add<CanvasGroup>(new GameObject("nextBlock") { transform = { parent = intro.transform } });
        for (var i = 0; i < 5; i++) new GameObject("block" + i).transform.SetParent(intro.containerImage, false);
        texts.GO_introLevel = intro.gameObject;
        texts.GO_bossLine = new GameObject("bossLine") { transform = { parent = texts.transform } };
        texts.GO_gameOver = new GameObject("gameOver") { transform = { parent = texts.transform } };

        var tuto = new GameObject("TutoController").AddComponent<TutoController>();
        foreach (var f in typeof(TutoController).GetFields())
            if (f.FieldType == typeof(GameObject) && !f.IsStatic)
                f.SetValue(tuto, Make<CanvasGroup>(f.Name, tuto.transform).gameObject);
        Blanks(tuto);

        // The floor line is at y 3.56, where the power-up balls land; ten lines of blocks above it.
        main.worldContainer = new GameObject("worldContainer") { transform = { localPosition = new Vector3(0, Floor + 9, 0) } };
        Prefab("ballBase", go =>
        {
            Add<Rigidbody2D>(go);
            Add<CircleCollider2D>(go);
            var ball = Add<ballScript>(go);
            ball.ballSprite = Add<SpriteRenderer>(go);
            return ball;
        }, "ball");
        Prefab("Block", go => Block(Add<BlockClass>(go)), "block");
        Make<CTABallBack>("CTABallBack");
        Prefab("bomb", go => Add<bombJS>(go));
        Prefab("IngameChest", go =>
        {
            var chest = Add<chestInGame>(go);
            Add<wallBreaker>(go).amount = 1;
            (chest.UIchest, chest.blockCollider) = (bar.GetComponent<ChestUI>(), Body(chest, chest.wall));
            return Trigger<triggerChest>(chest).blockScript = chest;
        }, "block");
        Prefab("Boss1", go =>
        {
            // A portrait per creator; the two animated ones have their own Animator.
            var boss = Add<BossClass>(go);
            // At the floor the boss ends the level: more than any floor's HP, and no popup.
            Add<wallBreaker>(go).amount = 2000;
            foreach (var img in new[] { boss.Img_RO_Hriscu, boss.Img_YT_MA_HARiT, boss.Img_YT_6RBoSH, boss.Img_BR_NICOLE }) img.sprite = new Sprite { name = img.name };
            Add<Animator>(boss.GO_neosia);
            Add<Animator>(boss.GO_vedox);
            boss.blockCollider = Body(boss, boss.wall);
            return Trigger<triggerBoss>(boss).blockScript = boss;
        }, "block");
        Parts();
    }

    static readonly Color[] Steps = { new Color(1, 1, 1, 1), new Color(1, 1, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 0, 0, 1) };

    // A block's colour steps: five sprites, five text colours, and the HP it costs the floor.
    public static BlockClass Block(BlockClass block)
    {
        Add<Collider2D>(block.gameObject);
        block.wallBreaker = Add<wallBreaker>(block.gameObject);
        block.BlockSpriteArray = new SpriteRenderer[5];
        block.textColorArray = (Color[])Steps.Clone();
        for (var i = 0; i < 5; i++) block.BlockSpriteArray[i] = Make<SpriteRenderer>("step" + i, block.transform);
        block.blockCollider = Body(block, block.wall);
        Trigger<BlockTrigger>(block, block.trigger).blockScript = block;
        return block;
    }

    static QuestControllerRow QuestRow(string stat, int goal, Transform parent)
    {
        var row = Make<QuestControllerRow>("QuestRow_" + stat, parent);
        (row.statName, row.goal) = (stat, goal);
        row.progressAnim = Make<animNumbers>("progress", row.transform);
        return row;
    }

    static GameObject TinyCard(string name, Transform parent)
    {
        var card = Make<powerUpLogic>(name, parent).gameObject;
        Add<CanvasGroup>(card);
        Add<TinyCard>(card);
        return card;
    }

    // The other screens and prefabs, each built by its own part of the scene.
    static void Parts() { SpecialBlocks(); PowerUps(); Chests(); PowerUpPage(); Shop(); Promos(); Others(); }
    static partial void SpecialBlocks();
    static partial void PowerUps();
    static partial void Chests();
    static partial void PowerUpPage();
    static partial void Shop();
    static partial void Promos();
    static partial void Others();

    // The in-level objects of the power-ups, one child each (F1-F4 or B1-B4), in their order.
    static GameObject PowerUpContainer(string name, string side)
    {
        var container = new GameObject(name);
        for (var i = 1; i <= 4; i++) Make<powerUpLogic>(side + i, container.transform);
        return container;
    }
}
