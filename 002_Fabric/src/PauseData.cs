using System;

/// <summary>
/// Carries what the pause pop-up runs once Resume has closed it.
/// </summary>
public class PauseData
{
	public Action callback;

	public PauseData (Action _callback)
	{
		callback = _callback;
	}
}
