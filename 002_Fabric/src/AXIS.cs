/// <summary>
/// The axes along which LookAtCamera follows the camera.
/// </summary>
public enum AXIS
{
	ALL,
	X,
	Y,
	Z,
	XY,
	XZ,
	YZ
}
