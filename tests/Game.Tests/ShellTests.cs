using System;
using System.Collections.Generic;
using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// A Fabric kit as the Android side lists it: a class with a static method that Fabric starts,
	/// which logs through Fabric's log as the kits do.
	/// </summary>
	public class TestKit
	{
		public static int Started;

		public static void Init()
		{
			Started++;
			Fabric.Internal.Runtime.Utils.Log("TestKit", "started");
		}
	}

	/// <summary>
	/// The shell: the start of the game through the loader, the intro, the texts in the player's
	/// language, analytics and Fabric.
	/// </summary>
	public class ShellTests : GameTest
	{
		private const string FlurryStarted = "Flurry: session started with key YOUR_FLURRY_ANDROID_API_KEY";

		/// <summary>Runs frames until the condition holds, for at most the given seconds of game time.</summary>
		private void RunUntil(Func<bool> condition, float seconds = 5f)
		{
			for (int i = 0; i < seconds * 60f && !condition(); i++) {
				Session.Frames(1);
			}
			Assert.True(condition(), "still on " + Player.ActiveScene + ": " + string.Join(",", Session.ShownScreens()));
		}

		private bool Shown(string screen)
		{
			return Session.ShownScreens().Contains(screen);
		}

		private void StartToIntro()
		{
			Session.Start();
			RunUntil(() => Shown("INTRO_ANIMATED"));
		}

		#region Start
		[Fact]
		public void Start_LoadsIntroThroughTheLoader_SkippingOpensIslandThenMainMenu()
		{
			List<string> steps = new List<string>();
			HashSet<ScreenLoading> loaders = new HashSet<ScreenLoading>();
			Session.Start();
			RunUntil(() => {
				string step = Player.ActiveScene + ":" + string.Join(",", Session.ShownScreens());
				if (steps.LastOrDefault() != step) {
					steps.Add(step);
				}
				loaders.UnionWith(UnityEngine.Object.FindObjectsOfType<ScreenLoading>());
				return Shown("INTRO_ANIMATED");
			});

			// Each load: the loader fades in, the scene is built under it, the loader fades out and
			// opens the scene's screen; the splash asks for the intro at once.
			Assert.Equal(new[] {
				":", ":LOADER", "Splash:LOADER", "Splash:", "Splash:SPLASH", "Splash:SPLASH,LOADER",
				"Intro:LOADER", "Intro:", "Intro:INTRO_ANIMATED"
			}, steps);
			Assert.Equal(2, loaders.Count);
			Assert.All(loaders, loader => Assert.True(loader == null));
			string log = Log.ToString();
			Assert.True(log.IndexOf(FlurryStarted) >= 0 && log.IndexOf("Chartboost: ads cached") > log.IndexOf(FlurryStarted));

			ScreenIntroAnimated intro = UnityEngine.Object.FindObjectOfType<ScreenIntroAnimated>();
			AudioSource music = GameController.Instance.AudioManager.musicSource;
			Assert.True(intro.animator.IsTriggerSet("IntroMove"));
			Assert.True(music.isPlaying);
			Assert.Null(GameObject.Find("BtnSkip"));

			Session.Execute("press BtnShowSkip");
			Assert.Null(GameObject.Find("BtnShowSkip"));
			Session.Execute("press BtnSkip");
			Assert.False(music.isPlaying);
			Assert.Contains("Flurry: event screen_intro_skip {EventType=Design}", Log.ToString());
			Assert.Contains("Unity Analytics: screen_intro_skip {EventType=Design}", Log.ToString());

			RunUntil(() => Player.ActiveScene == "IslandMain" && Shown("INTRO"));
			Session.Execute("press " + UnityEngine.Object.FindObjectOfType<ScreenIntro>().btnPlay.name);
			RunUntil(() => Shown("MAIN_MENU"));
			Assert.DoesNotContain("INTRO", Session.ShownScreens());
			Assert.Contains("Flurry: event screen_IslandMenu", Log.ToString());
		}

		[Fact]
		public void Intro_PlayedToItsEnd_StartsEachVignetteThenLoadsIsland()
		{
			StartToIntro();
			IntroEvents events = UnityEngine.Object.FindObjectOfType<IntroEvents>();
			Animator[] vignettes = { events.v01, events.v02, events.v03, events.v04, events.v05, events.v06 };
			Assert.DoesNotContain(vignettes, v => v.IsTriggerSet("Play"));

			// A vignette starts every two seconds from the first.
			Wait(6f);
			Assert.Equal(new[] { true, true, true, false, false, false }, vignettes.Select(v => v.IsTriggerSet("Play")));
			Assert.Equal("Intro", Player.ActiveScene);

			RunUntil(() => Player.ActiveScene == "IslandMain" && Shown("INTRO"), IntroScene.IntroLength);
			Assert.All(vignettes, v => Assert.True(v.IsTriggerSet("Play")));
			Assert.DoesNotContain("screen_intro_skip", Log.ToString());
		}

		[Fact]
		public void ALoadWithACallback_CallsItOnce_IsHeldUntilLaunched_AndTheNextLoadGoesOnByItself()
		{
			StartToIntro();
			SceneManager scenes = GameController.Instance.sceneManager;
			int called = 0;
			scenes.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.MAIN_MENU, null, () => called++);
			Session.Frames(300);
			Assert.Equal(1, called);
			Assert.Equal("Intro", Player.ActiveScene);
			scenes.LaunchLoadedScene();
			RunUntil(() => Shown("MAIN_MENU"));
			scenes.Load(SceneManager.SceneToLoad.INTRO_ANIMATED, ScreenIds.RESOURCES_SCREENS.INTRO_ANIMATED);
			RunUntil(() => Shown("INTRO_ANIMATED"));
			Assert.Equal(1, called);
		}
		#endregion Start

		#region Localisation
		[Fact]
		public void Localisation_TextsInTheSystemLanguage_MissingKeyFlagged()
		{
			Application.systemLanguage = SystemLanguage.German;
			Session.Start();
			RunUntil(() => Shown("LOADER"));
			Assert.Equal("Wird geladen...", UnityEngine.Object.FindObjectOfType<ScreenLoading>().GetComponentInChildren<Text>().text);
			RunUntil(() => Shown("INTRO_ANIMATED"));
			Session.Execute("press BtnShowSkip");
			Assert.Equal("Überspringen", GameObject.Find("BtnSkip").GetComponentInChildren<Text>().text);

			Localization texts = GameController.Instance.Localization;
			Assert.Equal("ge", GameController.Instance.UserInfo.Language);
			Assert.Equal(new[] { "es", "en", "pt", "ge", "it", "fr" }, texts.GetAvailableLanguages());
			Assert.Equal(new[] { "Saltar", "Skip", "Pular", "Überspringen", "Salta", "Passer" },
				texts.GetAvailableLanguages().Select(lang => texts.GetText("skip", lang)));
			Assert.Equal("[TextNotFound]", texts.GetText("no_such_text"));

			// A language the game has no texts for falls back to English.
			NewProcess();
			Application.systemLanguage = SystemLanguage.Unknown;
			Assert.Equal("Skip", GameController.Instance.Localization.GetText("skip"));
		}

		[Theory]
		[InlineData("<Data><Localization/></Data>")]
		[InlineData("<MatchboxGameData><Localization><Text key=\"a\" valueEs=\"a\" valueEn=\"\" valuePt=\"a\" valueIt=\"a\" valueGe=\"a\" valueFr=\"a\"/></Localization></MatchboxGameData>")]
		public void Localisation_MalformedData_IsRejected(string xml)
		{
			Player.RegisterResource("Localization/MatchboxLocalizationData", () => new TextAsset(xml));
			Assert.Throws<UnityException>(() => new LocalizationParser());
		}
		#endregion Localisation

		#region Analytics
		/// <summary>The counters sent on a quit after the splash are in the README session's test.</summary>
		[Fact]
		public void Analytics_QuitBeforeTheSplashStartsIt_SendsNothing()
		{
			Session.Execute("quit");
			Assert.DoesNotContain("user_analytics", Log.ToString());
			Assert.DoesNotContain("Flurry", Log.ToString());
		}

		/// <summary>The caller's parameters stay its own, so the same ones can be sent again.</summary>
		[Fact]
		public void Analytics_TheSameParametersSentTwice_GoOutTwice_AndStayAsTheyWere()
		{
			AnalyticsManager.Instance.Initialize();
			Dictionary<string, string> parameters = new Dictionary<string, string> { { "Qty", "0" } };
			AnalyticsManager.Instance.LogCustomEvent("screen_parental_wrongCaptcha", parameters);
			AnalyticsManager.Instance.LogCustomEvent("screen_parental_wrongCaptcha", parameters);
			Assert.Equal(2, Log.ToString().Split("Flurry: event screen_parental_wrongCaptcha {Qty=0, EventType=Design}").Length - 1);
			Assert.Equal(new[] { "Qty" }, parameters.Keys);
		}
		#endregion Analytics

		#region Fabric
		[Fact]
		public void Fabric_StartsTheListedKits_SkipsUnknownOnes()
		{
			// The kits are compiled with the game in Unity: here the test's kit is found as the game's.
			ResolveEventHandler findKit = (sender, args) => args.Name == typeof(TestKit).FullName ? typeof(TestKit).Assembly : null;
			AppDomain.CurrentDomain.TypeResolve += findKit;
			try {
				TestKit.Started = 0;
				AndroidJavaClass.SetStaticResult("io.fabric.unity.android.FabricInitializer", "JNI_InitializeFabric", "Fabric.Missing.Kit.Init," + typeof(TestKit).FullName + ".Init");
				Fabric.Runtime.Fabric.Initialize();
				Assert.Equal(1, TestKit.Started);
				Assert.Contains("D/TestKit: started", Log.ToString());

				AndroidJavaClass.SetStaticResult("io.fabric.unity.android.FabricInitializer", "JNI_InitializeFabric", null);
				Fabric.Runtime.Fabric.Initialize();
				Assert.Equal(1, TestKit.Started);
			} finally {
				AppDomain.CurrentDomain.TypeResolve -= findKit;
				AndroidJavaClass.SetStaticResult("io.fabric.unity.android.FabricInitializer", "JNI_InitializeFabric", null);
			}
		}
		#endregion Fabric
	}
}
