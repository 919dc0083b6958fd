using System;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using Play;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The island as the player drives it: its regions' states kept between runs, the happiness bar and
	/// its crises, the control board, the houses and monsters, and the first tutorial.
	/// </summary>
	public class IslandTests : GameTest
	{
		// The board's controls, and points of the island seen from the camera on SUBMARINE: its houses
		// zoomed in, its monster zoomed out (screen pixels).
		private const string SwipeBallLeft = "swipe 900 90 800 90";
		private const string SwipeBallRight = "swipe 900 90 1000 90";
		private const string ZoomIn = "swipe 1060 60 1060 140";
		private const string ZoomOut = "swipe 1060 140 1060 60";
		private const string TapPlay = "tap 1200 90";
		private const string GameSwipeUp = "swipe 640 300 640 450";
		private const string GameSwipeDown = "swipe 640 450 640 300";
		/// <summary>Seconds from the game's scene to the end of its count down, when the swipes are taken.</summary>
		private const float GameStart = 5f;
		private static readonly Vector2 House1 = new Vector2(474f, 419f);
		private static readonly Vector2 House2 = new Vector2(806f, 419f);
		private static readonly Vector2 House3 = new Vector2(640f, 489f);
		private static readonly Vector2 Monster = new Vector2(640f, 318f);
		private const string LevelStartAd = "ad shown at " + ChartboostMediator.Matchbox_LevelStart;
		private static readonly string[] Words = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };

		[Fact]
		public void FirstRun_LeavesOneRegionUnderAttack_APurchaseUnlocksTheOthers_AndALaterRunRestoresThemByName()
		{
			StartIsland();
			UserInfo user = GameController.Instance.UserInfo;
			Assert.Equal(new object[] { "SUBMARINE" }, user.RegionUnderMonsterAttack);
			Assert.Equal(new object[] { "DESERT", "NULL", "NULL", "NULL" }, user.RegionBlocked);
			Assert.Empty(user.RegionUnblocked);
			Assert.Contains("\"regionUnderMonster\":[\"SUBMARINE\"]", File.ReadAllText(Path.Combine(DataPath, "userData.txt")));
			Assert.True(Region(1).CheckIfIsUnderFire());
			Assert.True(Region(1).monster.activeSelf);
			Assert.All(new[] { 0, 2, 3, 4 }, i => Assert.Equal(RegionStates.Blocked, Region(i).regionState));
			// A pillar for each region not blocked, broken by the attack.
			HappinessBarM bar = IslandB.instance.hManager;
			Assert.Single(bar.pilars);
			Assert.Equal(4, bar.blockedPilars.Count);
			Assert.Equal(0f, bar.pilars[0].CurrentPilarLife);

			// Bought through the store (the purchaser set up as after a check that found the internet).
			StoreStandIn.AnswersPaid = true;
			Purchaser.Instance.InitializePurchasing(available => { });
			Do("press btnParents");
			int[] code = Array.ConvertAll(GameObject.Find("txtNumbersToEnter").GetComponent<Text>().text.Split('-'), w => Array.IndexOf(Words, w));
			Do("press btnNum" + code[0], "press btnNum" + code[1]);
			Click("btnNum" + code[2]);
			Click("btnBuy");
			Assert.True(user.IsPremium);
			Assert.Equal(RegionStates.UnderMonsterAttack, Region(0).regionState);
			Assert.Equal(new object[] { "SUBMARINE", "DESERT" }, user.RegionUnderMonsterAttack);
			Assert.Equal(new object[] { "NULL", "NULL", "NULL" }, user.RegionBlocked);
			Assert.Equal(2, bar.pilars.Count);
			Wait(5.5f);
			Do("press btnOk");
			Assert.Equal(new[] { "MAIN_MENU" }, Session.ShownScreens());
			// A premium player sees the regions still blocked as in construction.
			Do(SwipeBallRight);
			Assert.Same(Region(2), IslandB.instance._selectedRegion);
			Assert.True(IslandB.instance.screenMainMenu.inConstructionGraphic.activeSelf);
			Assert.False(IslandB.instance.screenMainMenu.blockGraphic.activeSelf);
			// A game's happiness fills the pillar broken before the purchase, then the unlocked one.
			IslandB.instance.AddHappiness(20, Vector3.zero);
			Wait(1.5f);
			Assert.All(bar.pilars, p => Assert.Equal(p.pilarLife, p.CurrentPilarLife));

			NewProcess();
			StartIsland();
			// Premium is not saved, but the regions it unlocked are.
			Assert.False(GameController.Instance.UserInfo.IsPremium);
			Assert.Equal(RegionStates.UnderMonsterAttack, Region(0).regionState);
			Assert.True(Region(1).CheckIfIsUnderFire());
			Assert.All(new[] { 2, 3, 4 }, i => Assert.Equal(RegionStates.Blocked, Region(i).regionState));
			Assert.Equal(3, IslandB.instance.hManager.blockedPilars.Count);
			NoInputErrors();
		}

		[Fact]
		public void HappinessBar_FilledByAFreedRegion_DrainsOnTheRegionTimer_UntilACrisisBreaksTheRegion()
		{
			StartIsland();
			PlayTutorial();
			ReturnFromGame();
			// Recovered to full, the pillar shows its full colour.
			Assert.Equal(Color.green, ((ColorShaderEffect)IslandB.instance.hManager.pilars[0].colorEffect).sprite.color);
			// Freed again after another game, it is listed once.
			Do(TapPlay);
			Wait(2f);
			ReturnFromGame();
			HappinessBarM bar = IslandB.instance.hManager;
			Pilar pilar = bar.pilars[0];
			Assert.Equal(10f, pilar.CurrentPilarLife);
			Assert.False(Region(1).CheckIfIsUnderFire());
			Assert.False(Region(1).monster.activeSelf);
			Assert.Equal(new object[] { "SUBMARINE" }, GameController.Instance.UserInfo.RegionUnblocked);

			Wait(bar.regionTimer.secondsForCrisis);
			Assert.Equal(10f - bar.leakingHappiness, pilar.CurrentPilarLife);
			Assert.False(Region(1).CheckIfIsUnderFire());

			// Two adds within a second each count once, in the saved sadness as on the pillar.
			IslandB.instance.AddHappiness(1, Vector3.zero);
			IslandB.instance.AddHappiness(1, Vector3.zero);
			Wait(2.5f);
			Assert.Equal(12f - bar.leakingHappiness, pilar.CurrentPilarLife);
			Assert.Equal(pilar.pilarLife - pilar.CurrentPilarLife, bar.GetSadnessValue);

			Wait(bar.regionTimer.secondsForCrisis * 2f);
			Assert.Equal(0f, pilar.CurrentPilarLife);
			Assert.True(Region(1).CheckIfIsUnderFire());
			Assert.True(Region(1).monster.activeSelf);
			Assert.Equal(new object[] { "SUBMARINE" }, GameController.Instance.UserInfo.RegionUnderMonsterAttack);
			Assert.Empty(GameController.Instance.UserInfo.RegionUnblocked);
			NoInputErrors();
		}

		[Theory]
		[InlineData(1, false)]
		[InlineData(2, true)]
		public void CrisesWhileTheGameWasClosed_AreCountedFromTheTimeSavedInRt(int crises, bool regionBroken)
		{
			StartIsland();
			PlayTutorial();
			ReturnFromGame();
			// Quitting saves the time in rt.txt; the game stays closed for that many crises.
			NewProcess();
			string rt = Path.Combine(DataPath, "rt.txt");
			Dictionary<string, object> saved = (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(rt));
			float secondsForCrisis = 20f;
			saved["t"] = Convert.ToInt64(saved["t"]) - TimeSpan.FromSeconds(crises * secondsForCrisis + 5f).Ticks;
			File.WriteAllText(rt, Json.Serialize(saved));

			StartIsland();
			HappinessBarM bar = IslandB.instance.hManager;
			Assert.Equal(secondsForCrisis, bar.regionTimer.secondsForCrisis);
			Assert.Equal(Math.Max(0f, 10f - crises * bar.leakingHappiness), bar.pilars[0].CurrentPilarLife);
			Assert.Equal(regionBroken, Region(1).CheckIfIsUnderFire());
			Assert.Equal(regionBroken, GameController.Instance.UserInfo.RegionUnderMonsterAttack.Contains("SUBMARINE"));
		}

		[Fact]
		public void Board_SwipesToTheNeighbourRegions_ZoomsAndPans_AndPlayLaunchesTheSelectedRegionsGameAfterAnAd()
		{
			StartIsland();
			PlayTutorial();
			// The first play goes to the game without an ad.
			Assert.DoesNotContain(LevelStartAd, Log.ToString());
			ReturnFromGame();
			IslandBall3D ball = IslandB.instance.board.rotation;
			CameraZoom zoom = Camera.main.GetComponent<CameraZoom>();
			Renderer icon = ball.iconSwitch.myRenderer;
			Assert.Same(Region(1).regionCar, icon.material.GetTexture("_MainTex"));

			Do(SwipeBallLeft);
			Wait(0.5f);
			Assert.Same(Region(0), IslandB.instance._selectedRegion);
			Assert.Same(Region(0).regionCar, icon.material.GetTexture("_MainTex"));
			Assert.Equal(Region(0).myPivot.position, zoom.pivotPos.position);
			// A blocked region shows the block, and neither zooms nor plays.
			Assert.True(IslandB.instance.screenMainMenu.blockGraphic.activeSelf);
			Do(ZoomIn, TapPlay);
			Wait(1f);
			Assert.Equal(0f, zoom.mainSlider.value);
			Assert.DoesNotContain(LevelStartAd, Log.ToString());

			Do(SwipeBallRight);
			Wait(0.5f);
			Assert.Same(Region(1), IslandB.instance._selectedRegion);
			Assert.Same(Region(1).regionCar, icon.material.GetTexture("_MainTex"));
			Assert.False(IslandB.instance.screenMainMenu.blockGraphic.activeSelf);

			Do(ZoomIn);
			Wait(0.6f);
			Assert.Equal(1f, zoom.mainSlider.value);
			Assert.Equal(zoom.finalPos.position, zoom.transform.position);
			Assert.True(Region(1).regionDetailM.IsZoomed);
			// Zoomed in, a drag on the ball turns it and pans the camera within the region.
			Quaternion globe = ball.navigation3DControl.transform.rotation;
			Do("swipe 900 90 820 50");
			Assert.NotEqual(globe, ball.navigation3DControl.transform.rotation);
			Vector3 pan = zoom.panPos.localPosition;
			Assert.True(pan.x < 0f && pan.x >= -Region(1).panArea.x && pan.z < 0f && pan.z >= -Region(1).panArea.y, pan.ToString());
			Assert.Same(Region(1), IslandB.instance._selectedRegion);
			Do(ZoomOut);
			Wait(0.6f);
			Assert.Equal(0f, zoom.mainSlider.value);
			Assert.Equal(Vector3.zero, zoom.panPos.localPosition);

			Do(TapPlay);
			Wait(1f);
			InGameData data = GameController.Instance.inGameData;
			Assert.Equal("SUBMARINE", data.LevelName);
			Assert.Equal(1, data.IndexRegionOrder);
			Assert.False(data.UnderAttack);
			Assert.Equal(Region(1).particlePosition.position, data.RegionPosition);
			Assert.Contains(LevelStartAd, Log.ToString());
			Wait(2f);
			Assert.Equal("Submarine", Player.ActiveScene);
			Assert.Contains("SUBMARINE", Session.ShownScreens());
			NoInputErrors();
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void AHouseTappedTwice_GivesItsFeedbackOnce_KeepsItsCoolDown_AndOnlyAHappyOneAddsHappiness(bool freed)
		{
			StartIsland();
			PlayTutorial();
			if (freed) {
				ReturnFromGame();
				Wait(IslandB.instance.hManager.regionTimer.secondsForCrisis);
			} else {
				NewProcess();
				StartIsland();
			}
			HappinessBarM bar = IslandB.instance.hManager;
			HouseParticle particles = UnityEngine.Object.FindObjectOfType<HouseParticle>();
			float life = bar.pilars[0].CurrentPilarLife;
			Do(ZoomIn);
			Wait(0.6f);
			IslandHouse house = Region(1).regionDetailM.islandHouses[2];
			Assert.True(freed ? house.happyGraphics.activeSelf : house.sadGraphics.activeSelf);

			Do(Tap(House3), Tap(House3));
			Wait(1.5f);
			Assert.Equal(freed, house.animator.IsTriggerSet("HappyTouched"));
			Assert.Equal(!freed, house.animator.IsTriggerSet("SadTouched"));
			Assert.Equal(freed ? life + house.happinessQty : life, bar.pilars[0].CurrentPilarLife);
			Assert.Equal(freed, particles.sparkles.isPlaying);
			Assert.True(particles.cloud.isPlaying);
			Assert.Equal(freed, GameController.Instance.GetHappyHouseTimeInSec("SUBMARINE_House2") >= 0f);
			Assert.Equal(!freed, GameController.Instance.GetSadHouseTimeInSec("SUBMARINE_House2") >= 0f);

			// Seen again, it stays hidden while it cools down.
			Do(ZoomOut);
			Wait(0.6f);
			Do(ZoomIn);
			Wait(0.6f);
			Assert.False(house.happyGraphics.activeSelf || house.sadGraphics.activeSelf);
			Assert.True(Region(1).regionDetailM.islandHouses[0].collider.enabled);
			// Hidden, it takes no tap until its cool-down ends.
			Assert.False(house.collider.enabled);
			Do(Tap(House3));
			Wait(1.5f);
			Assert.Equal(freed ? life + house.happinessQty : life, bar.pilars[0].CurrentPilarLife);
			NoInputErrors();
		}

		[Fact]
		public void AMonsterTapped_MovesAlongItsPath_AndAfterItsTapsGoesToItsCave()
		{
			StartIsland();
			PlayTutorial();
			NewProcess();
			StartIsland();
			IslandMonster monster = Region(1).islandMonster;
			Assert.True(monster.aManager._animator.IsTriggerSet(monster.attackingAnimation));
			// A happiness particle flies to the bar on a pooled lerp, which the monster's moves reuse.
			ParticleManager flying = IslandB.instance.hManager.particleManager;
			IslandB.instance.AddHappiness(1, Vector3.zero);
			Wait(2f);

			Do(Tap(Monster));
			Wait(0.6f);
			Assert.Equal(monster.movement.points[1].position, monster.transform.position);
			Do(Tap(Camera.main.WorldToScreenPoint(monster.transform.position)));
			Wait(0.6f);
			Assert.Equal(monster.movement.points[2].position, monster.transform.position);
			Assert.True(monster.collider.enabled);

			Do(Tap(Camera.main.WorldToScreenPoint(monster.transform.position)));
			Wait(1.2f);
			Assert.Equal(monster.finalPaths[1].position, monster.transform.position);
			Assert.True(monster.aManager._animator.IsTriggerSet(monster.idleAnimation));
			// In its cave it takes no more taps.
			Assert.False(monster.collider.enabled);
			Do(Tap(Camera.main.WorldToScreenPoint(monster.transform.position)));
			Wait(0.6f);
			Assert.Equal(monster.finalPaths[1].position, monster.transform.position);
			Assert.Equal(3, GameController.Instance.UserAnalytics.monsterTouched);
			// The particle came back to its pool once, not again with each move.
			Assert.Equal(flying.particles.Count, flying.inactiveParticles.Count);
			NoInputErrors();
		}

		[Fact]
		public void Tutorial_ShowsEachHintAtItsTarget_WaitsForItsInput_GoesOnIntoTheFirstGame_EndsWithTheOkHint_AndIsSaved()
		{
			StartIsland();
			ScreenTuto view = UnityEngine.Object.FindObjectOfType<ScreenTuto>();
			CameraZoom zoom = Camera.main.GetComponent<CameraZoom>();
			AssertHint(view, "MatchboxBall", IslandMainScene.BallPoint);
			// The wheel waits for its step.
			Do(ZoomIn);
			Wait(0.6f);
			Assert.Equal(0f, zoom.mainSlider.value);
			AssertHint(view, "MatchboxBall", IslandMainScene.BallPoint);

			// Turning the ball is the step (an upward drag keeps the region).
			Do("swipe 900 90 900 150");
			AssertHint(view, "ZoomIn", IslandMainScene.WheelPoint);
			Do(ZoomIn);
			Wait(0.6f);
			AssertHint(view, "Faces1", House1);
			Do(Tap(House2));
			AssertHint(view, "Faces1", House1);
			Do(Tap(House1));
			AssertHint(view, "Faces2", House2);
			Do(Tap(House2));
			AssertHint(view, "ZoomOut", IslandMainScene.WheelPoint);
			Do(ZoomOut);
			Wait(0.6f);
			AssertHint(view, "Play", IslandMainScene.PlayPoint);
			Assert.False(GameController.Instance.UserInfo.IsFirstTutoDone);

			// Play hands the tutorial, still on and not done, to the first game, which shows the swipes and ends it.
			Do(TapPlay);
			Wait(2f);
			Assert.Equal("Submarine", Player.ActiveScene);
			Assert.False(GameController.Instance.UserInfo.IsFirstTutoDone);
			Assert.True(GameController.Instance.UserInfo.IsTutorialOn);
			Wait(GameStart);
			view = UnityEngine.Object.FindObjectOfType<ScreenTuto>();
			Assert.True(view.myAnimator.IsTriggerSet("SwipeUp"));
			Do(GameSwipeUp, GameSwipeDown);
			Assert.True(view.myAnimator.IsTriggerSet("Ok"));
			Assert.Equal(new Vector3(Screen.width / 2, Screen.height / 2, 0f), view.toPos.position);
			Assert.True(GameController.Instance.UserInfo.IsFirstTutoDone);
			Assert.False(GameController.Instance.UserInfo.IsTutorialOn);
			Assert.Contains("\"firstTutoDone\":true", File.ReadAllText(Path.Combine(DataPath, "userData.txt")));

			NewProcess();
			StartIsland();
			Assert.True(GameController.Instance.UserInfo.IsFirstTutoDone);
			Assert.Null(UnityEngine.Object.FindObjectOfType<TutoManager>());
			NoInputErrors();
		}

		#region Helpers
		/// <summary>Opens the island on its main menu, as a scene load of the game does.</summary>
		private void StartIsland()
		{
			Scenes.Register();
			GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.MAIN_MENU);
			Wait(3f);
			Assert.Equal(new[] { "MAIN_MENU" }, Session.ShownScreens());
		}

		/// <summary>The first run's tutorial, step by step, through Play on SUBMARINE to its game's two swipes.</summary>
		private void PlayTutorial()
		{
			Do("swipe 900 90 900 150", ZoomIn);
			Wait(0.6f);
			Do(Tap(House1), Tap(House2), ZoomOut);
			Wait(0.6f);
			Do(TapPlay);
			Wait(2f);
			Assert.Equal("Submarine", Player.ActiveScene);
			Wait(GameStart);
			Do(GameSwipeUp, GameSwipeDown);
			Assert.True(GameController.Instance.UserInfo.IsFirstTutoDone);
		}

		/// <summary>Back from SUBMARINE's game with its result, as the summary screen goes back to the island.</summary>
		private void ReturnFromGame()
		{
			GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.MAIN_MENU, new MainMenuData(true, "SUBMARINE"));
			Wait(8f);
			Assert.Equal(new[] { "MAIN_MENU" }, Session.ShownScreens());
		}

		private static IslandRegion Region(int index)
		{
			return IslandB.instance.islandRegions[index];
		}

		private void Do(params string[] lines)
		{
			foreach (string line in lines) {
				Session.Execute(line);
			}
		}

		private static string Tap(Vector3 point)
		{
			return FormattableString.Invariant($"tap {point.x:0} {point.y:0}");
		}

		/// <summary>Presses without running a frame after it.</summary>
		private static void Click(string name)
		{
			GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
		}

		private static void AssertHint(ScreenTuto view, string hint, Vector2 at)
		{
			Assert.True(view.myAnimator.IsTriggerSet(hint), hint);
			Assert.True(Vector3.Distance(at, view.toPos.position) < 1f, hint + " at " + view.toPos.position);
		}

		private void NoInputErrors()
		{
			Assert.DoesNotContain("input error", Log.ToString());
		}
		#endregion Helpers
	}
}
