/*
 * Gives global static access to scene objects and components found by name. The fields are filled
 * when the class is first touched, so every named object must already exist then; a missing one
 * leaves a null field or throws during type initialization. grid and Grid2 both resolve to the
 * same backGrid component. PUDescription has no initializer and stays null until something assigns
 * it.
 */
using UnityEngine;

public class StaticLocation : MonoBehaviour
{

    public static GameObject GemsUI = GameObject.Find("gemsUITop");
    public static GameObject GoldUI = GameObject.Find("goldUITop");
    public static VectorGrid grid = (VectorGrid)(GameObject.Find("backGrid").GetComponent("VectorGrid"));
    public static VectorGrid Grid1 = (VectorGrid)GameObject.Find("GridStatic").GetComponent("VectorGrid");
    public static VectorGrid Grid2 = (VectorGrid)GameObject.Find("backGrid").GetComponent("VectorGrid");
    public static topUI TopMenuUI = GameObject.Find("TopMenuUI").GetComponent<topUI>();
    public static upgradeCard UpgradePage = GameObject.Find("UIUpdate1Card").GetComponent<upgradeCard>();
    public static GameObject PUDescription;
    public static GameObject SpiralBallContainer = GameObject.Find("SpiralBallContainer");
    public static gameManager gameManager = GameObject.Find("main").GetComponent<gameManager>();
    public static floorCollision floor = GameObject.Find("Floor").GetComponent<floorCollision>();
    public static Transform collisionContainer = GameObject.Find("wallCollisionContainer").transform;
    public static int CollisionNeeded;
    public static GameObject UiprogressInGame = GameObject.Find("UIProgressInGame");
    public static GameObject poolerGameObject = GameObject.Find("ObjectPooler");
    public static GameObject Grid1GO = GameObject.Find("GridStatic");
    public static GameObject Grid2GO = GameObject.Find("backGrid");
    public  static SpriteRenderer walls = (SpriteRenderer)GameObject.Find("walls").gameObject.GetComponent("SpriteRenderer");
    public static SpriteRenderer floorSprite = (SpriteRenderer)GameObject.Find("Floor").gameObject.GetComponent("SpriteRenderer");
    public static Transform Trans_StarCounter = GameObject.Find("starCounterPanel").gameObject.transform;
    public static audioManager SoundManager = GameObject.Find("audioManager").GetComponent<audioManager>();



    public static void UpdateUI()
    {
        // "n0" adds group separators and no decimals; in an English culture 12345 shows as
        // "12,345".
        StaticLocation.TopMenuUI.LevelCount.SetText(StaticVariables.currentLevel.ToString("n0"));
        StaticLocation.TopMenuUI.GoldCount.SetText(StaticVariables.currentGold.ToString("n0"));
        StaticLocation.TopMenuUI.GemCount.SetText(StaticVariables.currentGem.ToString("n0"));
    }
  

    public static void checkFloorCollision()
    {

        // The floor resets only on an exact match. With 5 balls and 1 extra collision, it resets
        // when floorCollisionAmount is exactly 6 and not at 7.
        CollisionNeeded = StaticVariables.ballCount + StaticVariables.addFloorCollision;
        if (CollisionNeeded == StaticVariables.floorCollisionAmount)
            floor.resetMe();
    }
}
