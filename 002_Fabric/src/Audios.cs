/// <summary>
/// Sound groups of the game that are played by name rather than by id.
/// </summary>
public static class Audios
{
	/// <summary>
	/// Interface sounds: AudioManager.uiSounds holds one clip for each, in this order.
	/// </summary>
	public enum UI
	{
		COUNTDOWN,
		COUNTDOWN_SAND,
		POP_UP_APPEAR,
		POP_UP_CLOSE
	}
}
