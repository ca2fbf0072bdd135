// Stand-in for Unity IAP's codeless components (UnityEngine.Purchasing.IAPButton, IAPListener)
// and, as StoreStandIn, for the app store behind them. The store answers unpaid: a purchase
// fails and nothing is credited, unless a test's own call has made it answer paid
// (StoreStandIn.SetPaid(true)); nothing else sets it.
// The scene wires the callbacks as Unity's inspector would: IAPButton.onPurchaseComplete and
// IAPListener.onPurchaseComplete, which hears the paid purchases of buttons
// that have no completion handler of their own (productID is then the bought product).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class StoreStandIn
    {
        static bool paid;
        public static readonly List<string> requested = new List<string>();
        internal static readonly List<IAPListener> listeners = new List<IAPListener>();

        public static void SetPaid(bool value) => paid = value;

        // Asks the store for the product; true when it was paid.
        public static bool Purchase(string productId)
        {
            requested.Add(productId);
            return paid;
        }
    }

    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public Action onPurchaseComplete;

        // The button's click.
        public void Purchase()
        {
            if (!StoreStandIn.Purchase(productId)) return;
            if (onPurchaseComplete != null) { onPurchaseComplete(); return; }
            foreach (var l in StoreStandIn.listeners.ToArray())
                if (l.isActiveAndEnabled) { l.productID = productId; l.onPurchaseComplete?.Invoke(); }
        }
    }

    public class IAPListener : MonoBehaviour
    {
        public string productID;
        public Action onPurchaseComplete;

        void Awake() => StoreStandIn.listeners.Add(this);
    }
}
