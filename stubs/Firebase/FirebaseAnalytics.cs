// Stand-in for Firebase Analytics (Firebase.Analytics.FirebaseAnalytics, Parameter): sends nothing;
// it records each call in `logged` for tests, e.g. "LogEvent app_open",
// "LogEvent level_up level=3 character=x", "SetCurrentScreen shop".
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public class Parameter
    {
        readonly string text;
        public Parameter(string name, long value) { text = name + "=" + value; }
        public Parameter(string name, string value) { text = name + "=" + value; }
        public override string ToString() => text;
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";
        public const string EventTutorialBegin = "tutorial_begin";
        public const string EventTutorialComplete = "tutorial_complete";

        public static readonly List<string> logged = new List<string>();

        public static void LogEvent(string name, params Parameter[] parameters) =>
            logged.Add(string.Join(" ", "LogEvent " + name, string.Join(" ", (object[])parameters)).Trim());
        public static void SetCurrentScreen(string screenName, string screenClass) => logged.Add("SetCurrentScreen " + screenName);
    }
}
