/// <summary>
/// Island house sounds: AudioManager.houseSounds holds one clip for each, in this order.
/// </summary>
public enum SOUNDS
{
	HAPPY_HOUSE_TOUCHED,
	SAD_HOUSE_TOUCHED
}
