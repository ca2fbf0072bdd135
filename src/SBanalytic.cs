/*
 * Static wrappers that each turn one game analytics call into a single Firebase Analytics call, so
 * callers need no Firebase types.
 */
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// The game's analytics calls, handed on to Firebase Analytics under Firebase's event and parameter
/// names.
/// </summary>
public class SBanalytic : MonoBehaviour
{
    public static void currentScreen(string screenName)
    {
        FirebaseAnalytics.SetCurrentScreen(screenName, null);
    }

    public static void customEvent(string category, string action, int value)
    {
        // The category becomes the event name and the action its one integer parameter: for
        // example, customEvent("chest", "open", 1) logs event chest with open = 1.
        FirebaseAnalytics.LogEvent(category, new Parameter(action, value));
    }

    public static void SpendVirtual(string item, string currency, int amount)
    {
        // Uses Firebase's recommended event and parameter names for spending virtual currency.
        FirebaseAnalytics.LogEvent("spend_virtual_currency", new Parameter("item_name", item),
            new Parameter("virtual_currency_name", currency), new Parameter("value", amount));
    }

    public static void levelUp(int level, string character)
    {
        FirebaseAnalytics.LogEvent("level_up", new Parameter("level", level), new Parameter("character", character));
    }
}
