// The pause panel with its sound button, the stats page (hidden until shown), the cheat panel,
// the notification test and the UI tutorials.
using UnityEngine;

public static partial class Scene
{
    public static pauseController Pause;
    public static statsController Stats;
    public static cheatCode Cheat;
    public static UiTutorialController UiTutorials;

    static partial void Others()
    {
        // Made without Make so masterMixer and refGameManager are set before Blanks runs; Blanks
        // skips fields that are already set, so these two keep their values.
        Pause = new GameObject("pauseController").AddComponent<pauseController>();
        (Pause.masterMixer, Pause.refGameManager) = (GameObject.Find("audioManager").GetComponent<audioManager>().MasterMixer, Main);
        Blanks(Pause);
        // panelPause is the placeholder child that Blanks made, so the pause screen starts hidden.
        Pause.panelPause.SetActive(false);

        Stats = Make<statsController>("statsPage");
        Stats.gameObject.SetActive(false);
        (Cheat = Make<cheatCode>("cheatCode")).gameMangerref = Main;

        var notify = Make<notificationtest>("notificationtest");
        notify.notification = Add<notificationController>(notify.gameObject);
        (notify.Notification_Title, notify.Notification_Text) = ("Your balls miss you", "Come back and break some blocks");

        UiTutorials = new GameObject("UiTutorialController").AddComponent<UiTutorialController>();
        // Set before Blanks so this field points at the object's own transform instead of a new
        // placeholder child.
        UiTutorials.transformRoot = UiTutorials.transform;
        Blanks(UiTutorials);
    }
}
