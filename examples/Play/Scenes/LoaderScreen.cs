using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The loader prefab (Resources "Screens/ScreenLoading"): a screen with its own Canvas, which it draws
	/// on once it has left the scene's canvas, that fades in before the load and out after it.
	/// </summary>
	public static class LoaderScreen
	{
		/// <summary>
		/// The tag of the loader's own canvas: any tag but "Untagged" or "Canvas", so that no screen
		/// takes it for the scene's canvas.
		/// </summary>
		public const string CanvasTag = "LoaderCanvas";

		public static GameObject Build()
		{
			ScreenLoading loader = SceneKit.Ui<ScreenLoading>("ScreenLoading", null, Screen.width / 2f, Screen.height / 2f);
			((RectTransform)loader.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
			loader.screenId = ScreenIds.RESOURCES_SCREENS.LOADER;
			loader.gameObject.AddComponent<Canvas>().tag = CanvasTag;
			SceneKit.Ui<Image>("Background", loader.transform, Screen.width / 2f, Screen.height / 2f);
			Text label = SceneKit.Text("LoadingText", loader.transform);
			label.gameObject.AddComponent<LocalizedText>().textId = "loading";
			RotateImage spinner = SceneKit.Ui<Image>("Spinner", loader.transform, Screen.width / 2f, Screen.height / 2f - 100f).gameObject.AddComponent<RotateImage>();
			spinner._myRectTransform = new[] { (RectTransform)spinner.transform };
			spinner.speedRotation = 180;

			SceneKit.Animation(loader.gameObject, "LoaderIn", "LoaderOut");
			AnimationCallback fade = loader.gameObject.AddComponent<AnimationCallback>();
			fade.animationInName = "LoaderIn";
			fade.animationOutName = "LoaderOut";
			loader.screenAnimation = fade;
			loader.hasAnimationIn = true;
			loader.hasAnimationOut = true;

			loader.gameObject.SetActive(false);
			return loader.gameObject;
		}
	}
}
