using UnityEngine;

/// <summary>
/// Passed from one screen to the next. previousScreen is the screen that asked for the change and
/// is null when nothing opened it.
/// </summary>
public class ScreenData {

	/// <summary>
	/// The next screen identifier.
	/// </summary>
	public ScreenIds.RESOURCES_SCREENS nextScreenId;

	/// <summary>
	/// The data from previous screen.
	/// </summary>
	public System.Object dataFromPreviousScreen;

	/// <summary>
	/// The previous screen.
	/// </summary>
	public BaseScreen previousScreen;

	/// <summary>
	/// The canvas tag.
	/// </summary>
	public LayersAndTags.TAGS canvasTag;

	/// <summary>
	/// nextScreenId is not set here. Callers have to call SetNextScreen before passing this object
	/// on.
	/// </summary>
	public ScreenData(BaseScreen pScreen, LayersAndTags.TAGS cTag, System.Object dataFromP)
	{
		canvasTag = cTag;
		previousScreen = pScreen;
		dataFromPreviousScreen = dataFromP;
	}

	/// <summary>
	/// Sets the next screen identifier.
	/// </summary>
	/// <param name="nScreen">N screen.</param>
	public void SetNextScreen(ScreenIds.RESOURCES_SCREENS nScreen)
	{
		nextScreenId = nScreen;
	}
}
