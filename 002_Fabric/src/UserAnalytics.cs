using System.Collections.Generic;

/// <summary>
/// User analytics.
/// Counts what the player touches on the island during a session and sends it all when the game
/// quits.
/// </summary>
public class UserAnalytics
{
	/// <summary>
	/// Whether the player opened the control board before playing a level.
	/// </summary>
	public bool boardBeforePlay;

	public int happyHouseTouched;

	public int sadHouseTouched;

	public int monsterTouched;

	/// <summary>
	/// Sends the session's counters as one event.
	/// </summary>
	public void SendUserAnalytics ()
	{
		Dictionary<string, string> parameters = new Dictionary<string, string> ();
		parameters.Add ("boardBeforePlay", boardBeforePlay.ToString ());
		parameters.Add ("happyHouseTouched", happyHouseTouched.ToString ());
		parameters.Add ("sadHouseTouched", sadHouseTouched.ToString ());
		parameters.Add ("monsterTouched", monsterTouched.ToString ());
		AnalyticsManager.Instance.LogCustomEvent ("user_analytics", parameters);
	}
}
