/*
 * Coroutine that animates a card progress bar and its "count/required" text after a delay. It
 * resets the bar's x scale to 0, then counts from from + 1 up to from + toAdd, setting the text
 * and the bar fill (count ÷ required, capped at 1) with a small pulse each step. The count steps
 * are spaced so the whole count takes about 0.5 s. For example, from 3, toAdd 2 and 10 required
 * show "4/10" at 0.4, then "5/10" at 0.5, 0.25 s apart. If toAdd is 0 or less, the bar stays
 * empty.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

[Serializable]
public class numberAnimation : MonoBehaviour
{
	public IEnumerator updateBarre(Transform barreRect, int currentLevel, TextMeshProUGUI textField, int from, int toAdd, float delay)
	{
		Debug.Log("animationWainting");
		yield return new WaitForSeconds(delay);
		Vector3 startScale = barreRect.localScale;
		startScale.x = 0f;
		barreRect.localScale = startScale;
		Debug.Log("animationStart");
		float scaleTo = 0f;
		// The number of cards required comes from the entry for currentLevel in
		// StaticVariables.CardPerlevelArray.
		int currentLevelAmount = Convert.ToInt32(StaticVariables.CardPerlevelArray[currentLevel]);
		for (int i = 1; i < toAdd + 1; i++)
		{
			textField.SetText(from + i + "/" + currentLevelAmount);
			float fromForScale = from + i;
			// Both values are floats so the fill is a fraction, not an integer division that would
			// give 0 until the bar is full.
			float currentLevelamountForScale = currentLevelAmount;
			scaleTo = fromForScale / currentLevelamountForScale;
			Debug.Log(scaleTo);
			if (scaleTo >= 1f)
			{
				Vector3 fullScale = barreRect.localScale;
				fullScale.x = 1f;
				barreRect.localScale = fullScale;
			}
			else
			{
				Vector3 partScale = barreRect.localScale;
				partScale.x = scaleTo;
				barreRect.localScale = partScale;
			}
			textField.transform.DOScale(1.1f, 0.1f);
			textField.transform.DOScale(1f, 0.1f).SetDelay(0.1f);
			float delayNumber = 0.5f / toAdd;
			yield return new WaitForSeconds(delayNumber);
		}
	}

	public void Main()
	{
	}
}
