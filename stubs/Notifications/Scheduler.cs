// Stand-in for the phone's local notifications service: nothing is shown; each scheduled
// notification is recorded in `scheduled` (fire in seconds, title, text, id) for tests.
using System.Collections.Generic;

namespace LocalNotifications
{
    public class Scheduled
    {
        public double fireIn;
        public string title, text, id;
    }

    public static class Scheduler
    {
        public static readonly List<Scheduled> scheduled = new List<Scheduled>();

        public static void Schedule(double seconds, string title, string text, string id) =>
            scheduled.Add(new Scheduled { fireIn = seconds, title = title, text = text, id = id });
    }
}
