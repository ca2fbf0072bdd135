using UnityEngine;

/// <summary>
/// Schedules the phone's local notifications.
/// </summary>
public class notificationController : MonoBehaviour
{
    public virtual void addNotification(double seconds, string title, string text, string id)
    {
        LocalNotifications.Scheduler.Schedule(seconds, title, text, id);
    }
}
