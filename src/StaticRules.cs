/*
 * Holds game-wide tuning values as static fields and rewrites them from the current level.
 * getRules reads StaticVariables.currentLevel, first calls GetNextBlock to find which special
 * block unlocks soonest, then picks one level band and overwrites block counts, special-block
 * percentages, chest reward ranges, floor HP and difficulty. The field initialisers are only
 * defaults, so anything read before getRules runs shows those values. In every band above level 2
 * the Daily ranges are copied from the Silver ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public class StaticRules : MonoBehaviour
{
	/// <summary>
	/// Set by each band of getRules, rising from 0.5 at levels up to 2 to 1.3 above level 150.
	/// </summary>
	public static float difficulty;
	/// <summary>
	/// Assigned 3 on every getRules call, whatever the level.
	/// </summary>
	public static float maxDifficulty;

	/// <summary>
	/// Both arrays are rebuilt on each GetNextBlock call, and index i in BlocksArray (an unlock
	/// level) pairs with index i in TextBlockArray (its label).
	/// </summary>
	public static Array BlocksArray;
	public static Array TextBlockArray;

	/// <summary>
	/// GetNextBlock's loop counter and scratch values are static, so they are shared by every
	/// caller and persist between calls; BlockNextID and nextBlockIn hold the result of the last
	/// call.
	/// </summary>
	public static int i;	
	public static int tempValue;
	public static int shortest;
	public static int BlockNextID;
	public static int nextBlockIn;

	/// <summary>
	/// Chest reward ranges, with one min/max pair for gold and one for cards per chest type.
	/// getRules never assigns the Great, Awesome and MindBlowing pairs, so those keep these initial
	/// values.
	/// </summary>
	public static int WoodMinGold = 77;
	public static int WoodMaxGold = 88;
	public static int WoodMinCard = 5;
	public static int WoodMaxCard = 10;

	public static int DailyMinGold = 77;
	public static int DailyMaxGold = 88;
	public static int DailyMinCard = 5;
	public static int DailyMaxCard = 10;

	public static int SilverMinGold = 77;
	public static int SilverMaxGold = 120;
	public static int SilverMinCard = 7;
	public static int SilverMaxCard = 15;

	public static int GoldMinGold = 175;
	public static int GoldMaxGold = 245;
	public static int GoldMinCard = 30;
	public static int GoldMaxCard = 35;

	public static int StarMinGold = 400;
	public static int StarMaxGold = 450;
	public static int StarMinCard = 40;
	public static int StarMaxCard = 50;

	public static int GreatMinGold = 17400;
	public static int GreatMaxGold = 18000;
	public static int GreatMinCard = 200;
	public static int GreatMaxCard = 220;

	public static int AwesomeMinGold = 30500;
	public static int AwesomeMaxGold = 31000;
	public static int AwesomeMinCard = 450;
	public static int AwesomeMaxCard = 480;

	public static int MindBlowingMinGold = 87000;
	public static int MindBlowingMaxGold = 90000;
	public static int MindBlowingMinCard = 2000;
	public static int MindBlowingMaxCard = 2100;
		
	public static int minAmountBlock = 2;
	public static int maxAmountBlock = 2;
	public static float percentChanceOfStrongBlock = 10; //the chance that block is strong in percentage
	/// <summary>
	/// These start at -1. The band for levels up to 2 sets wall and bomb back to -1, and
	/// percentSpiral is first assigned by the band above level 100.
	/// </summary>
	public static float percentAsWall = -1;
	public static float percentAsBomb = -1;
	public static float percentSpiral = -1;
	public static float percentAsShooting = -1;


	public static int maxFloorHP = 5;
	public static int maxMultiplier = 3;

	/// <summary>
	/// Unlock levels feed both the countdown in GetNextBlock and the &gt;= checks in getRules for
	/// levels up to 32. Bands above 32 set bomb, wall and shooting without checking them.
	/// </summary>
	public static int LevelStartAsWall = 5;//on which level the player will see the first WALL
	public static int LevelStartBomb = 8;//number of the level when bomb appears

	public static int LevelStartStarChest = 12;
	public static int LevelStartShootingBlock = 25;

	public static int LevelStartBoss3 = 50;
	public static int levelStartSpiral = 100;
	public static int LevelStartBoss4 = 130;

	public static int LevelStartRealHP = 2; // level with real HP instead of blocks number

	public static int LevelShowPowerUpsInGameTuto = 2;

	public static int LevelShowBallTutorial = 3;


	/// <summary>
	/// Finds the special block whose unlock level is nearest above the current level. Each entry
	/// greater than currentLevel gives distance = entry − level, and only a strictly smaller
	/// distance replaces the best, so on a tie the earlier index wins. Example at level 20: of
	/// entries 5, 8, 12, 25 and 100, only 25 (distance 5) and 100 (distance 80) qualify, so
	/// nextBlockIn = 5 and the returned id is 3, the shooting block.
	/// </summary>
	public static int GetNextBlock()
 {
	    // Large starting value so the first qualifying distance always replaces it. It stays
	    // unchanged when no unlock level exceeds currentLevel, which happens at level 100 or above
	    // with the defaults.
	    nextBlockIn = 123456789;


		// Built from the current field values on each call, so a change to a LevelStart field
		// shows up on the next call.
		BlocksArray = new Array(new object[] {LevelStartAsWall, LevelStartBomb, LevelStartStarChest, LevelStartShootingBlock, levelStartSpiral});
		TextBlockArray = new Array(new object[] {"Wall block in:", "Bomb block in:", "Star chest in:", "Shooting block in:", "Spiral block in:"});


	    for (i = 0; i < BlocksArray.length; i++) {
	       // Unboxes the int stored as an object in the array built above.
	       tempValue = (int)BlocksArray[i];
	       if (tempValue > StaticVariables.currentLevel) {
	          shortest = tempValue - StaticVariables.currentLevel;
	          if (shortest < nextBlockIn) {
	             nextBlockIn = shortest;
	            BlockNextID = i;
	          }
	       }
	    }
	    return BlockNextID;
 }

 	/// <summary>
 	/// Applies the settings for the band containing currentLevel. The bands are up to 2, 3–5, 6–16,
 	/// 17–32, 33–50, 51–100, 101–150 and above 150. They do not overlap and cover every integer, so
 	/// exactly one block runs. Any field a band does not assign keeps whatever an earlier call or
 	/// initialiser left.
 	/// </summary>
 	public static void getRules(){
		maxDifficulty = 3;
 		GetNextBlock();

		 // In this band wood chests give no cards but a raised gold range, while Silver, Gold,
		 // Star and Daily are not assigned.
		 if(StaticVariables.currentLevel<=2){
		    minAmountBlock = 2;
		    maxAmountBlock = 4;
		    percentAsBomb = -1;
		    percentAsWall = -1;
		    percentChanceOfStrongBlock = 3;

			WoodMinCard =0;
			WoodMaxCard =0;
			WoodMinGold = 150; 
			WoodMaxGold = 200;

			maxFloorHP = 5;
			difficulty = 0.5f;



 		}
		if(StaticVariables.currentLevel>2 && StaticVariables.currentLevel <=5){
		    minAmountBlock=3;
		    maxAmountBlock = 5;
		    percentAsWall = -1;
		   // With the default thresholds (bomb 8, wall 5), the bomb check cannot pass inside
		   // levels 3–5, and the wall check passes only at level 5.
		   if(StaticVariables.currentLevel>=LevelStartBomb)
		    	percentAsBomb=3;
		   	if(StaticVariables.currentLevel>=LevelStartAsWall)
		    	percentAsWall=7;
		    percentChanceOfStrongBlock = 5;

			WoodMinCard =1;
			WoodMaxCard =3;
			WoodMinGold = 200; 
			WoodMaxGold = 250;

			SilverMinCard = 3; 
			SilverMaxCard = 3; 
			SilverMinGold = 250;
			SilverMaxGold = 340;

			GoldMinCard = 8; 
			GoldMaxCard = 10; 
			GoldMinGold = 500;
			GoldMaxGold = 700;

			StarMinCard = 10; 
			StarMaxCard = 15; 
			StarMinGold = 500;
			StarMaxGold = 600;
			difficulty = 0.8f;
			maxFloorHP = 6;

			// Daily chest ranges mirror Silver, and every later band ends with the same copy.
			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;
 		}
 		if(StaticVariables.currentLevel>5 && StaticVariables.currentLevel <=16){
		    minAmountBlock=3;
		    maxAmountBlock = 5;
		    percentAsWall = -1;
		   // Example at level 10: 10 >= 8 sets bomb to 3, and 10 >= 5 sets wall to 7.
		   if(StaticVariables.currentLevel>=LevelStartBomb)
		    	percentAsBomb=3;
		   	if(StaticVariables.currentLevel>=LevelStartAsWall)
		    	percentAsWall=7;
		    percentChanceOfStrongBlock = 10;

			WoodMinCard =1;
			WoodMaxCard =3;
			WoodMinGold = 200; 
			WoodMaxGold = 250;

			SilverMinCard = 3; 
			SilverMaxCard = 5; 
			SilverMinGold = 250;
			SilverMaxGold = 340;

			GoldMinCard = 8; 
			GoldMaxCard = 10; 
			GoldMinGold = 500;
			GoldMaxGold = 700;

			StarMinCard = 10; 
			StarMaxCard = 15; 
			StarMinGold = 500;
			StarMaxGold = 600;
			difficulty = 0.9f;
			maxFloorHP = 6;

			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;
 		}
		if(StaticVariables.currentLevel>16 && StaticVariables.currentLevel <=32){
		    minAmountBlock=3;
		    maxAmountBlock = 5;
		    // Shooting switches on only from LevelStartShootingBlock (25 by default), so for
		    // levels 17–24 this band leaves percentAsShooting as it was.
		    if(StaticVariables.currentLevel>=LevelStartShootingBlock)
		    	percentAsShooting=1;
		   if(StaticVariables.currentLevel>=LevelStartBomb)
		    	percentAsBomb=3;
		   	if(StaticVariables.currentLevel>=LevelStartAsWall)
		    	percentAsWall=10;
		    percentChanceOfStrongBlock = 11;

			WoodMinCard =2;
			WoodMaxCard =5;
			WoodMinGold = 350; 
			WoodMaxGold = 500;


			SilverMinCard = 4; 
			SilverMaxCard = 6; 
			SilverMinGold = 420;
			SilverMaxGold = 550;

			GoldMinCard = 10; 
			GoldMaxCard = 15; 
			GoldMinGold = 1000;
			GoldMaxGold = 1600;

			StarMinCard = 15; 
			StarMaxCard = 25; 
			StarMinGold = 600;
			StarMaxGold = 700;

			maxFloorHP = 7;

			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;
			difficulty = 1f;

 		}
 		// From this band on, the bomb, wall and shooting percentages are set directly, without the
 		// unlock-level checks.
 		if(StaticVariables.currentLevel>32 && StaticVariables.currentLevel <=50){
		    minAmountBlock=3;
		    maxAmountBlock = 6;
		    percentAsBomb = 2;
		    percentAsWall = 15;
		    percentChanceOfStrongBlock = 15;
		    percentAsShooting = 1.2f;

			WoodMinCard =5;
			WoodMaxCard =10;
			WoodMinGold = 500; 
			WoodMaxGold = 800;

			SilverMinCard = 6; 
			SilverMaxCard = 6; 
			SilverMinGold = 1000;
			SilverMaxGold = 1580;

			GoldMinCard = 15; 
			GoldMaxCard = 23; 
			GoldMinGold = 1400;
			GoldMaxGold = 2000;

			StarMinCard = 25; 
			StarMaxCard = 35; 
			StarMinGold = 2500;
			StarMaxGold = 3500;
			maxFloorHP = 8;

			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;
			difficulty = 1.1f;
 		}
 		if(StaticVariables.currentLevel>50 && StaticVariables.currentLevel <=100){
		    minAmountBlock=3;
		    maxAmountBlock = 6;
		    percentAsBomb = 2;
		    percentAsWall = 20;
		    percentChanceOfStrongBlock = 17;
		    percentAsShooting = 2;

			WoodMinCard =10;
			WoodMaxCard =15;
			WoodMinGold = 800; 
			WoodMaxGold = 1000;

			SilverMinCard = 	10; 
			SilverMaxCard =   10; 
			SilverMinGold = 1000;
			SilverMaxGold = 1200;

			GoldMinCard = 23; 
			GoldMaxCard = 35; 
			GoldMinGold = 1600;
			GoldMaxGold = 2500;

			StarMinCard = 35; 
			StarMaxCard = 45; 
			StarMinGold = 4000;
			StarMaxGold = 5000;
			maxFloorHP = 10;
			difficulty = 1.2f;
			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;
 		}

 		// First band to assign percentSpiral, matching the default levelStartSpiral of 100.
 		if(StaticVariables.currentLevel>100 && StaticVariables.currentLevel <=150){
		    minAmountBlock=4;
		    maxAmountBlock = 6;
		    percentAsBomb = 3;
		   	percentAsWall = 25;
		    percentSpiral = 2;
		    percentAsShooting = 3;
			percentChanceOfStrongBlock = 19;

			WoodMinCard =15;
			WoodMaxCard =30;
			WoodMinGold = 1000; 
			WoodMaxGold = 1500;

			SilverMinCard = 25; 
			SilverMaxCard = 25; 
			SilverMinGold = 1600;
			SilverMaxGold = 2500;

			GoldMinCard = 35; 
			GoldMaxCard = 45; 
			GoldMinGold = 3000;
			GoldMaxGold = 4000;

			StarMinCard = 50; 
			StarMaxCard = 65; 
			StarMinGold = 6000;
			StarMaxGold = 7000;
			maxFloorHP = 11;
			difficulty = 1.25f;
			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;

 		}
 		// Open-ended top band, so every level above 150 gets the same values.
 		if(StaticVariables.currentLevel>150){
		    minAmountBlock=4;
		    maxAmountBlock = 6;
		    percentAsBomb = 3;
		    percentAsWall = 25;
		   	percentSpiral = 2;
			percentAsShooting = 3.5f;       
		    percentChanceOfStrongBlock = 20;

			WoodMinCard =30;
			WoodMaxCard =40;
			WoodMinGold = 1500; 
			WoodMaxGold = 2500;

			SilverMinCard = 40; 
			SilverMaxCard = 40; 
			SilverMinGold = 2500;
			SilverMaxGold = 3500;

			GoldMinCard = 50; 
			GoldMaxCard = 70; 
			GoldMinGold = 3500;
			GoldMaxGold = 4500;

			StarMinCard = 70; 
			StarMaxCard = 80; 
			StarMinGold = 7000;
			StarMaxGold = 10000;
			maxFloorHP = 13;
			difficulty = 1.3f;

			DailyMinCard = SilverMinCard;
			DailyMaxCard = SilverMaxCard;
			DailyMaxGold = SilverMaxGold;
			DailyMinGold = SilverMinGold;
 		}

 	}
}
