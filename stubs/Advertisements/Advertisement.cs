// Stand-in for Unity Ads (UnityEngine.Advertisements.Advertisement): never initialized, no
// placement ready; Show shows nothing and records the placement in `shown` for tests.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum PlacementState { Ready, NotAvailable }

    public static class Advertisement
    {
        public static readonly List<string> shown = new List<string>();
        public static bool isInitialized => false;
        public static bool IsReady(string placementId) => false;
        public static PlacementState GetPlacementState(string placementId) => PlacementState.NotAvailable;
        public static void Show(string placementId) => shown.Add(placementId);
    }
}
