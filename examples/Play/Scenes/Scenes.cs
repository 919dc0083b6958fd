using UnityEngine;

namespace Play
{
	/// <summary>
	/// Registers what the game's scene files and prefabs would hold: one builder a scene, and the
	/// loader screen under its Resources path.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			Player.RegisterResource(StringEnum.GetStringValue(ScreenIds.RESOURCES_SCREENS.LOADER), LoaderScreen.Build);
			Player.RegisterScene("Splash", SplashScene.Build);
			Player.RegisterScene("Intro", IntroScene.Build);
			Player.RegisterScene("IslandMain", IslandMainScene.Build);
			Player.RegisterScene("LoadingSummary", LoadingSummaryScene.Build);
			Player.RegisterScene("Submarine", SubmarineScene.Build);
			Player.RegisterScene("Desert", DesertScene.Build);
		}
	}
}
