/// <summary>
/// The tags of the colliders a tutorial hint can point at: the control board's ball, zoom wheel
/// and play button, and the two houses the faces steps ask for. Each name must be the collider's
/// tag.
/// </summary>
public enum BoardTagEnum
{
	Untagged,
	Ball,
	Wheel,
	PlayButton,
	House1,
	House2
}
