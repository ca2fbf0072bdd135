/*
 * Copies values set in the Inspector into the game's shared static state, for testing. updateValue
 * only writes the StaticVariables fields and the time scale. updatePrefs then calls
 * StaticVariables.setPrefs and refreshes the UI, so changed values reach the screen only after it
 * runs. winNow starts the referenced game manager's LevelWin coroutine on this component.
 */
using System;
using UnityEngine;

[Serializable]
public class cheatCode : MonoBehaviour
{
	public gameManager gameMangerref;

	public int maxFloorHP;

	public int LevelSinceUpdate;

	public int currentLevel;

	public int currentGold;

	public int currentGem;

	public int currentBallAmount;

	public int currentBallStreng;

	public int totalStarCollected;

	public int lastLeveltryBaseHP;

	public float timeScale;

	public virtual void updatePrefs()
	{
		StaticVariables.setPrefs();
		StaticLocation.UpdateUI();
	}

	public virtual void winNow()
	{
		StartCoroutine(gameMangerref.LevelWin());
	}

	public virtual void updateValue()
	{
		Debug.Log("cheat is on");
		// Unity's global time scale: 1 is normal speed, 0 pauses time-based updates, 2 runs them
		// twice as fast.
		Time.timeScale = timeScale;
		StaticVariables.lastLeveltryBaseHP = lastLeveltryBaseHP;
		StaticVariables.maxFloorHP = maxFloorHP;
		StaticVariables.LevelSinceUpdate = LevelSinceUpdate;
		StaticVariables.currentLevel = currentLevel;
		StaticVariables.currentGold = currentGold;
		StaticVariables.currentGem = currentGem;
		StaticVariables.currentBallAmount = currentBallAmount;
		StaticVariables.currentBallStreng = currentBallStreng;
		StaticVariables.currentBallStreng = currentBallStreng;
		StaticVariables.totalStars = totalStarCollected;
		// Every call sets isFirstLaunch to 1, whatever was there before.
		StaticVariables.isFirstLaunch = 1;
	}

	public void Main()
	{
	}
}
