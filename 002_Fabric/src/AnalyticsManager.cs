/*
 * Lazily created singleton that forwards custom, business and error events to Flurry and Unity
 * Analytics, each switched by its own flag. Initialize must run first; until then the event
 * methods return without sending anything, and every custom event gets an "EventType" of "Design".
 */
using UnityEngine;
using System.Collections.Generic;
using Analytics;
using UnityEngine.Analytics;
public class AnalyticsManager : MonoBehaviour 
{
	private const string FLURRY_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
	private const string FLURRY_IOS = "YOUR_FLURRY_IOS_API_KEY";

	private static AnalyticsManager     m_Instance;

	private bool m_Initialized = false;
	private bool m_Enabled = true;
	
	private bool m_UseFlurry = true;
	private bool m_UseUA = true;
	
	public static AnalyticsManager Instance
	{
		get
		{
			// The first access creates a GameObject named "Analytics" carrying this component and
			// keeps it across scene loads, so later accesses reuse it.
			if( m_Instance == null ) 
			{
				GameObject go = new GameObject("Analytics");
				m_Instance = go.AddComponent<AnalyticsManager>();
				DontDestroyOnLoad(go);
			}
			
			return m_Instance;  
		}
	}
	
	public void Initialize()
	{
		// Repeated calls return early, so the Flurry session is started at most once.
		if(!m_Enabled || m_Initialized == true)
		{
			return;
		}
		
		if (m_UseFlurry)
		{
			Analytics.Flurry.Instance.StartSession(FLURRY_IOS, FLURRY_ANDROID);
		}
		
		m_Initialized = true;
	}
	
	public void LogCustomEvent(string name, Dictionary<string, string> param = null)
	{
		// Nothing is sent before Initialize has run.
		if(!m_Enabled || m_Initialized == false)
		{
			return;
		}
		
		// A copy of the caller's dictionary, so "EventType" is set on it and the caller's own stays
		// as it was.
		Dictionary<string, string> flurryParams = param != null ? new Dictionary<string, string>(param) : null;
		Dictionary<string, object> uaParams = new Dictionary<string, object>();
		
		string log = name;
		if (flurryParams != null)
		{
			foreach (KeyValuePair<string,string> entry in flurryParams)
			{
				log += ":" + entry.Key + ":" + entry.Value;
				uaParams.Add(entry.Key, entry.Value);
			}
		}
		else
		{
			flurryParams = new Dictionary<string, string>();
		}
		
		// The indexer replaces any "EventType" the caller supplied, where Add would throw on the
		// duplicate key.
		flurryParams["EventType"] = "Design";
		uaParams["EventType"] = "Design";
		
		if (m_UseFlurry)
		{
			Analytics.Flurry.Instance.LogEvent(name, flurryParams);
		}
		if (m_UseUA)
		{
			UnityEngine.Analytics.Analytics.CustomEvent(name, uaParams);
		}
	}
	
	public void LogCustomEvent(string name, string label, long value)
	{
		if(!m_Enabled || m_Initialized == false)
		{
			return;
		}
		
		Dictionary<string, string> flurryParams = new Dictionary<string, string> ();
		Dictionary<string, object> uaParams = new Dictionary<string, object>();
		string log = name;
		// For label "level" and value 3, Flurry receives the string "3" and Unity Analytics
		// receives the long 3.
		flurryParams.Add ("Label", label);
		flurryParams.Add ("Value", value.ToString ());
		uaParams.Add("Label", label);
		uaParams.Add("Value", value);
		
		foreach (KeyValuePair<string,string> entry in flurryParams)
		{
			log += ":" + entry.Key + ":" + entry.Value;
		}
		
		// In this overload only the Flurry parameters carry "EventType".
		flurryParams.Add("EventType", "Design");
		if (m_UseFlurry)
		{
			Analytics.Flurry.Instance.LogEvent(name, flurryParams);
		}
		if (m_UseUA)
		{
			UnityEngine.Analytics.Analytics.CustomEvent(name, uaParams);
		}
	}
	
	public void LogBusinessEvent(string name, string currency, decimal  amount)
	{
		if(!m_Enabled || m_Initialized == false)
		{
			return;
		}
		
		int price = (int)(amount * 100);
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
		flurryParams.Add("EventType", "Business");
		flurryParams.Add ("currency", currency);
		// Flurry gets the amount as decimal text, while Unity Analytics gets it as a transaction
		// with the decimal amount and currency.
		flurryParams.Add ("amount", amount.ToString ());
		
		if (m_UseFlurry)
		{
			Analytics.Flurry.Instance.LogEvent(name, flurryParams);
		}
		if (m_UseUA)
		{
			UnityEngine.Analytics.Analytics.Transaction(name, amount, currency);
		}

	}
	
	public void LogError(string errorId, string errorMsg, object target)
	{

		// The Flurry call here skips the enabled and initialized checks. The Unity Analytics side
		// goes through LogCustomEvent, so it is gated and tagged "Design". target.ToString() needs
		// a non-null target.
		if (m_UseFlurry)
		{
			Analytics.Flurry.Instance.LogError(errorId, errorMsg, target);
		}
		if (m_UseUA)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("msg", errorMsg);
			parameters.Add("target", target.ToString());
			LogCustomEvent(errorId, parameters);
		}
	}
}
