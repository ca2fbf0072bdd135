/*
 * Shows a SampleTimer's remaining time on either or both text components. OnEnable subscribes
 * timerEnd to the timer's end event and OnDisable removes it, so the texts are cleared only while
 * the object is enabled. Each frame while the timer is running, Update formats unbiasedRemaining
 * at a coarser or finer level depending on how much time is left.
 */
using DG.Tweening;
using System;
using UnityEngine;
using TMPro;

[System.Serializable]
public class timerController : MonoBehaviour
{
	public SampleTimer TimerRunning;

	public string timeToEnd;

	public int SetSecond;

	public bool timerIsEnd;

	public TextMeshProUGUI TXT_timerUI;

	public TextMeshPro TXT_Timer;

	private object hourLeft;

	private object minutesLeft;

	private object secondsLeft;

	public void ResetTimer()
	{
		// Restarts the timer with SetSecond as its duration.
		TimerRunning.Resetit(SetSecond);
	}

	public void OnEnable()
	{
		TimerRunning.OnTimerEnd += timerEnd;
	}

	public void OnDisable()
	{
		TimerRunning.OnTimerEnd -= timerEnd;
	}

	public void timerEnd()
	{
		if (TXT_timerUI != null)
		{
			TXT_timerUI.SetText("");
		}

		if (TXT_Timer != null)
		{
			TXT_Timer.SetText("");
		}
	}

	// Start is called before the first frame update
	public void Start()
	{
		// Start clears isEnd so that Update begins writing the remaining time.
		TimerRunning.isEnd = false;
	}

	// Update is called once per frame
	public void Update()
	{
		if (TimerRunning.isEnd != true)
		{
			// Hours is the TimeSpan hour component, so whole days are not shown; for example, 2 h
			// 5 min reads "2h 5min ".
			timeToEnd = TimerRunning.unbiasedRemaining.Hours.ToString() + "h " + TimerRunning.unbiasedRemaining.Minutes.ToString() + "min ";

			if (TimerRunning.unbiasedRemaining.Hours <= 0)
			{
				// Under an hour, 5 min 30 s reads "5min 30sec".
				timeToEnd = TimerRunning.unbiasedRemaining.Minutes.ToString() + "min " + TimerRunning.unbiasedRemaining.Seconds.ToString() + "sec";
			}

			if (TimerRunning.unbiasedRemaining.Hours <= 0 && TimerRunning.unbiasedRemaining.Minutes <= 0)
			{
				// Under a minute, only the seconds remain, for example "30sec".
				timeToEnd = TimerRunning.unbiasedRemaining.Seconds.ToString() + "sec";
			}

			if (TXT_timerUI != null)
			{
				TXT_timerUI.SetText(timeToEnd);
			}

			if (TXT_Timer != null)
			{
				TXT_Timer.SetText(timeToEnd);
			}
		}
	}
}
