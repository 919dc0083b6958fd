/// <summary>
/// The tutorial steps. Each name is also the ScreenTuto Animator trigger that shows its hint;
/// None is no step and Final ends the tutorial.
/// </summary>
public enum TutoEnum
{
	None,
	Play,
	Faces1,
	Faces2,
	ZoomIn,
	ZoomOut,
	MatchboxBall,
	SwipeUp,
	SwipeDown,
	Final
}
