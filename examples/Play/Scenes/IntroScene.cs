using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The Intro scene: the INTRO_ANIMATED screen with the intro's animator, whose "IntroMove" clip starts
	/// the six vignettes one after another and ends the intro; a tap anywhere shows the skip button.
	/// </summary>
	public static class IntroScene
	{
		/// <summary>The intro's length in seconds; a vignette starts every two seconds.</summary>
		public const float IntroLength = 14f;

		public static void Build()
		{
			Canvas canvas = SceneKit.Canvas();
			SceneKit.Audio();
			ScreenIntroAnimated intro = SceneKit.Screen<ScreenIntroAnimated>(canvas, ScreenIds.RESOURCES_SCREENS.INTRO_ANIMATED);

			IntroEvents events = SceneKit.Ui<IntroEvents>("IntroAnimation", intro.transform, Screen.width / 2f, Screen.height / 2f);
			events.sIntro = intro;
			events.v01 = Vignette("V01", events.transform);
			events.v02 = Vignette("V02", events.transform);
			events.v03 = Vignette("V03", events.transform);
			events.v04 = Vignette("V04", events.transform);
			events.v05 = Vignette("V05", events.transform);
			events.v06 = Vignette("V06", events.transform);
			intro.animator = events.gameObject.AddComponent<Animator>();
			intro.animator.AddClip("IntroMove", IntroMove());

			intro.btnShowSkip = SceneKit.Button("BtnShowSkip", intro.transform);
			intro.btnShowSkip.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			((RectTransform)intro.btnShowSkip.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
			intro.btnSkip = SceneKit.Button("BtnSkip", intro.transform);
			intro.btnSkip.transform.position = new Vector3(Screen.width - 100f, Screen.height - 60f, 0f);
			SceneKit.Text("SkipText", intro.btnSkip.transform).gameObject.AddComponent<LocalizedText>().textId = "skip";
		}

		private static Animator Vignette(string name, Transform parent)
		{
			return SceneKit.Ui<Image>(name, parent).gameObject.AddComponent<Animator>();
		}

		/// <summary>The intro's clip: its events start each vignette and, at its end, end the intro.</summary>
		private static AnimationClip IntroMove()
		{
			AnimationClip clip = new AnimationClip("IntroMove", IntroLength);
			for (int i = 1; i <= 6; i++) {
				clip.AddEvent(new AnimationEvent { functionName = "ExecuteV0" + i, time = 2f * i - 1f });
			}
			clip.AddEvent(new AnimationEvent { functionName = "AnimationEnded", time = IntroLength });
			return clip;
		}
	}
}
