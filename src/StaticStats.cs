/*
 * Keeps lifetime play counters in static fields and moves them to and from PlayerPrefs. getStats
 * loads every counter and saveStats writes each one back under the same key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StaticStats : MonoBehaviour
{

	public static int ballBounce;
	public static int ballThrow;
	public static int blockDestroy;
	public static int GreatPerform;
	public static int Awesomeperform;
	public static int EpicPerform;
	public static int starCollected;
	public static int chestOpen;
	public static float totalTime;

	/// <summary>
	/// A key that was never saved reads as 0, so on a first run every counter starts at zero.
	/// </summary>
	public static void getStats(){
		totalTime = PlayerPrefs.GetFloat("totalTime");
		starCollected = PlayerPrefs.GetInt("starCollected");
		chestOpen = PlayerPrefs.GetInt("chestOpen");
		ballBounce = PlayerPrefs.GetInt("ballBounce");
		ballThrow = PlayerPrefs.GetInt("ballThrow");
		blockDestroy = PlayerPrefs.GetInt("blockDestroy");
		GreatPerform = PlayerPrefs.GetInt("GreatPerform");
		Awesomeperform = PlayerPrefs.GetInt("Awesomeperform");
		EpicPerform = PlayerPrefs.GetInt("EpicPerform");

	}
	/// <summary>
	/// Keys here must match getStats exactly, or a stored value would never be read back.
	/// </summary>
	public static void saveStats(){
		PlayerPrefs.SetFloat("totalTime", totalTime);


		PlayerPrefs.SetInt("starCollected", starCollected);
		PlayerPrefs.SetInt("chestOpen", chestOpen);

		PlayerPrefs.SetInt("ballBounce", ballBounce);
		PlayerPrefs.SetInt("ballThrow", ballThrow);
		PlayerPrefs.SetInt("blockDestroy", blockDestroy);
		PlayerPrefs.SetInt("Awesomeperform", Awesomeperform);
		PlayerPrefs.SetInt("GreatPerform", GreatPerform);
		PlayerPrefs.SetInt("EpicPerform", EpicPerform);

		}

}
