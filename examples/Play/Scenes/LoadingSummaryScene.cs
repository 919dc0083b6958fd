using UnityEngine;

namespace Play
{
	/// <summary>
	/// The LoadingSummary scene: the LOADING_SUMMARY screen, which hands the summary's data on to the
	/// main menu.
	/// </summary>
	public static class LoadingSummaryScene
	{
		public static void Build()
		{
			Canvas canvas = SceneKit.Canvas();
			SceneKit.Screen<ScreenLoadingSummary>(canvas, ScreenIds.RESOURCES_SCREENS.LOADING_SUMMARY);
		}
	}
}
