using System;

/// <summary>
/// Carries what StateIntroStep runs once its intro lerp has ended.
/// </summary>
public class IntroStepData
{
	public Action callback;

	public IntroStepData(Action _callback)
	{
		callback = _callback;
	}
}
