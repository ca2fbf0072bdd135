/*
 * One power-up card: its name, card count, level, PlayerPrefs keys and the damage and other
 * settings chosen by its name. The constructor builds the key names from the name, works out the
 * damage and loads the sprite. calculateDommage chooses title, multiplier, floor collisions,
 * unlock level and description by name, then takes damage from
 * StaticVariables.DommagePerlevelArray, so that table must be loaded before any power-up is built
 * or releveled.
 */
using UnityEngine;

[System.Serializable]
public class powerUp {

	public string namePower;
	public int cardAmount;
	public int currentLevel;
	public string PrefCardAmount;
	public string PrefCurrentLevel;
	public string PrefisInUse;
	public string PrefisNew;
	public bool isInChest;
	public int tempCardamount = 0;
	public int indexPower;
	public int dommage;
	public int dommageAfterUpdate;
	public Sprite powerUpSprite;
	public int inUse;
	public int isNew;
	public string rewardTitle;
	public string rewardSubTitle;
	public string Description;
	public string typeOf;
	public int addFloorCollision = 0;
	public int unlockAt;
	private float tempFloat;
	private float tempAfterUpdate;
	private float multiplier;



	public powerUp(string newName, int cardAmountbase, int currentLevelbase, int indexBase) {

		indexPower = indexBase;
		namePower = newName;
		cardAmount = cardAmountbase;
		currentLevel = currentLevelbase;
		// For example, the name F1 gives the keys PrefF1card, PrefF1Level, PrefF1isNew and
		// PrefF1isUse.
		PrefCardAmount 		= "Pref"+namePower+"card";
		PrefCurrentLevel 	= "Pref"+namePower+"Level";
		PrefisNew 			= "Pref"+namePower+"isNew";
		PrefisInUse 		= "Pref"+namePower+"isUse";
		addFloorCollision = 0;

		calculateDommage();

		updateSprites();
	}


	public virtual void updateSprites() {

		// Looks for a Sprite named after the power-up in a Resources folder, such as F1; if none
		// is found, the as cast leaves the sprite null.
		powerUpSprite = Resources.Load( namePower, typeof(Sprite)) as Sprite;
	}

	public virtual void calculateDommage() {

		// The title defaults to the name, and floor collisions are reset, so a name that matches
		// no case below keeps the multiplier it already had (0 on a new object).
		rewardTitle = namePower;
		addFloorCollision = 0;


		//Front
		if(namePower == "F1") {
			rewardTitle = "HAMMER";
			multiplier = 0.20f;
			addFloorCollision = 0;
			unlockAt = 6;
			Description = "A strong front hamer who deal massive dommage to blocks.";
		}
		if(namePower == "F2") {
			rewardTitle = "ION LASER";
			multiplier = 0.3f;
			addFloorCollision = 0;
			unlockAt = 30;
			Description = "Burn through blocks! <br> This laser will burn all blocks in its range.";
		}
		if(namePower == "F3") {
			rewardTitle = "WALL DESTROYER";
			multiplier = 0.4f;
			addFloorCollision = 0;
			unlockAt = 75;
			Description = "Destroy any wall, and deal medium dommage to blocks.";
		}
		if(namePower == "F4") {
			rewardTitle = "MINI BOMBS";
			multiplier = 0.5f;
			addFloorCollision = 0;
			unlockAt = 150;

			Description = "3 front stickys bombs, to make boom!";
		}

		//Back
		if(namePower == "B1") {
			rewardTitle = "BACK HAMMER";
			addFloorCollision = 1;
			multiplier = 0.2f;
			unlockAt = 20;
			Description = "Powerfull back hamer, who will never be destroy.";
		}
		if(namePower == "B2") {
			rewardTitle = "EXTRA BALLS";
			addFloorCollision = 2;
			multiplier = 0.2f;
			unlockAt = 50;
			Description = "2 powerfull back balls! <br> ";
		}
		if(namePower == "B3") {
			rewardTitle = "MULTI BALLS";
			multiplier = 0.30f;
			addFloorCollision = 1;
			unlockAt = 100;
			Description = "One back ball who pop on collision,4 powerfull balls";
		}
		if(namePower == "B4") {
			rewardTitle = "MAXI BOMB";
			multiplier = 0.5f;
			addFloorCollision = 0;
			unlockAt = 200;
			Description = "Enormous bomb, dealing massive dommage to a large area.";
		}



		// Determine how much damage the powerUp cause
		tempFloat = System.Convert.ToSingle(StaticVariables.DommagePerlevelArray[currentLevel]);
		tempFloat*= multiplier;
		dommage = (int)tempFloat;

		// determine how much the damage will increase after an update.
		tempAfterUpdate = System.Convert.ToSingle(StaticVariables.DommagePerlevelArray[(currentLevel+1)]);
		tempAfterUpdate*= multiplier;
		tempAfterUpdate-= tempFloat;

		// convert theses float to integer
		dommageAfterUpdate = (int)tempAfterUpdate;
	}



	public virtual void debugIt() {
		Debug.Log (namePower +"/card in:"+cardAmount+" currentLevel :"+currentLevel+" dommage:"+dommage);
	}
}
