/// <summary>
/// Control board sounds: AudioManager.gameSounds holds one clip for each, in this order.
/// </summary>
public enum GameSoundType
{
	CONTROLBOARD_BTN_IN,
	CONTROLBOARD_ROTATION_ICONS
}
