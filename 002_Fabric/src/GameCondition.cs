/// <summary>
/// The level's condition: value is how many obstacle groups the generator sends before the
/// level's end. The generator lowers it when it has fewer groups.
/// </summary>
[System.Serializable]
public class GameCondition
{
	public int value;
}
