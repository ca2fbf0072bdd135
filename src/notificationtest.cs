/*
 * On Start, registers two notifications with ids 5 and 6 through notificationController, the
 * second reusing the title and text with "02" appended.
 */
using UnityEngine;

public class notificationtest : MonoBehaviour
{
    public notificationController notification;
    public int CurrentID;
    public long timeInSecond;
    public string Notification_Title;
    public string Notification_Text;
    public Color32 color;

    /// <summary>
    /// Defaults are set in the constructor; values serialized in the Inspector replace them.
    /// </summary>
    public notificationtest()
    {
        CurrentID = 10;
        timeInSecond = 4000;
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        notification.addNotification(5, Notification_Title, Notification_Text, "notificatioon1");
        notification.addNotification(6, Notification_Title + "02", Notification_Text + "02", "notificatioon2");
    }

    public virtual void Update()
    {
    }
}
