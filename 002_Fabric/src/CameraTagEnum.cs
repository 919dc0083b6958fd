/// <summary>
/// The camera a tutorial hint is placed with; each name is the tag of that camera.
/// </summary>
public enum CameraTagEnum
{
	MainCamera,
	BoardCamera
}
