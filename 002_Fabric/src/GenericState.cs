/// <summary>
/// Whether a component such as the ObstacleGenerator is running.
/// </summary>
public enum GenericState
{
	Enabled,
	Disabled
}
