/// <summary>
/// Layers and tags.
/// The tags a screen change can name for the canvas the next screen goes to.
/// </summary>
public static class LayersAndTags
{
	/// <summary>
	/// Canvas tags. UNTAGGED is the plain canvas of the scene.
	/// </summary>
	public enum TAGS
	{
		UNTAGGED
	}
}
