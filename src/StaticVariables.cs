/*
 * Holds the game's global state as static fields: saved player progress, tutorial flags, the eight
 * power-ups, per-level tables and the values of the level and shot in progress. createPowerUpsDic
 * builds the power-ups, and DommagePerlevelArray must be loaded first because each power-up works
 * out its damage from it. getPrefs then loads saved values into the power-ups, and setPrefs writes
 * everything back to PlayerPrefs. Other scripts read and change these fields directly and call
 * setPrefs to keep a change. The helpers cover paying in gold or gems, random chances, the average
 * card level and block hit points.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class StaticVariables : MonoBehaviour
{
	// Player state, saved by setPrefs
	public static int currentLevel = 1;
	public static int currentGold;
	public static int currentGem;
	public static int currentBallAmount = 10;
	public static int currentBallStreng = 1;
	public static int MasterSound = 1;
	public static int totalStars;
	public static int LevelSinceUpdate;
	public static int isFirstLaunch;
	public static int lastLeveltryBaseHP;

	public static int Tuto_blockClose;
	public static int Tuto_blockWall;
	public static int Tuto_bomb;
	public static int Tuto_chest;
	public static int Tuto_shooting;
	/// <summary>
	/// Key names under which setPrefs and getPrefs keep the matching Tuto_ flags.
	/// </summary>
	public static string PrefTuto_blockClose = "PrefTuto_blockClose";
	public static string PrefTuto_blockWall = "PrefTuto_blockWall";
	public static string PrefTuto_bomb = "PrefTuto_bomb";
	public static string PrefTuto_chest = "PrefTuto_chest";
	public static string PrefTuto_shooting = "PrefTuto_shooting";

	/// <summary>
	/// Filled by createPowerUpsDic; each list and its dictionary hold the same objects, keyed by
	/// namePower, so a change made through one is seen through the other.
	/// </summary>
	public static List<powerUp> powerFrontList;
	public static List<powerUp> powerBacklist;
	public static Dictionary<string, powerUp> powerFrontDic;
	public static Dictionary<string, powerUp> powerBackDic;

	// Tables of ProgressCurves, one entry per level 0 to 99
	public static Array GoldPerlevelArray;
	public static Array CardPerlevelArray;
	public static Array BallProgressionPrice;
	public static Array DommagePerlevelArray;
	public static Gradient BlockcolorGradient;

	// The level being played
	public static int maxLine = 10;
	public static int maxFloorHP;
	public static int baseBlockHP;
	public static int baseBossHP;
	public static int baseChestHP;
	public static int baseLevelBlockHP;
	public static int TotalBallStrengh;
	public static int currentLine;
	public static int totalBlockIn;
	/// <summary>
	/// RewardPageUI passes this to chestUI.init when it shows a chest.
	/// </summary>
	public static string CurrentChestType = "wood";
	public static int lastLevelWin;
	public static int StarCollected;
	public static int tempStarCollected;

	// Shooting; ballOrigine is local to the ball container and rests on the floor line FloorY
	public static bool canShoot;
	public static float FloorY = 0f;
	public static Vector3 ballOrigine = new Vector3(2.5f, 0f, 0f);
	public static Vector3 ballsLocalPosition;
	public static Vector2 vectorShoot;
	public static float ballForce = 20f;
	public static float ballDelay = 0.1f;
	public static int ballCount;
	public static int ballsShoot;
	public static int tempBallcount;
	public static int addFloorCollision;
	public static int floorCollisionAmount;
	public static bool shootIsCancel;
	public static bool isRightPowerShoot;
	public static int tempBlockHit;
	public static int tempBlockDestroy;

	public static bool tuto_powerUpPaid;
	public static float ShopScrollTo = 1f;

	public static void createPowerUpsDic()
	{
		powerFrontList = new List<powerUp>();
		powerBacklist = new List<powerUp>();
		powerFrontDic = new Dictionary<string, powerUp>();
		powerBackDic = new Dictionary<string, powerUp>();
		// Four per side, named F1 to F4 and B1 to B4 with indexes 0 to 3.
		for (int i = 0; i < 4; i++)
		{
			powerUp front = new powerUp("F" + (i + 1), 0, 0, i);
			powerFrontList.Add(front);
			powerFrontDic[front.namePower] = front;
			powerUp back = new powerUp("B" + (i + 1), 0, 0, i);
			powerBacklist.Add(back);
			powerBackDic[back.namePower] = back;
		}
	}

	public static void plugPowerUp(Transform container, string side)
	{
		// Any side other than "front" gets the back list.
		List<powerUp> list = side == "front" ? powerFrontList : powerBacklist;
		// Child i gets list[i], so the children's order decides which card shows which power-up,
		// and the container needs no more than four children.
		for (int i = 0; i < container.childCount; i++)
			container.GetChild(i).GetComponent<powerUpLogic>().powerUpRef = list[i];
	}

	public static void setPrefs()
	{
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("currentGold", currentGold);
		PlayerPrefs.SetInt("currentGem", currentGem);
		PlayerPrefs.SetInt("currentBallAmount", currentBallAmount);
		PlayerPrefs.SetInt("currentBallStreng", currentBallStreng);
		PlayerPrefs.SetInt("MasterSound", MasterSound);
		PlayerPrefs.SetInt("totalStars", totalStars);
		PlayerPrefs.SetInt("LevelSinceUpdate", LevelSinceUpdate);
		PlayerPrefs.SetInt("isFirstLaunch", isFirstLaunch);
		PlayerPrefs.SetInt("lastLeveltryBaseHP", lastLeveltryBaseHP);
		PlayerPrefs.SetInt(PrefTuto_blockClose, Tuto_blockClose);
		PlayerPrefs.SetInt(PrefTuto_blockWall, Tuto_blockWall);
		PlayerPrefs.SetInt(PrefTuto_bomb, Tuto_bomb);
		PlayerPrefs.SetInt(PrefTuto_chest, Tuto_chest);
		PlayerPrefs.SetInt(PrefTuto_shooting, Tuto_shooting);
		// Each power-up supplies its own key names, for example PrefF1card for F1's card count.
		foreach (powerUp p in allPowerUps())
		{
			PlayerPrefs.SetInt(p.PrefCardAmount, p.cardAmount);
			PlayerPrefs.SetInt(p.PrefCurrentLevel, p.currentLevel);
			PlayerPrefs.SetInt(p.PrefisInUse, p.inUse);
			PlayerPrefs.SetInt(p.PrefisNew, p.isNew);
		}
	}

	/// <summary>
	/// Every value is assigned, missing keys taking the first-launch values.
	/// </summary>
	public static void getPrefs()
	{
		currentLevel = PlayerPrefs.GetInt("currentLevel", 1);
		currentGold = PlayerPrefs.GetInt("currentGold");
		currentGem = PlayerPrefs.GetInt("currentGem");
		currentBallAmount = PlayerPrefs.GetInt("currentBallAmount", 10);
		currentBallStreng = PlayerPrefs.GetInt("currentBallStreng", 1);
		MasterSound = PlayerPrefs.GetInt("MasterSound", 1);
		totalStars = PlayerPrefs.GetInt("totalStars");
		LevelSinceUpdate = PlayerPrefs.GetInt("LevelSinceUpdate");
		isFirstLaunch = PlayerPrefs.GetInt("isFirstLaunch");
		lastLeveltryBaseHP = PlayerPrefs.GetInt("lastLeveltryBaseHP");
		Tuto_blockClose = PlayerPrefs.GetInt(PrefTuto_blockClose);
		Tuto_blockWall = PlayerPrefs.GetInt(PrefTuto_blockWall);
		Tuto_bomb = PlayerPrefs.GetInt(PrefTuto_bomb);
		Tuto_chest = PlayerPrefs.GetInt(PrefTuto_chest);
		Tuto_shooting = PlayerPrefs.GetInt(PrefTuto_shooting);
		// The levels are loaded before calculateDommage so the damage matches the saved level; a
		// missing key reads as 0.
		foreach (powerUp p in allPowerUps())
		{
			p.cardAmount = PlayerPrefs.GetInt(p.PrefCardAmount);
			p.currentLevel = PlayerPrefs.GetInt(p.PrefCurrentLevel);
			p.inUse = PlayerPrefs.GetInt(p.PrefisInUse);
			p.isNew = PlayerPrefs.GetInt(p.PrefisNew);
			p.calculateDommage();
		}
	}

	static List<powerUp> allPowerUps()
	{
		// Builds a new list, front power-ups first and then back, so a caller that changes it
		// leaves the stored lists alone.
		List<powerUp> all = new List<powerUp>(powerFrontList);
		all.AddRange(powerBacklist);
		return all;
	}

	/// <summary>
	/// One draw per call, so a seeded level layout stays the same; a chance of 0 or below is never
	/// true.
	/// </summary>
	public static bool Percent(float chance)
	{
		// One float draw in [0, 100): for example, a chance of 25 is true when the draw is below
		// 25, about one time in four.
		return Random.Range(0f, 100f) < chance;
	}

	public static bool PayInGold(int price)
	{
		// Having exactly enough is allowed: with 50 gold, a price of 50 returns true and leaves 0,
		// while a price of 60 returns false and leaves the gold unchanged.
		if (currentGold < price) return false;
		currentGold -= price;
		return true;
	}

	public static bool PayInGem(int price)
	{
		if (currentGem < price) return false;
		currentGem -= price;
		return true;
	}

	/// <summary>
	/// Average level of the power-ups at level 1 or more (0 when none), kept inside the 100-entry
	/// tables it indexes.
	/// </summary>
	public static int CalculateAverageCardLevel(bool useBall)
	{
		int sum = 0;
		int count = 0;
		foreach (powerUp p in allPowerUps())
		{
			if (p.currentLevel > 0)
			{
				sum += p.currentLevel;
				count++;
			}
		}
		if (useBall)
		{
			sum += currentBallStreng;
			count++;
		}
		// Integer division truncates: with power-up levels 3 and 4 and ball strength 2 under
		// useBall, sum 9 / count 3 gives 3.
		return count == 0 ? 0 : Mathf.Clamp(sum / count, 0, 99);
	}

	/// <summary>
	/// A block takes the player's whole volley (balls x (strength + 9)) scaled by the level's
	/// difficulty; the chest takes 3 blocks' worth and the boss 10.
	/// </summary>
	public static void updateBaseHP()
	{
		// The rules are refreshed first so that difficulty and maxFloorHP are current.
		StaticRules.getRules();
		maxFloorHP = StaticRules.maxFloorHP;
		// For example, 10 balls at strength 1 with difficulty 0.5 give 10 x 10 x 0.5 = 50, so the
		// chest gets 150 and the boss 500; the cast truncates and the floor is 1.
		baseBlockHP = Mathf.Max(1, (int)(currentBallAmount * (currentBallStreng + 9) * StaticRules.difficulty));
		baseChestHP = baseBlockHP * 3;
		baseBossHP = baseBlockHP * 10;
	}

	public static void FblockHit()
	{
		// These counters keep climbing until resetBlockStats sets them back to zero.
		tempBlockHit++;
	}

	public static void FblockDestroy()
	{
		tempBlockDestroy++;
	}

	public static void resetBlockStats()
	{
		tempBlockHit = 0;
		tempBlockDestroy = 0;
	}

	public static Color Color255(float r, float g, float b, float a)
	{
		// Turns 0 to 255 channels into Unity's 0 to 1 range: 255, 128, 0, 255 becomes about 1,
		// 0.502, 0, 1.
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}
}
