/// <summary>
/// What a BaseObstacle is to the player: ROCK is a plain obstacle, the ramps make a vehicle jump,
/// TWISTER and ALERT make it spin or slalom, and a COIN is collected.
/// </summary>
public enum Obstacle_Type
{
	ROCK,
	RAMP,
	RAMP_TURBO,
	TWISTER,
	ALERT,
	COIN
}
