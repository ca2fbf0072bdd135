/*
 * Runs one level of a ball-shooting block game and the switch between the home view and play.
 * Start loads saved prefs, stats and quests and shows the home view. openIt runs StartGame, which
 * prepares power-ups, the chest, a seeded list of block lines and the balls, then calls createLine
 * to drop lines onto the board one at a time. mouseDown aims the launcher with a circle cast, and
 * mouseUp fires shootBall. cancelShoot pulls the balls back and calls createLine again. Most
 * shared state sits in StaticVariables, such as canShoot, ballOrigine, currentLevel and maxLine. A
 * level ends through checkWin and LevelWin, or through checkIfEnd and gameEnd, and both paths
 * purge the containers and call closeIt.
 */
using System.Collections;
using System.Collections.Generic;
using Firebase.Analytics;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;


/// <summary>
/// Scene controller for a level: holds scene references and drives the level through coroutines and
/// the static game state.
/// </summary>
[System.Serializable]
public class gameManager : MonoBehaviour
{
    /// <summary>
    /// Quest rows whose progress is checked in Start and saved in OnApplicationPause.
    /// </summary>
    public QuestControllerRow QuestRow1;
    public QuestControllerRow QuestRow2;
    public QuestControllerRow QuestRow3;
    /// <summary>
    /// Aim marker that mouseDown moves to the point where the circle cast hits.
    /// </summary>
    public GameObject fakeBall;
    /// <summary>
    /// Set by backHome so that the cancelShoot it calls skips createLine; cancelShoot clears it
    /// again.
    /// </summary>
    private bool cancelTobackHome = false;
    public GameObject frontPowerContainer;
    public GameObject backPowerContainer;
    public trajectoryPrediction trajectoryPrediction;
    public chestDefinition createChest;
    public UnityEngine.EventSystems.EventSystem eventSystemRef;
    public GameObject raycasterPlayzone;
    public Vector2 mousePosition;
    public Transform ballBase;
    public Camera mainCameraObj;
    public Transform mainCamera;
    /// <summary>
    /// Home and game camera heights; initAll places the camera at the home height and openIt and
    /// closeIt tween between the two.
    /// </summary>
    public float mainCameraHomeY = -3.34f;
    public float mainCameraGameY = 8.35f;
    /// <summary>
    /// Orthographic sizes: FOVInt while the pointer is between x -0.9 and 5.5, FOVGame when it is
    /// outside that band.
    /// </summary>
    public float mainCameraFOVInt = 7.5f;
    public float mainCameraFOVGame = 6.42f;
    public bool isPush = false;
    public GameObject worldContainer;
    public GameObject tempBallContainer;
    public GameObject ballContainer;
    public floorCollision floorCollisionScript;
    public LineRenderer launcher;
    public DG.Tweening.Color2 LauncherColor = new DG.Tweening.Color2();
    /// <summary>
    /// Set by checkIfEnd once a block falls below y -7; while set, createLine spawns nothing.
    /// StartGame clears it.
    /// </summary>
    public bool isOver;
    public Transform poolRef;
    public TextMeshPro counterBalls;
    public RewardPageUI UIrewardPage;
    public homeUI homeUI;
    public UIprogressBarre UIprogressBarre;
    /// <summary>
    /// Set two lines before the end; after that createLine spawns only the boss.
    /// </summary>
    public bool levelEnd;
    /// <summary>
    /// Index of the next entry of arrayLines that createLine will spawn.
    /// </summary>
    public int currentLine;
    public Vector3 initGridPositon;
    public Ray ray;
    /// <summary>
    /// Set after the first frame has rendered; until then OnApplicationPause saves nothing.
    /// </summary>
    private bool firstFrameRender = false;
    /// <summary>
    /// Child indexes of the active front and back power-ups, set by createPowerUps and read by
    /// shootBall and cancelShoot.
    /// </summary>
    private int PUFrontIndex;
    private int PUBackIndex;
    public bool havePowerUpFront = true;
    public bool havePowerUpBack = false;
    /// <summary>
    /// One-shot guard so that gameEnd runs its body once per level; StartGame sets it again.
    /// </summary>
    private bool gameEndSwitch = true;
    

    /// <summary>
    /// Scratch list rebuilt for each generated line before it is pushed into arrayLines.
    /// </summary>
    private List<ObjInLigne> arraySingleLine;
    /// <summary>
    /// One List&lt;ObjInLigne&gt; per line, indexed by currentLine in createLine.
    /// </summary>
    private UnityScript.Lang.Array arrayLines;
    /// <summary>
    /// Pointer position in world space, written by mouseDown; mouseUp only shoots when its y is
    /// above 2.
    /// </summary>
    public Vector3 SceneMousePosition;
    public Vector2 mouseVector2;
    public bool mouseIsOut;

    /// <summary>
    /// Last circle-cast hit point; if a cast misses, the launcher keeps ending at the previous hit.
    /// </summary>
    private Vector2 endPos;
    private Vector2 worldPositionLauncher;
    public LayerMask layerMask;
    public Color color1;
    public Color color2;
    public SpriteRenderer fakeBallRenderer;
    /// <summary>
    /// Cleared at the start of shootBall and set by cancelShoot; the firing loop checks it before
    /// each ball.
    /// </summary>
    private bool shootIsCancel = false;
    public int counterNum;


    /// <summary>
    /// Subscribes to block-destroy events while enabled; OnDisable removes the same handler so no
    /// subscription outlives the object.
    /// </summary>
    public virtual void OnEnable()
    {
        EventManager.OnblockDestroy += OnblockDestroy;
    }

    public virtual void OnDisable()
    {
        EventManager.OnblockDestroy -= OnblockDestroy;
    }

    public virtual void OnblockDestroy()
    {
        if (StaticVariables.tempBlockDestroy >= 3)
        {
            
        }
    }

    public virtual void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Logs an app-open event and saves stats, prefs and quest progress. Start loads these values
    /// before it starts checkFrameRender, so the firstFrameRender gate stops anything being saved
    /// before it has been loaded.
    /// </summary>
    public virtual void OnApplicationPause()
    {
        if (firstFrameRender)
        {
            // Add an app opened event.
            FirebaseAnalytics.LogEvent(
                FirebaseAnalytics.EventAppOpen);
            StaticStats.saveStats();
            StaticVariables.setPrefs();
            QuestRow1.saveProgressQuest();
            QuestRow2.saveProgressQuest();
            QuestRow3.saveProgressQuest();
        }
            
    }

    /// <summary>
    /// Builds the whole level in arrayLines before play starts. Each line is a list of ObjInLigne
    /// entries with a type, HP, column slot and wall flag.
    /// </summary>
    public virtual void createBlocksInLevel()
    {
        UnityEngine.Random.InitState(0);
        // Seeding with the level number makes each level produce the same layout every time it is
        // played.
        UnityEngine.Random.InitState(StaticVariables.currentLevel);
        var currLigne = 0;
        var nbLine = StaticVariables.maxLine;
        arrayLines = new UnityScript.Lang.Array();

        var i = 0;

        // Bounds for how many objects a normal line holds.
        var arrayMinMaxLigne = new int[] {StaticRules.minAmountBlock, StaticRules.maxAmountBlock};

        var pourcentageSpare = StaticRules.percentChanceOfStrongBlock;
        var percentWall = StaticRules.percentAsWall;
        var percentBomb = StaticRules.percentAsBomb;
        var percentSpiral = StaticRules.percentSpiral;
        var percentAsShooting = StaticRules.percentAsShooting;

		
		// Builds one entry per line, so arrayLines ends up with maxLine lists.
		while(i < nbLine) {

			var tempHP = StaticVariables.baseBlockHP;
            // Strong-block roll: with baseBlockHP 20 and a multiplier roll of 2.0, tempHP becomes
            // 40; the cast drops any fraction.
            if (StaticVariables.Percent(pourcentageSpare))
                tempHP = (int) (tempHP * Random.Range(1.5f, StaticRules.maxMultiplier));

            // Six column slots, 0 to 5. Each slot is removed once used, so no two objects in a
            // line share a column.
            var arrayTile = new UnityScript.Lang.Array(new object[] {0, 1, 2, 3, 4, 5});
			// The int overload of Random.Range excludes the maximum, so bounds of 2 and 5 give 2,
			// 3 or 4 objects.
			var amountToCreate = Mathf.Floor(Random.Range(arrayMinMaxLigne[0],arrayMinMaxLigne[1]));
            arraySingleLine = new List<ObjInLigne>();
            var first = true;

            // On the power-up tutorial level the first line is a full row of six at 2.5 times base
            // HP; a base of 20 gives 50.
            if (StaticVariables.currentLevel == StaticRules.LevelShowPowerUpsInGameTuto && i == 0) {
                amountToCreate = 6;
                tempHP = (int) (StaticVariables.baseBlockHP * 2.5f);
            }

            // The last line holds only the boss. With six slots, Random.Range(0, 5) places it in
            // column 0 to 4.
            if (currLigne == nbLine - 1) {
                var posInTile = Random.Range(0, arrayTile.length - 1);
                var boss = new ObjInLigne("Boss", StaticVariables.baseBossHP, posInTile, false);
                arraySingleLine.Add(boss);
            } else {
                for (var a = 0; a < amountToCreate; a++) {
                    // Picks an index into the slots still free, so later picks draw from a
                    // shrinking list.
                    var position = Random.Range(0, arrayTile.length);
                    var asWall1 = StaticVariables.Percent(percentWall);
                    var posInTile = (int) arrayTile[position];
                    ObjInLigne objectLogic = null;
                    if ((currLigne == Mathf.Floor(nbLine/2) -1) && first != false) {
                        first = false;
                        objectLogic = new ObjInLigne("chest", StaticVariables.baseChestHP, posInTile, asWall1);
                        // tempHP switches to chest HP here, so every later object on this line
                        // also gets the chest's HP.
                        tempHP = StaticVariables.baseChestHP;
                    }else if (StaticVariables.Percent(percentBomb))
                        objectLogic = new ObjInLigne("bombBlock", tempHP, posInTile, asWall1);
                    else if (StaticVariables.Percent(percentSpiral))
                        objectLogic = new ObjInLigne("spiralBlock", tempHP, posInTile, asWall1);
                    else if (StaticVariables.Percent(percentAsShooting))
                        objectLogic = new ObjInLigne("shootingBlock", tempHP, posInTile, asWall1);
                    else
                        objectLogic = new ObjInLigne("Block",tempHP, posInTile, asWall1);

                    // If the chest was not placed, the kind comes from draws in sequence: bomb
                    // first, then spiral, then shooting, with plain Block as the fallback.
                    arraySingleLine.Add(objectLogic);
                    // Frees the used column so that the next object cannot land on it.
                    arrayTile.RemoveAt(position);
                }

                // Only incremented on non-boss lines, where it stays equal to i.
                currLigne++;
            }
			arrayLines.Push(arraySingleLine);
            i++;
		}

    }

    public virtual void initPowers()
    {
    }

    /// <summary>
    /// Chooses the chest tier for this level. Chests are wood until level 4. From then on silver
    /// and gold are drawn separately from remote chances, which default to 10 and 5, and gold is
    /// drawn last, so it overrides silver.
    /// </summary>
    public virtual void pickAChest()
    {
        string tempPickedChest = "wood";
        float chanceSilver = RemoteSettings.GetFloat("ChanceSilverChest", 10);
        float chanceGold = RemoteSettings.GetFloat("ChanceGoldChest", 5);
        if (StaticVariables.currentLevel > 3) {
            if (StaticVariables.Percent(chanceSilver))
                tempPickedChest = "silver";

            if (StaticVariables.Percent(chanceGold))
                tempPickedChest = "gold";
        }

        createChest.createChestContaint(tempPickedChest);
    }

    /// <summary>
    /// Shows the ball counter at the ball origin, fading it in over 2 seconds. It then plugs the
    /// front and back power-ups into their containers, recalculates each one's damage and
    /// deactivates it. A power-up whose inUse is 1 is copied onto the progress-bar card and its
    /// index is stored. If several are in use, the last one wins. Each card is hidden at once and
    /// fades in over 1 second only if a power-up was found.
    /// </summary>
    public virtual void createPowerUps()
    {
        counterBalls.DOFade(0f, 0f);
        counterBalls.DOFade(1f, 2f);
        counterBalls.SetText("x" + StaticVariables.currentBallAmount);
        var counterPosition = counterBalls.transform.parent.localPosition;
        counterPosition.x = StaticVariables.ballOrigine.x;
        counterPosition.y = StaticVariables.ballOrigine.y;
        counterBalls.transform.parent.localPosition = counterPosition;

        StaticVariables.plugPowerUp(frontPowerContainer.transform, "front");
        StaticVariables.plugPowerUp(backPowerContainer.transform, "back");
        havePowerUpFront = false;
        havePowerUpBack = false;
        UIprogressBarre.refPowerFront.GetComponent<CanvasGroup>().DOFade(0, 0);
        UIprogressBarre.refPowerBack.GetComponent<CanvasGroup>().DOFade(0, 0);

        for (var i = 0; i < frontPowerContainer.transform.childCount; i++) {
            var powerLogic = frontPowerContainer.transform.GetChild(i).gameObject
                .GetComponent<powerUpLogic>();
            powerLogic.powerUpRef.calculateDommage();
            if (powerLogic.powerUpRef.inUse == 1) {
                UIprogressBarre.refPowerFront.GetComponent<powerUpLogic>().powerUpRef = powerLogic.powerUpRef;
                havePowerUpFront = true;
                PUFrontIndex = i;
                UIprogressBarre.refPowerFront.GetComponent<TinyCard>().init();
            }

            powerLogic.desactivate();
        }

        for (var i = 0; i < backPowerContainer.transform.childCount; i++) {
            var powerLogic = backPowerContainer.transform.GetChild(i).gameObject
                .GetComponent<powerUpLogic>();
            powerLogic.powerUpRef.calculateDommage();
            if (powerLogic.powerUpRef.inUse == 1) {
                UIprogressBarre.refPowerBack.GetComponent<powerUpLogic>().powerUpRef = powerLogic.powerUpRef;
                havePowerUpBack = true;
                PUBackIndex = i;
                UIprogressBarre.refPowerBack.GetComponent<TinyCard>().init();
            }

            powerLogic.desactivate();
        }

        if (havePowerUpBack)
            UIprogressBarre.refPowerBack.GetComponent<CanvasGroup>().DOFade(1, 1);

        if (havePowerUpFront)
            UIprogressBarre.refPowerFront.GetComponent<CanvasGroup>().DOFade(1, 1);
    }

    /// <summary>
    /// Starts a level. It logs analytics and prepares the power-ups, base HP, floor, chest, layout
    /// and balls. It resets the per-level flags, waits 1 second, opens the progress bar and spawns
    /// the first line.
    /// </summary>
    public virtual IEnumerator StartGame()
    {
        SBanalytic.currentScreen("inGame");
        SBanalytic.customEvent("level","startLevel", StaticVariables.currentLevel);

        // Level 1 logs the tutorial start and level 5 logs its completion.
        if (StaticVariables.currentLevel == 1) {
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventTutorialBegin);
        }

        if (StaticVariables.currentLevel == 5) {
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventTutorialComplete);
        }


        createPowerUps();
        StaticVariables.updateBaseHP();
        floorCollisionScript.initStartGame();
        StaticVariables.tempStarCollected = 0;
        gameEndSwitch = true;
        pickAChest();
        // Total ball strength is (strength + 9) × ball count; strength 1 with 10 balls gives 100.
        // It is stored as the level's base block HP.
        StaticVariables.TotalBallStrengh = (StaticVariables.currentBallStreng + 9) * StaticVariables.currentBallAmount;
        StaticVariables.baseLevelBlockHP = StaticVariables.TotalBallStrengh;
        createBlocksInLevel();
        populateBall();
        initPowers();
        isOver = false;
        currentLine = 0;
        levelEnd = false;
        // The 1-second wait gives the camera tween started in openIt time to play before the first
        // line appears.
        yield return new WaitForSeconds(1);
		UIprogressBarre.openIt();
        StartCoroutine(createLine());
    }

    public virtual void initGameVisuals()
    {
        UIprogressBarre.closeIt();

    }

    /// <summary>
    /// Returns the scene to its home state. It hides the upgrade page, puts the camera at the home
    /// height and clears the containers. It also makes the floor and walls transparent at 1.5×
    /// scale, so openIt can fade them in and shrink them to 1.
    /// </summary>
    public virtual void initAll()
    {
        StaticLocation.UpgradePage.gameObject.SetActive(false);
        mainCamera.position = new Vector3(mainCamera.position.x,
            mainCameraHomeY, mainCamera.position.z);
        resetGameView();
        initGameVisuals();
        StaticLocation.floorSprite.DOFade(0f, 0f);
        StaticLocation.walls.DOFade(0f, 0f);
        StaticLocation.floorSprite.transform.DOScale(1.5f,0f);
        StaticLocation.walls.transform.DOScale(1.5f,0f);
        StaticLocation.UpdateUI();
    }

    /// <summary>
    /// Starts the game coroutine and, in the same frame, tweens the camera to the play height. The
    /// floor and walls fade in over the full duration but reach scale 1 in half of it.
    /// </summary>
    public virtual void openIt(float speed)
    {
        StartCoroutine(StartGame());
        mainCamera.DOMoveY(mainCameraGameY, speed, false).SetEase(Ease.InOutQuint);
        StaticLocation.floorSprite.DOFade(1f, speed);
        StaticLocation.walls.DOFade(1f, speed);
        StaticLocation.floorSprite.transform.DOScale(1, speed * 0.5f);
        StaticLocation.walls.transform.DOScale(1f, speed * 0.5f);
    }

    /// <summary>
    /// Clears the board twice, 0.1 seconds apart, while the camera returns to the home height and
    /// the home UI reopens.
    /// </summary>
    public virtual IEnumerator closeIt()
    {
        StartCoroutine(cleanUpContainer());
        mainCamera.DOMoveY(mainCameraHomeY, 1, false).SetEase(Ease.InOutQuint);
        homeUI.openUIHome();
        UIprogressBarre.closeIt();
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(cleanUpContainer());
    }

    /// <summary>
    /// Sends killMe to each existing ball, then spawns currentBallAmount new balls at the origin.
    /// Only the first is faded in, since all of them sit on the same spot.
    /// </summary>
    public virtual void populateBall()
    {
        foreach(Transform child in ballContainer.transform)
        {
            child.gameObject.SendMessage("killMe");
        }
        for (var i = 0; i < StaticVariables.currentBallAmount; i++)
        {
            var tempball = createBall();
            tempball.localPosition = StaticVariables.ballOrigine;
            if (i == 0)
                tempball.SendMessage("fadeIn");
        }
    }

    /// <summary>
    /// Despawns each temporary ball and spawns a fresh ball at the origin in its place, so the ball
    /// count is kept.
    /// </summary>
    public virtual void cleanUptempBall()
    {
        // Walked from the last child, as each one leaves the container.
        for (var i = tempBallContainer.transform.childCount - 1; i >= 0; i--)
        {
            var obj = tempBallContainer.transform.GetChild(i);
            obj.parent = StaticLocation.poolerGameObject.transform;
            PoolManager.Pools["objectPool"].Despawn(obj);
			var temp = createBall();
			temp.localPosition = StaticVariables.ballOrigine;
        }
    }

    /// <summary>
    /// Quits a level back to home. The flag is set before cancelShoot so that no new line starts.
    /// The board is then cleared in repeated passes 0.01 seconds apart to catch children left
    /// behind by earlier passes. The level is recorded as not won and the lose event is raised.
    /// </summary>
    public virtual IEnumerator backHome()
    {
        cancelTobackHome = true;
        cancelShoot();
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(cleanUpContainer());
        StaticVariables.lastLevelWin = 0;
        StartCoroutine(closeIt());
        EventManager.eventgameLoose();
    }

    /// <summary>
    /// Lose path. It runs once per level because of gameEndSwitch. It clears the board in repeated
    /// passes, adds the stars collected this level to the total, plays the game-over text and
    /// closes the level 2 seconds later.
    /// </summary>
    public virtual IEnumerator gameEnd()
    {
        if (gameEndSwitch)
        {
            gameEndSwitch = false;
            StartCoroutine(cleanUpContainer());
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(cleanUpContainer());
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(cleanUpContainer());
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(cleanUpContainer());
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(cleanUpContainer());
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(cleanUpContainer());
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(cleanUpContainer());
            StaticVariables.StarCollected = StaticVariables.tempStarCollected;
            StaticVariables.totalStars += StaticVariables.StarCollected;
            yield return new WaitForSeconds(1);
            StartCoroutine(cleanUpContainer());
            StaticVariables.lastLevelWin = 0;
            inLevelTextController.controller.playGameOver();
            yield return new WaitForSeconds(2);
            StartCoroutine(closeIt());
            EventManager.eventgameLoose();
        }
    }

    /// <summary>
    /// Forced end: blocks shooting and starts the lose path.
    /// </summary>
    public virtual void isEnd()
    {
        StaticVariables.canShoot = false;
        StartCoroutine(gameEnd());
    }
    /// <summary>
    /// Checks every object tagged block; if any one is below world y -7, the level is lost. isOver
    /// is only ever set here, never cleared.
    /// </summary>
    public virtual void checkIfEnd()
    {
        foreach (var block in GameObject.FindGameObjectsWithTag("block"))
        {
            if (!(block.transform.position.y >= -7))
                isOver = true;
        }

        if (isOver) {
            StaticVariables.canShoot = false;
            StartCoroutine(gameEnd());
        }
    }
    public virtual void checkForEmptyBlocks()
    {
    }

    /// <summary>
    /// Makes the first ball fully opaque and returns every active spiral ball to the pool. It needs
    /// at least one child in ballContainer, because GetChild(0) is read unconditionally.
    /// </summary>
    public virtual void cleanUpBalls()
    {
        Transform child = null;
        ballContainer.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
        // Walked from the last child, as each active one leaves the container.
        for (var i = StaticLocation.SpiralBallContainer.transform.childCount - 1; i >= 0; i--)
        {
            child = StaticLocation.SpiralBallContainer.transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                PoolManager.Pools["objectPool"].Despawn(child);
                child.parent = StaticLocation.poolerGameObject.transform;
            }
        }
    }

    /// <summary>
    /// Advances the board by one line. It clears leftover spiral balls over several short passes.
    /// Unless the level is over, it then spawns the objects of arrayLines[currentLine], slides
    /// every board object down one unit and re-enables shooting.
    /// </summary>
    public virtual IEnumerator createLine()
    {
        if (!isOver) EventManager.eventCanShoot();
        cleanUpBalls();
        yield return new WaitForSeconds(0.01f);
        cleanUpBalls();
        yield return new WaitForSeconds(0.01f);
        cleanUpBalls();
        yield return new WaitForSeconds(0.01f);
        cleanUpBalls();
        yield return new WaitForSeconds(0.01f);
        cleanUpBalls();
        if (!isOver)
        {
            activateUICTA();
            EventManager.eventNextLine();
            // Level 1 shows the aim tutorial on the first line and the waves tutorial on the
            // fourth; later levels play the intro text on the first line instead.
            if (StaticVariables.currentLevel == 1 && currentLine == 0)
                TutoController.showTutorial("aim", new Vector3(0, 0, 0));

            if (StaticVariables.currentLevel > 1  && currentLine == 0)
                inLevelTextController.controller.playIntroLevel();

            if (StaticVariables.currentLevel == 1 && currentLine == 3)
                TutoController.showTutorial("waves", new Vector3(0, 0, 0));

			UIprogressBarre.updateDots(currentLine);
			
			// When the board has been cleared mid-level, a 1-second pause comes before the next
			// line drops.
			if (worldContainer.transform.childCount == 0 && currentLine != 0 && currentLine < StaticVariables.maxLine)
				yield return new WaitForSeconds(1);
				
			if (currentLine == StaticVariables.maxLine - 2)
			{
			    levelEnd = true;
    			if (worldContainer.transform.childCount == 0)
    				++currentLine;
			}
			
			
			// Guards the index; past the last line nothing spawns and existing objects just move
			// down.
			if (arrayLines.length > currentLine)
			{
				var line = arrayLines[currentLine] as List<ObjInLigne>;
				for (var i = 0; i < line.Count; i++)
				{
				    if (!levelEnd) {
				        if (line[i].typeOf == "Block")
							createBlock("Block",line[i].position,line[i].HP, line[i].asWall);
				        
				        if (line[i].typeOf == "spiralBlock") {
				            // Spiral blocks take HP from the ball count, not from the layout; 10
				            // balls give a value from 5 to 15.
				            var SpiralNeed = (int) Random.Range(StaticVariables.currentBallAmount * 0.5f, StaticVariables.currentBallAmount * 1.5f);
							createBlock("spiralBlock", line[i].position, SpiralNeed,line[i].asWall);
				        }

				        if (line[i].typeOf == "bombBlock")
							createBlock("bombBlock", line[i].position,line[i].HP,line[i].asWall);
				        
				        if (line[i].typeOf == "shootingBlock")
							createBlock("shootingBlock",line[i].position,line[i].HP,line[i].asWall);
						
						if (line[i].typeOf == "chest")
					        createObj("IngameChest",line[i].position,line[i].HP, line[i].asWall);
				        
				    } 
						
			        
					// The boss spawns even after levelEnd is set; its local y is forced to 0 after
					// createBlock placed it at 1.
					if (line[i].typeOf == "Boss")
					{
					    inLevelTextController.controller.playBossLine();
						var boss = createBlock ("Boss1",line[i].position, line[i].HP, false);
                        boss.localPosition = new Vector3(boss.localPosition.x, 0, boss.localPosition.z);
					}
						
					
				}
				
			}

            StaticLocation.SoundManager.SFX_wooshNextLine();
			// Every board object moves down one unit over 0.5 seconds, making room for the line
			// just spawned at y 1.
			foreach(Transform child in worldContainer.transform)
            {
				child.DOMoveY(child.position.y - 1, 0.5f, false);
			}
            // Advances before checkWin, which needs currentLine to be past maxLine.
            currentLine++;
            StaticVariables.currentLine = currentLine;
            StaticVariables.canShoot = true;
            checkWin();
            StaticVariables.totalBlockIn = worldContainer.transform.childCount;
			
		}
		
    }

    /// <summary>
    /// Win requires both that all lines have been passed and that the board is empty; with maxLine
    /// 10, currentLine must be 11 or more. Returns true when it starts LevelWin.
    /// </summary>
    public virtual bool checkWin()
    {
        var win = false;
        if (currentLine > StaticVariables.maxLine && worldContainer.transform.childCount == 0)
        {
            StartCoroutine(LevelWin());
            win = true;
        }

        return win;
    }

    public virtual void openRewardPage()
    {
        UIrewardPage.openIt();
    }

    /// <summary>
    /// Win path. It marks the level won, raises the reward event and clears the board in passes 0.2
    /// seconds apart. It then moves to the next level, so the EndLevel analytics event carries the
    /// new level number. It opens the reward page, adds the stars and closes the level after 2
    /// seconds.
    /// </summary>
    public virtual IEnumerator LevelWin()
    {
        StaticVariables.lastLevelWin = 1;
        EventManager.eventOpenRewardPage();
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(cleanUpContainer());
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(cleanUpContainer());
        StaticVariables.currentLevel++;
        StaticVariables.LevelSinceUpdate++;
        openRewardPage();
        SBanalytic.customEvent("level","EndLevel", StaticVariables.currentLevel);
        StaticVariables.canShoot = false;
        StaticVariables.StarCollected = StaticVariables.tempStarCollected;
        StaticVariables.totalStars += StaticVariables.StarCollected;
        yield return new WaitForSeconds(2);
        StartCoroutine(closeIt());
    }

    /// <summary>
    /// Spawns a pooled object by type name and copies HP and the wall flag onto the component for
    /// that type; shootingBlock uses BlockClass, and Boss1 gets HP only. It parents the object to
    /// the board at the given column and y 1, and only then sends init, so the object starts with
    /// its values and position already set.
    /// </summary>
    public virtual Transform createBlock(string type, float positionX, int HP, bool asWall)
    {
        var Block = PoolManager.Pools["objectPool"].Spawn(type);
        if (asWall)
            Block.gameObject.SendMessage("activateWall");
        
        if (type == "spiralBlock")
        {
            var blockLogics = Block.gameObject.GetComponent<spiralBlockClass>();
            blockLogics.HP = HP;
            blockLogics.asWall = asWall;
        }

        if (type == "bombBlock")
        {
            var blockLogics = Block.gameObject.GetComponent<BombBlockClass>();
            blockLogics.HP = HP;
            blockLogics.asWall = asWall;
        }

        if (type == "Block")
        {
            var blockLogics = Block.gameObject.GetComponent<BlockClass>();
            blockLogics.HP = HP;
            blockLogics.asWall = asWall;
        }

        if (type == "shootingBlock")
        {
            var blockLogics = Block.gameObject.GetComponent<BlockClass>();
            blockLogics.HP = HP;
            blockLogics.asWall = asWall;
        }

        if (type == "Boss1")
        {
            var blockLogics = Block.gameObject.GetComponent<BossClass>();
            blockLogics.HP = HP;
        }


        Block.parent = worldContainer.transform;
        Block.localPosition = new Vector3(positionX, 1, 0);
        Block.gameObject.SendMessage("init");
        return Block;
    }

    /// <summary>
    /// Spawns a chest from the pool, sets its HP on chestInGame, places it like a block at y 1 and
    /// sends init.
    /// </summary>
    public virtual void createObj(string type, float positionX, int HP, bool asWall)
    {
        var Obj = PoolManager.Pools["objectPool"].Spawn(type);
        var blockLogics = Obj.gameObject.GetComponent<chestInGame>();
        blockLogics.HP = HP;
        Obj.parent = worldContainer.transform;
        Obj.localPosition = new Vector3(positionX, 1, 0);
        Obj.gameObject.SendMessage("init");
    }

    /// <summary>
    /// Spawns a ball into ballContainer with the current ball strength and initialises it; the
    /// caller sets the position.
    /// </summary>
    public virtual Transform createBall()
    {
        var ball = PoolManager.Pools["objectPool"].Spawn("ballBase");
        ball.parent = ballContainer.transform;
        var ballLogic = ball.GetComponent<ballScript>();
        ballLogic.ballPower = StaticVariables.currentBallStreng;
        ball.gameObject.SendMessage("init");
        return ball;
    }

    /// <summary>
    /// Start-up order: tweens are set up, then the power-up dictionary, prefs, stats and quest
    /// checks are loaded before initAll builds the home view. The frame check starts last.
    /// </summary>
    public virtual void Start()
    {
        DOTween.Init(false, true, DG.Tweening.LogBehaviour.ErrorsOnly);
        StaticVariables.createPowerUpsDic();
        StaticVariables.getPrefs();
        StaticStats.getStats();
        QuestRow1.CheckQuest();
        QuestRow2.CheckQuest();
        QuestRow3.CheckQuest();
        initAll();
        StartCoroutine(checkFrameRender());
    }

    /// <summary>
    /// Waits for the end of the first frame, opens the save gate, then applies the sound setting,
    /// where MasterSound 0 means off.
    /// </summary>
    public virtual IEnumerator checkFrameRender()
    {
        yield return new WaitForEndOfFrame();
        firstFrameRender = true;
        if (StaticVariables.MasterSound == 0)
        {
            StaticLocation.SoundManager.TurnOFF();
        }
        else
        {
            StaticLocation.SoundManager.TurnON();
        }
    }

    /// <summary>
    /// Empties the board and the ball container. Each board object gets killMe and is moved under
    /// the pooler, one every 0.01 seconds. Each ball is moved under the pooler and despawned after
    /// the end of the frame.
    /// </summary>
    public virtual IEnumerator cleanUpContainer()
    {
        foreach(Transform child in worldContainer.transform)
        {
            child.gameObject.SendMessage("killMe");
            child.parent = StaticLocation.poolerGameObject.transform;
            yield return new WaitForSeconds(0.01f);
        }
        foreach(Transform child in ballContainer.transform)
        {
            child.parent = StaticLocation.poolerGameObject.transform;
            yield return new WaitForEndOfFrame();
            PoolManager.Pools["objectPool"].Despawn(child);
        }
    }

    /// <summary>
    /// After 0.2 seconds, moves the children of the given container under poolRef.
    /// </summary>
    public virtual IEnumerator moveObjTo(GameObject container)
    {
        yield return new WaitForSeconds(0.2f);
        for (var i = 0; i < container.transform.childCount; i++)
        {
            var obj = container.transform.GetChild(i);
            obj.parent = poolRef;
        }
    }

    /// <summary>
    /// Starts a board cleanup and resets the launcher colour at once, using a zero-length tween.
    /// </summary>
    public virtual void resetGameView()
    {
        StartCoroutine(cleanUpContainer());
        launcher.DOColor(new DG.Tweening.Color2(Color.white, Color.white), new DG.Tweening.Color2(Color.black, Color.black), 0);
    }

    public virtual void mouseClick()
    {
    }

    /// <summary>
    /// Release: the camera returns to the play zoom. The shot fires only if the pointer was above y
    /// 2. Otherwise the launcher and marker fade back to black faster and no shot is taken.
    /// </summary>
    public virtual void mouseUp()
    {
        if (StaticVariables.canShoot)
        {
			mainCameraObj.DOOrthoSize(mainCameraFOVInt,0.5f);
            if (SceneMousePosition.y > 2)
            {
                launcher.DOColor(new DG.Tweening.Color2(Color.white, Color.white), new DG.Tweening.Color2(Color.black, Color.black),0.5f);
                fakeBallRenderer.DOColor(Color.black,0.5f);
                StartCoroutine(shootBall());
            }
            else
            {
                launcher.DOColor(new DG.Tweening.Color2(Color.white, Color.white), new DG.Tweening.Color2(Color.black, Color.black), 0.2f);
                fakeBallRenderer.DOColor(Color.black,0.2f);
            }
            
        }
    }
    /// <summary>
    /// Aims while shooting is allowed. The camera zooms out when the pointer is outside x -0.9 to
    /// 5.5. The shot starts at the ball origin, raised by the ball container's y. The direction to
    /// the pointer is normalised, and a 0.07-radius circle cast along it finds where the first
    /// bounce lands for the marker and launcher line.
    /// </summary>
    public virtual void mouseDown()
    {
        if (StaticVariables.canShoot)
        {
			SceneMousePosition = UnityEngine.Camera.main.ScreenToWorldPoint(Input.mousePosition);
			UIprogressBarre.closeSmallUI();
            mousePosition.x = SceneMousePosition.x;
            mousePosition.y = SceneMousePosition.y;
            if (mousePosition.x < -0.9f || mousePosition.x > 5.5f)
            {
                mainCameraObj.DOOrthoSize(mainCameraFOVGame,0.5f);
            }
                
            else
                mainCameraObj.DOOrthoSize(mainCameraFOVInt,0.5f);
            
            var posVector = new Vector2(StaticVariables.ballOrigine.x,
                StaticVariables.ballOrigine.y + ballContainer.transform.position.y);
            var shootVector = mousePosition - posVector;
            var distance = shootVector.magnitude;
            shootVector /= distance;
            // 512 + 1 sets bits 9 and 0, so the cast hits only colliders on layers 0 and 9.
            layerMask = 512 + 1;
            var hit = Physics2D.CircleCast( posVector,0.07f,shootVector, Mathf.Infinity, layerMask);
			if(hit)
			{
				fakeBall.transform.position = hit.point;
				endPos = hit.point;
			}
            // Both launcher points use z -10.
            launcher.SetPosition(0, new Vector3(posVector.x, posVector.y,-10));
            launcher.SetPosition(1, new Vector3(endPos.x, endPos.y,-10));
            fakeBallRenderer.DOColor(color1,0.2f);
			launcher.DOColor(new DG.Tweening.Color2(Color.black, Color.black), new DG.Tweening.Color2(color1, color2),0.2f);
		}
    }

    public virtual void mouseOut()
    {
    }

    public virtual void mouseEnter()
    {
    }

    public virtual void Update()
    {
		// Adds frame time to the play-time stat every frame.
		StaticStats.totalTime +=Time.deltaTime; 
    }

    /// <summary>
    /// Enables the line and bomb attack buttons. shootBall disables them during a volley, and
    /// cancelShoot and createLine turn them back on.
    /// </summary>
    public virtual void activateUICTA()
    {
        UIprogressBarre.lineAttack.interactable = true;
        UIprogressBarre.BombAttack.interactable = true;
    }

    public virtual void deactivateUICTA()
    {
        UIprogressBarre.lineAttack.interactable = false;
        UIprogressBarre.BombAttack.interactable = false;
    }

    /// <summary>
    /// Stops a volley. Each ball loses its collider and velocity and turns kinematic. It bounces
    /// down to the floor height over 0.5 seconds, then slides to the origin x. Active power-ups are
    /// deactivated, and a new line starts unless backHome set cancelTobackHome.
    /// </summary>
    public virtual void cancelShoot()
    {
        shootIsCancel = true;
        activateUICTA();
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            var collider = ballContainer.transform.GetChild(i).gameObject.GetComponent<CircleCollider2D>();
            collider.enabled = false;
            var rigidbody = ballContainer.transform.GetChild(i).gameObject.GetComponent<Rigidbody2D>();
            rigidbody.isKinematic = true;
            rigidbody.velocity = new Vector2(0,0);
            ballContainer.transform.GetChild(i).DOLocalMoveY(StaticVariables.FloorY, 0.5f, false).SetEase(Ease.OutBounce);
            ballContainer.transform.GetChild(i).DOLocalMoveX(StaticVariables.ballOrigine.x, 0.5f, false).SetEase(Ease.InOutQuint).SetDelay(0.5f);
        }
        powerUpLogic PULogic = null;
        if (havePowerUpFront)
        {
           PULogic = frontPowerContainer.transform.GetChild(PUFrontIndex).GetComponent<powerUpLogic>();
           PULogic.desactivate();
        }

        if (havePowerUpBack)
        {
            PULogic = backPowerContainer.transform.GetChild(PUBackIndex).GetComponent<powerUpLogic>();
            PULogic.desactivate();
        }


        if (cancelTobackHome)
            cancelTobackHome = false;
        else
            StartCoroutine(createLine());
    }

    /// <summary>
    /// Fires one volley. The front power-up goes first when present, then each ball one ballDelay
    /// apart along the same normalised direction used in mouseDown, then the back power-up. Each
    /// step waits its delay, so cancelShoot can stop the volley between balls.
    /// </summary>
    public virtual IEnumerator shootBall()
    {
        EventManager.eventCanNotShoot();
        StaticVariables.resetBlockStats();
        deactivateUICTA();
        shootIsCancel = false; 
		var counterPosition = counterBalls.transform.parent.localPosition;
		counterPosition.x = StaticVariables.ballOrigine.x;
		counterPosition.y = StaticVariables.ballOrigine.y;
		counterBalls.transform.parent.localPosition = counterPosition;
		floorCollisionScript.init();
        StaticVariables.canShoot = false;
        var translateVectorShoot = new Vector2(StaticVariables.ballOrigine.x,
            StaticVariables.ballOrigine.y + ballContainer.transform.position.y);
        var shootVector = mousePosition - translateVectorShoot;
        var distance = shootVector.magnitude;
        shootVector /= distance;
        StaticVariables.vectorShoot = shootVector;
        powerUpLogic PULogic = null;
        var shootLocalPosition = StaticVariables.ballOrigine;
        StaticVariables.addFloorCollision = 0;
        if (havePowerUpFront)
        {
            PULogic = frontPowerContainer.transform.GetChild(PUFrontIndex).GetComponent<powerUpLogic>();
            StaticVariables.addFloorCollision += PULogic.powerUpRef.addFloorCollision;
            PULogic.activate();
            PULogic.calculateDommage();
            PULogic.gameObject.transform.localPosition = StaticVariables.ballOrigine;
            // Records where the balls sit before firing, so the power-up can read it.
            StaticVariables.ballsLocalPosition = ballContainer.transform.GetChild(0).transform.localPosition;
            PULogic.fireIt();
            yield return new WaitForSeconds(StaticVariables.ballDelay);
        }
        
		StaticVariables.ballCount = ballContainer.transform.childCount;
        // The shootIsCancel check runs before every ball, so a cancel mid-volley stops any more
        // launches.
        for (var i = 0; i < StaticVariables.currentBallAmount; i++)
            if (!shootIsCancel)
            {
                StaticStats.ballThrow++;
                counterBalls.DOFade(1f, 0.2f);
                    var ballCollider = ballContainer.transform.GetChild(i).gameObject
                    .GetComponent<CircleCollider2D>();
                ballCollider.enabled = true;
                // Counter text shows the balls still to fire: with 5 balls the first shot shows x5
                // and the last x1. The counter fades out when counterNum reaches 1.
                counterNum = ballContainer.transform.childCount - i;
                counterBalls.SetText("x" + (StaticVariables.currentBallAmount - i));
                if (counterNum == 1)
                    counterBalls.DOFade(0f, 1f);
                var tempball = ballContainer.transform.GetChild(i);
                tempball.transform.localPosition = shootLocalPosition;
                tempball.SendMessage("fadeIn");
                tempball.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                tempball.gameObject.GetComponent<Rigidbody2D>().AddForce(shootVector * StaticVariables.ballForce);
                yield return new WaitForSeconds(StaticVariables.ballDelay);
            }
        StaticVariables.ballsShoot++;
        yield return new WaitForSeconds(StaticVariables.ballDelay);
        // Publishes whether the volley was cancelled. The back power-up fires only after a volley
        // that was not cancelled.
        StaticVariables.shootIsCancel = shootIsCancel;
        if (!shootIsCancel && havePowerUpBack)
        {
            PULogic = backPowerContainer.transform.GetChild(PUBackIndex).GetComponent<powerUpLogic>();
            StaticVariables.addFloorCollision += PULogic.powerUpRef.addFloorCollision;
            PULogic.activate();
            PULogic.calculateDommage();
            PULogic.gameObject.transform.localPosition = shootLocalPosition;
            StaticVariables.ballsLocalPosition = ballContainer.transform.GetChild(0).transform.localPosition;
            PULogic.fireIt();
        }
    }

    /// <summary>
    /// Stores the launcher's world position as a 2D point.
    /// </summary>
    public virtual void Main()
    {
        worldPositionLauncher = new Vector2(launcher.transform.position.x, launcher.transform.position.y);
    }
}
