using System;
using UnityEngine;

/// <summary>
/// The daily chest's countdown. Its end time is kept in PlayerPrefs on the engine's simulated clock
/// (never the wall clock), so a restart within one run finds it where it was; with none saved the
/// first chest is ready at once.
/// </summary>
public class SampleTimer : MonoBehaviour
{
    public notificationController notifications;
    public string Notification_Title;
    public string Notification_Text;
    public string Reminder_title;
    public string Reminder_text;
    public bool isEnd;
    public TimeSpan unbiasedRemaining;
    public event Action OnTimerEnd;

    public virtual void Resetit(int seconds)
    {
        PlayerPrefs.SetFloat("PrefDailyTimerEnd", Time.realtimeSinceStartup + seconds);
        isEnd = false;
        notifications.addNotification(seconds, Notification_Title, Notification_Text, "dailyChest");
        // The reminder comes a day after the chest is ready.
        notifications.addNotification(seconds + 86400, Reminder_title, Reminder_text, "dailyChestReminder");
    }

    public virtual void Update()
    {
        float left = PlayerPrefs.GetFloat("PrefDailyTimerEnd") - Time.realtimeSinceStartup;
        unbiasedRemaining = TimeSpan.FromSeconds(Mathf.Max(left, 0));
        if (left <= 0 && !isEnd)
        {
            isEnd = true;
            if (OnTimerEnd != null) OnTimerEnd();
        }
    }
}
