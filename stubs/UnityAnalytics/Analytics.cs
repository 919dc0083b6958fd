// Stand-in for Unity Analytics (UnityEngine.Analytics): the service the game's events go to. There
// is no service here: each event is logged with what it carries.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Sends an event with its parameters.</summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = eventData == null ? string.Empty : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
            Debug.Log("Unity Analytics: " + customEventName + " {" + data + "}");
        }

        /// <summary>Sends a purchase of a product for an amount in a currency.</summary>
        public static void Transaction(string productId, decimal amount, string currency)
        {
            Debug.Log("Unity Analytics: transaction " + productId + " " + amount + " " + currency);
        }
    }
}
