// Stand-in for the Flurry analytics plug-in (Analytics.Flurry), built on the game's own
// Analytics.MonoSingleton, so it is compiled into the game. There is no Flurry service here: what
// it is sent is logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
    public class Flurry : MonoSingleton<Flurry>
    {
        /// <summary>Starts the session with the key of the platform the game runs on.</summary>
        public void StartSession(string iOSApiKey, string androidApiKey)
        {
            string key = Application.platform == RuntimePlatform.IPhonePlayer ? iOSApiKey : androidApiKey;
            Debug.Log("Flurry: session started with key " + key);
        }

        public void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            string data = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            Debug.Log("Flurry: event " + eventName + " {" + data + "}");
        }

        public void LogError(string errorID, string message, object target)
        {
            Debug.Log("Flurry: error " + errorID + ": " + message + " (" + target + ")");
        }
    }
}
