// Stand-in for Firebase Analytics (Firebase.Analytics.FirebaseAnalytics, Parameter): sends and keeps nothing.

namespace Firebase.Analytics
{
    /// <summary>
    /// Parameter keeps neither its name nor its value; Firebase's Parameter carries both into the
    /// logged event.
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, long value) { }
        public Parameter(string name, string value) { }
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";
        public const string EventTutorialBegin = "tutorial_begin";
        public const string EventTutorialComplete = "tutorial_complete";

        public static void LogEvent(string name, params Parameter[] parameters) { }
        public static void SetCurrentScreen(string screenName, string screenClass) { }
    }
}
