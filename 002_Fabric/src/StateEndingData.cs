using System;

/// <summary>
/// Carries what the ending states run once the player's final lerp has ended.
/// </summary>
public class StateEndingData
{
	public Action callback;

	public StateEndingData(Action _callback)
	{
		callback = _callback;
	}
}
