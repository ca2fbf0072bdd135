// The shop's free daily chest: its countdown (timerController over the SampleTimer that also
// schedules its notifications), the notification texts' defaults and its button.
public static partial class Scene
{
    static partial void Chests()
    {
        var free = Make<ShopFreeChestController>("ShopFreeChest");
        free.timer = Make<timerController>("timer", free.transform);
        free.timer.TimerRunning = free.notification = Make<SampleTimer>("TimerRunning", free.timer.transform);
        free.notification.notifications = Make<notificationController>("notifications", free.transform);
        free.timer.SetSecond = 4 * 3600;
        (free.gameManagerRef, free.chestDef) = (Main, Main.createChest);
        (free.DefaultNotifictionTitle, free.DefaultNotifictionSubTitle) = ("Free chest", "Your free chest is ready");
        (free.DefaultNotifictionReminderTitle, free.DefaultNotifictionReminderSubTitle) = ("Free chest", "Your free chest is waiting");
        free.BTN_cta.onClick.AddListener(free.clickItem);
    }
}
