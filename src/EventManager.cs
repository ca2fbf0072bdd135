/*
 * Every event has the parameterless GameEvent type and a matching raiser that invokes it. Handlers
 * run in the order they were added. Because the events are static, they outlive every instance of
 * this class, so a handler stays subscribed until its owner removes it. If one handler throws, the
 * handlers after it do not run for that raise.
 */
using UnityEngine;

/// <summary>
/// Game-wide events: scripts subscribe to OnX and anyone raises it with eventX(); a raise with no
/// listener does nothing.
/// </summary>
public class EventManager : MonoBehaviour
{
    /// <summary>
    /// It takes no arguments and returns nothing, so a raise carries no data and each listener
    /// reads whatever state it needs itself.
    /// </summary>
    public delegate void GameEvent();

    public static event GameEvent OnNextLine;
    public static event GameEvent OnCanShoot;
    public static event GameEvent OnCanNotShoot;
    public static event GameEvent OnblockDestroy;
    public static event GameEvent OnblockWarning;
    public static event GameEvent OngreatFeedback;
    public static event GameEvent OnawesomeFeedback;
    public static event GameEvent OnepicFeedback;
    public static event GameEvent OngameLoose;
    public static event GameEvent OnOpenRewardPage;
    public static event GameEvent OnOpenHomepage;
    public static event GameEvent OnStartDailyTimer;
    public static event GameEvent OnAdsLoading;
    public static event GameEvent OnAdsProblem;
    public static event GameEvent OnAdsPlay;

    /// <summary>
    /// An event with no subscribers is null, and invoking it would throw a NullReferenceException;
    /// each raiser below repeats this check.
    /// </summary>
    public static void eventNextLine() { if (OnNextLine != null) OnNextLine(); }
    public static void eventCanShoot() { if (OnCanShoot != null) OnCanShoot(); }
    public static void eventCanNotShoot() { if (OnCanNotShoot != null) OnCanNotShoot(); }
    public static void eventblockDestroy() { if (OnblockDestroy != null) OnblockDestroy(); }
    public static void eventblockWarning() { if (OnblockWarning != null) OnblockWarning(); }
    public static void eventgreatFeedback() { if (OngreatFeedback != null) OngreatFeedback(); }
    public static void eventawesomeFeedback() { if (OnawesomeFeedback != null) OnawesomeFeedback(); }
    public static void eventepicFeedback() { if (OnepicFeedback != null) OnepicFeedback(); }
    public static void eventgameLoose() { if (OngameLoose != null) OngameLoose(); }
    public static void eventOpenRewardPage() { if (OnOpenRewardPage != null) OnOpenRewardPage(); }
    public static void eventOpenHomepage() { if (OnOpenHomepage != null) OnOpenHomepage(); }
    public static void eventStartDailyTimer() { if (OnStartDailyTimer != null) OnStartDailyTimer(); }
    public static void eventAdsLoading() { if (OnAdsLoading != null) OnAdsLoading(); }
    public static void eventAdsProblem() { if (OnAdsProblem != null) OnAdsProblem(); }
    public static void eventAdsPlay() { if (OnAdsPlay != null) OnAdsPlay(); }
}
