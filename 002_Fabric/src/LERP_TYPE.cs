/// <summary>
/// What a MyLerp moves: the position, or the Euler angles.
/// </summary>
public enum LERP_TYPE
{
	POSITION,
	ROTATION
}
