using System;
using System.IO;
using System.Reflection;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The island's pop-ups as the player reaches them from the main menu: the settings (music, sound,
	/// policy, licence), the parental number gate, and the store, which finds no internet here and whose
	/// billing answers unpaid.
	/// </summary>
	public class PopUpTests : GameTest
	{
		private static readonly string[] Words = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };

		public PopUpTests()
		{
			ForgetPurchaser();
		}

		[Fact]
		public void SettingsToggles_ChangeMusicAndSound_AndAreReadBackOnTheNextStart()
		{
			StartIsland();
			AudioSource music = GameController.Instance.AudioManager.musicSource;
			Assert.True(music.isPlaying);
			Press("btnSettings");
			Assert.Contains("OPTIONS", Session.ShownScreens());
			Assert.True(Toggle("tgMusic").isOn);

			Press("tgMusic");
			Press("tgSound");
			Assert.False(GameController.Instance.UserInfo.HasMusic);
			Assert.False(GameController.Instance.UserInfo.HasSounds);
			Assert.False(music.isPlaying);
			Assert.Equal("tgMusicOff", Toggle("tgMusic").image.sprite.name);
			Press("btnSettingsBack");
			Assert.DoesNotContain("OPTIONS", Session.ShownScreens());
			Assert.True(File.Exists(Path.Combine(DataPath, "userData.txt")));

			NewProcess();
			StartIsland();
			music = GameController.Instance.AudioManager.musicSource;
			Assert.False(GameController.Instance.UserInfo.HasMusic);
			Assert.False(GameController.Instance.UserInfo.HasSounds);
			Assert.False(music.isPlaying);
			Press("btnSettings");
			Assert.False(Toggle("tgMusic").isOn);
			Assert.False(Toggle("tgSound").isOn);
			Assert.Equal("tgSoundOff", Toggle("tgSound").image.sprite.name);

			Press("tgMusic");
			Assert.True(GameController.Instance.UserInfo.HasMusic);
			Assert.True(music.isPlaying);
			NoInputErrors();
		}

		[Theory]
		[InlineData(RuntimePlatform.Android, "EULA/Google/googleEULA_")]
		[InlineData(RuntimePlatform.IPhonePlayer, "EULA/iOS/iosEULA_")]
		public void PolicyAndEula_Open_AndTheEulaPagesForwardAndBack_HidingTheButtonsAtTheEnds(RuntimePlatform platform, string pages)
		{
			Application.platform = platform;
			StartIsland();
			Press("btnSettings");
			Press("btnPolicy");
			Assert.Contains("POLICY", Session.ShownScreens());
			Press("btnPolicyLink");
			Assert.Contains("OpenURL: http", Log.ToString());
			Press("btnPolicyClose");
			Assert.DoesNotContain("POLICY", Session.ShownScreens());

			Press("btnEULA");
			Assert.Contains("EULA", Session.ShownScreens());
			AssertPage(pages, 0, prev: false, next: true);
			Press("btnEULANext");
			AssertPage(pages, 1, prev: true, next: true);
			Press("btnEULANext");
			AssertPage(pages, 2, prev: true, next: false);
			Press("btnEULAPrev");
			AssertPage(pages, 1, prev: true, next: true);
			Press("btnEULABack");
			Assert.DoesNotContain("EULA", Session.ShownScreens());
			Assert.Contains("OPTIONS", Session.ShownScreens());
			// It opens again on the first page.
			Press("btnEULA");
			AssertPage(pages, 0, prev: false, next: true);
			NoInputErrors();
		}

		/// <summary>
		/// The island holds ScreenParental; ScreenParentalGate is the other screen with the PARENTAL id (a
		/// scene holds one of the two), so it is tried in an island that holds it instead.
		/// </summary>
		[Theory]
		[InlineData(false, "btnParents")]
		[InlineData(false, "btnSettingsParents")]
		[InlineData(true, "btnParents")]
		public void ParentalGate_RightCodeOpensTheStore_WrongCodeOrCloseDoesNot(bool englishGate, string opener)
		{
			StartIsland(englishGate ? () => {
				IslandMainScene.Build();
				Canvas canvas = Array.Find(UnityEngine.Object.FindObjectsOfType<Canvas>(), c => c.GetComponentInChildren<ScreenParental>(true) != null);
				UnityEngine.Object.DestroyImmediate(canvas.GetComponentInChildren<ScreenParental>(true).gameObject);
				IslandMainScene.BuildParentalGate(canvas);
			} : (Action)null);
			if (opener == "btnSettingsParents") {
				Press("btnSettings");
			}
			Press(opener);
			Assert.Contains("PARENTAL", Session.ShownScreens());
			Assert.Equal(englishGate, UnityEngine.Object.FindObjectOfType<ScreenParentalGate>() != null);

			// A wrong code: the gate stays, draws a new code and clears what was typed.
			int[] code = ReadCode();
			EnterCode(new[] { (code[0] + 1) % 10, code[1], code[2] });
			Assert.True(IsOpen("PARENTAL"));
			Assert.False(IsOpen("STORE"));
			Assert.Equal(string.Empty, TextOf("txtNumbersEntered"));

			// Closing leaves without the store.
			Press("btnParentalClose");
			Assert.False(IsOpen("PARENTAL"));
			Assert.False(IsOpen("STORE"));

			Press(opener);
			EnterCode(ReadCode());
			Assert.Equal(new[] { "STORE" }, Session.ShownScreens());

			// Closed on a later opening, the gate does not pass on the earlier right code.
			Press("btnStoreClose");
			Assert.False(IsOpen("STORE"));
			Press(opener);
			Press("btnParentalClose");
			Assert.False(IsOpen("PARENTAL"));
			Assert.False(IsOpen("STORE"));
			NoInputErrors();
		}

		[Fact]
		public void Store_ChecksTheConnection_SaysThereIsNone_AndCloses()
		{
			StartIsland();
			Press("btnSettings");
			Press("btnSettingsParents");
			EnterCode(ReadCode());
			Assert.True(IsOpen("STORE"));
			Assert.NotNull(GameObject.Find("StoreButtons"));

			// However the check ends, by the request failing or by the 5 s timeout, it reports no connection.
			Wait(5.5f);
			Assert.Contains("GENERIC_POPUP", Session.ShownScreens());
			Assert.Equal("No internet connection. Please try again later.", TextOf("txtFeedback"));
			Assert.Null(GameObject.Find("StoreLoading"));
			Assert.Null(GameObject.Find("btnYes"));
			Press("btnOk");
			Assert.False(IsOpen("GENERIC_POPUP"));
			Assert.False(IsOpen("STORE"));
			Assert.Contains("OPTIONS", Session.ShownScreens());
			Assert.False(GameController.Instance.UserInfo.IsPremium);
			NoInputErrors();
		}

		/// <summary>
		/// Buy and Restore while the store still checks the connection. The check's request answers in
		/// real time, so these taps come in the frame the store opened. Without a connection the purchaser
		/// was never set up and fails by itself; once set up (as after a check that found the internet)
		/// the billing stand-in answers unpaid. Either way the pop-up shows the failure.
		/// </summary>
		[Theory]
		[InlineData(false, "Purchaser: not initialized")]
		[InlineData(true, "failed: PaymentDeclined")]
		public void Store_BuyAndRestore_FailUnpaid_AndThePlayerStaysNotPremium(bool purchaserSetUp, string logged)
		{
			try {
				if (purchaserSetUp) {
					Purchaser.Instance.InitializePurchasing(available => { });
				}
				StartIsland();
				Press("btnParents");
				int[] code = ReadCode();
				Press("btnNum" + code[0]);
				Press("btnNum" + code[1]);
				Click("btnNum" + code[2]);

				Click("btnBuy");
				Assert.Equal("The purchase could not be completed.", TextOf("txtFeedback"));
				Click("btnOk");
				Click("btnRestore");
				Assert.Equal("No purchase to restore was found.", TextOf("txtFeedback"));
				Click("btnOk");
				Assert.Contains(logged, Log.ToString());
				Assert.Contains("STORE", Session.ShownScreens());

				Wait(5.5f);
				Press("btnOk");
				Assert.False(IsOpen("STORE"));
				Assert.False(GameController.Instance.UserInfo.IsPremium);
				NoInputErrors();
			} finally {
				ForgetPurchaser();
			}
		}

		#region Helpers
		/// <summary>Starts the island on its main menu, as a scene load of the game does, built by islandMain when given.</summary>
		private void StartIsland(Action islandMain = null)
		{
			Scenes.Register();
			if (islandMain != null) {
				Player.RegisterScene("IslandMain", islandMain);
			}
			GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.MAIN_MENU);
			Wait(3f);
			Assert.Contains("MAIN_MENU", Session.ShownScreens());
		}

		private void Press(string name)
		{
			Session.Execute("press " + name);
		}

		/// <summary>Presses without running a frame after it.</summary>
		private static void Click(string name)
		{
			Button button = GameObject.Find(name).GetComponent<Button>();
			Assert.True(button.interactable, name);
			button.onClick.Invoke();
		}

		/// <summary>Whether the screen is up, shown or under a pop-up (the connection check may already have answered).</summary>
		private static bool IsOpen(string screenId)
		{
			return GameObject.Find(screenId) != null;
		}

		private static Toggle Toggle(string name)
		{
			return GameObject.Find(name).GetComponent<Toggle>();
		}

		private static string TextOf(string name)
		{
			return GameObject.Find(name).GetComponent<Text>().text;
		}

		/// <summary>Reads the gate's number words, e.g. "Four-Seven-One", as the player does.</summary>
		private static int[] ReadCode()
		{
			return Array.ConvertAll(TextOf("txtNumbersToEnter").Split('-'), word => Array.IndexOf(Words, word));
		}

		private void EnterCode(int[] code)
		{
			foreach (int digit in code) {
				Press("btnNum" + digit);
			}
		}

		private static void AssertPage(string pages, int page, bool prev, bool next)
		{
			Assert.Equal(((TextAsset)Resources.Load(pages + page)).text, TextOf("txtEULA"));
			Assert.Equal(prev, GameObject.Find("btnEULAPrev") != null);
			Assert.Equal(next, GameObject.Find("btnEULANext") != null);
		}

		private void NoInputErrors()
		{
			Assert.DoesNotContain("input error", Log.ToString());
		}

		/// <summary>The purchaser is a plain singleton: a new process starts without it.</summary>
		private static void ForgetPurchaser()
		{
			typeof(Purchaser).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		#endregion Helpers
	}
}
