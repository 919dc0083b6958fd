/// <summary>
/// How many coins an obstacle group carries, as the level designer marks it.
/// </summary>
public enum Coins_Qty
{
	NONE,
	FEW,
	MANY
}
