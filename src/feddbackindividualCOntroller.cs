/*
 * Passes giveCoins and giveStars on to the referenced inGameFeedbackController and plays the soft
 * whoosh UI sound.
 */
using UnityEngine;
using System;

[Serializable]
public class feddbackindividualCOntroller : MonoBehaviour
{
	public inGameFeedbackController refMainScript;

	public virtual void giveCoins()
	{
		refMainScript.giveCoins();
	}

	public virtual void giveStars()
	{
		refMainScript.giveStars();
	}

	public virtual void wooshSound()
	{
		StaticLocation.SoundManager.UI.SFX_softWoosh();
	}
}
