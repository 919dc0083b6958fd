/// <summary>
/// How a region's houses show: happy in a free region, sad in a troubled one, idle when hidden.
/// </summary>
public enum House_State
{
	HAPPY,
	SAD,
	IDLE
}
