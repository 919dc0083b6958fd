/// <summary>
/// Small number helpers.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Scales value from the range 0..max to 0..scale, e.g. (100, 50, 200) gives 100.
	/// </summary>
	public static float RuleOfThree(float max, float value, float scale)
	{
		return value * scale / max;
	}
}
