/// <summary>
/// Where a Matchbox is heading: up while MovinUp, down while MovingDown.
/// </summary>
public enum PlayerStatus
{
	MovinUp,
	MovingDown
}
