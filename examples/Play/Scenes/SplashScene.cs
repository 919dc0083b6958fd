using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The Splash scene: the first scene, holding the SPLASH screen, which starts the services and
	/// loads the intro.
	/// </summary>
	public static class SplashScene
	{
		public static void Build()
		{
			Canvas canvas = SceneKit.Canvas();
			ScreenSplash splash = SceneKit.Screen<ScreenSplash>(canvas, ScreenIds.RESOURCES_SCREENS.SPLASH);
			SceneKit.Ui<Image>("Logo", splash.transform, Screen.width / 2f, Screen.height / 2f);
			splash.loader = SceneKit.Ui<Image>("Loader", splash.transform, Screen.width / 2f, Screen.height / 4f).gameObject;
			splash.loader.SetActive(false);
		}
	}
}
