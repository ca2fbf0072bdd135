/*
 * Free daily chest tile driven by a timerController. Start loads notification texts from Remote
 * Settings, falling back to inspector defaults, and puts the tile in its locked, counting state.
 * When the timer's OnTimerEnd fires, timerEnd unlocks the button and shows the open and
 * exclamation icons. clickItem grants the "daily" chest, opens the reward page and, one second
 * later, resets the timer and locks the tile again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShopFreeChestController : MonoBehaviour
{
    public SampleTimer notification;

    public GameObject GO_Timer;

    public GameObject GO_exclamationMark;

    public GameObject GO_Open;

    public Button BTN_cta;

    public timerController timer;
    public gameManager gameManagerRef;
    public chestDefinition chestDef;
    public string DefaultNotifictionTitle;
    public string DefaultNotifictionSubTitle;
    public string DefaultNotifictionReminderTitle;
    public string DefaultNotifictionReminderSubTitle;


    private bool timerRunning;

    public virtual void timerEnd()
    {
        Debug.Log("timerend from daily chest");
        timerRunning = false;
        timer.TimerRunning.isEnd = true;
        GO_Timer.SetActive(false);
        GO_Open.SetActive(true);
        GO_exclamationMark.SetActive(true);
        BTN_cta.interactable = true;
    }

    /// <summary>
    /// The icons switch back one second after the click. The button stays disabled from clickItem
    /// and is only enabled again by timerEnd.
    /// </summary>
    public virtual IEnumerator initTimer()
    {
        yield return new WaitForSeconds(1);
        timerRunning = true;
        timer.ResetTimer();
        GO_Timer.SetActive(true);
        GO_Open.SetActive(false);
        GO_exclamationMark.SetActive(false);
        EventManager.eventStartDailyTimer();
    }

    public virtual void clickItem()
    {
        // Disabled at once so that repeated clicks during the one-second wait cannot grant more
        // daily chests.
        BTN_cta.interactable = false;

        Debug.Log("click free chest");
        chestDef.createChestContaint("daily");
        gameManagerRef.openRewardPage();
        StartCoroutine(initTimer());
    }

    public virtual void init()
    {

    }

    public virtual void Start()
    {
        // Each Remote Settings key falls back to its inspector string when the key is absent.
        notification.Notification_Title = UnityEngine.RemoteSettings.GetString("Notif_Daily_Title", DefaultNotifictionTitle);
        notification.Notification_Text = UnityEngine.RemoteSettings.GetString("Notif_Daily_Subtitle", DefaultNotifictionSubTitle);
        notification.Reminder_title = UnityEngine.RemoteSettings.GetString("Notif_Daily_Title_reminder", DefaultNotifictionReminderTitle);
        notification.Reminder_text = UnityEngine.RemoteSettings.GetString("Notif_Daily_subtitle_reminder", DefaultNotifictionReminderSubTitle);
        timerRunning = true;
        timer.TimerRunning.isEnd = false;
        GO_Timer.SetActive(true);
        GO_Open.SetActive(false);
        GO_exclamationMark.SetActive(false);
        BTN_cta.interactable = false;
    }

    public virtual void Update()
    {

    }

    public virtual void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled tile ignores the timer and is not
        // subscribed twice after being re-enabled.
        timer.TimerRunning.OnTimerEnd += timerEnd;
    }

    public virtual void OnDisable()
    {
        timer.TimerRunning.OnTimerEnd -= timerEnd;
    }
}
