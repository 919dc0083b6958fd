/// <summary>
/// Screen ids.
/// Names every screen the game can show. Each screen carries its id in BaseScreen.screenId, and the
/// screen manager shows the screen whose id it is asked for.
/// </summary>
public static class ScreenIds
{
	/// <summary>
	/// The screens. LOADER's StringValue is the Resources path of the loader prefab, which the screen
	/// manager makes anew for each load.
	/// </summary>
	public enum RESOURCES_SCREENS
	{
		/// <summary>
		/// No screen: a scene load with NULL opens nothing after it.
		/// </summary>
		NULL,
		[StringValue ("Screens/ScreenLoading")]
		LOADER,
		/// <summary>
		/// The first screen, which the host opens on the Splash scene.
		/// </summary>
		SPLASH,
		INTRO_ANIMATED,
		INTRO,
		MAIN_MENU,
		LOADING_SUMMARY,
		OPTIONS,
		PARENTAL,
		STORE,
		POLICY,
		EULA,
		GENERIC_POPUP,
		SUBMARINE,
		POP_UP_PAUSE,
		SUMMARY
	}
}
