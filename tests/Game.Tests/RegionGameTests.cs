/*
 * Drives the region games end to end through the game session. Launch seeds the random generator,
 * sets the user's tutorial flags and the level data, and loads the level scene. Each test then
 * advances frames with WaitFor, Wait and Pass, and sends taps, swipes and presses through Do. The
 * static properties read the running level manager, its player, its generator and the end-of-level
 * rocks again on each access, so they follow whatever scene is loaded. WaitFor turns its budget
 * into sixty frames per second and asserts the condition once the budget is spent, so a timeout
 * fails the test with its description. NextGroup and Pass together walk the generator's groups in
 * the order the player meets them.
 */
using System;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The region games as the island opens them: the level's start, steering, hits, coins and
	/// ramps, the bosses, the special obstacle and the level's end, pause, the summary and the way
	/// back to the island, and the first game's tutorial.
	/// </summary>
	public class RegionGameTests : GameTest
	{
		/// <summary>
		/// Both swipes keep x at 640 and drag between y 300 and y 450. The tests assert that
		/// SwipeUp brings the player to the +Lane height and that SwipeDown, its reverse, brings it
		/// to -Lane.
		/// </summary>
		private const string SwipeUp = "swipe 640 300 640 450";
		private const string SwipeDown = "swipe 640 450 640 300";
		/// <summary>Where the rocks of the level's end stand once the level has stopped.</summary>
		private const string TapRocks = "tap 757 360";
		/// <summary>
		/// This is the player's x while it runs, and Lane is the height of the upper and lower
		/// lanes (+3 and -3), as the first tests assert them.
		/// </summary>
		private const float PlayerX = -6f;
		private const float Lane = 3f;
		/// <summary>
		/// This is the log text expected once the level-complete ad placement shows. The summary
		/// test expects it only after the island has waited about five seconds.
		/// </summary>
		private const string LevelCompleteAd = "ad shown at " + ChartboostMediator.Matchbox_LevelComplete;

		/// <summary>
		/// The desert level and the submarine level both run under this manager type, so the cast
		/// holds after either Launch.
		/// </summary>
		private static MatchboxGameManagerDesert Level { get { return (MatchboxGameManagerDesert)BaseLevelManager.instance; } }

		private static Matchbox Runner { get { return Level.matchbox; } }

		private static ObstacleGenerator Generator { get { return Level.levelGenerator; } }

		/// <summary>
		/// This is null until the level's end brings in the special obstacle, which is why
		/// WaitForRocks checks it for null before reading its collider.
		/// </summary>
		private static ObastacleSpecial Rocks { get { return UnityEngine.Object.FindObjectOfType<ObastacleSpecial>(); } }

		[Fact]
		public void ALevel_RunsTheIntros_CountsDown_SendsAndRecyclesGroups_ScrollsTheBackground_AndMapsTheDistance()
		{
			// The level is launched with a boss so that the octopus's intro and its map icon can
			// be checked.
			Launch("SUBMARINE", true);
			ScreenSubmarineGUI hud = UnityEngine.Object.FindObjectOfType<ScreenSubmarineGUI>();
			PlayerBase octopus = Level.boss;
			Assert.IsType<StateIntroStep>(Runner.stateManager.GetCurrentState);
			Assert.True(hud.initialPart.activeSelf);
			Assert.False(hud.ingamePart.activeSelf);
			// The boss comes in once the player is in its place.
			WaitFor(() => octopus.stateManager.GetCurrentState is StateIntroStep, 2f, "the boss's intro");
			// The boss's intro starts only once the player's own intro has ended, so the player is
			// already idle at its fixed x.
			Assert.IsType<StateIdle>(Runner.stateManager.GetCurrentState);
			Assert.Equal(new Vector3(PlayerX, 0f, 0f), Runner.transform.position);
			// No group is sent before the count down ends, and input stays off until then.
			Assert.Equal(0, Generator.GetActiveGroups);
			Assert.False(Level.input.GetEnableInput());

			WaitForStart();
			Assert.False(hud.initialPart.activeSelf);
			Assert.True(hud.ingamePart.activeSelf);
			Assert.True(Level.input.GetEnableInput());
			RoadMap map = UnityEngine.Object.FindObjectOfType<RoadMap>();
			Assert.True(map.bossIcon.gameObject.activeSelf);
			Transform backdrop = GameObject.Find("Sea").transform;
			float backdropX = backdrop.position.x;
			float icon = map.matchboxIcon.anchoredPosition.x;

			// The first group comes in right of the screen and moves left at speed x multiplier.
			ObstacleGroup first = NextGroup();
			// A precision of 0 rounds both values to whole units, so small per-frame timing
			// differences do not fail the comparison.
			Assert.Equal(Generator.startAt, first.transform.position.x, 0);
			Wait(1f);
			Assert.IsType<StateMoving>(octopus.stateManager.GetCurrentState);
			// After one second the group has moved by speed times multiplier. For example, with
			// startAt 20, speed 5 and multiplier 1, it should stand near 15.
			Assert.Equal(Generator.startAt - Generator.speed * Generator.speedMultiplier, first.transform.position.x, 0);
			Assert.True(backdrop.position.x < backdropX);
			Assert.True(map.matchboxIcon.anchoredPosition.x > icon);
			Assert.True(map.orangeMap.sizeDelta.x > 0f);

			// Past the left of the screen it is put away and made whole again.
			Coin coin = first.objects.OfType<Coin>().First();
			WaitFor(() => !first.gameObject.activeSelf, 10f, "the first group is recycled");
			// The coin is read after the group has gone inactive, so its active flag shows whether
			// the recycle restored the group's objects.
			Assert.True(coin.gameObject.activeSelf);
			Assert.True(Generator.GetActiveGroups >= 1);
		}

		[Fact]
		public void Swipes_SteerThePlayer_AnObstacleHitsItUnlessImmortal_AndCoinsAreCounted()
		{
			Launch("SUBMARINE", false);
			WaitForStart();
			Do(SwipeDown);
			// Each swipe gets 1.5 s so that the move between lanes finishes before the height is
			// compared to one decimal.
			Wait(1.5f);
			Assert.Equal(PlayerStatus.MovingDown, Runner._playerStatus);
			Assert.Equal(-Lane, Runner.transform.position.y, 1);
			Do(SwipeUp);
			Wait(1.5f);
			Assert.Equal(Lane, Runner.transform.position.y, 1);

			ObstacleGroup first = NextGroup();
			Assert.Equal("RockUp", first.name);
			// The RockUp obstacle hits once, and the hit leaves the player immortal.
			Assert.Equal((1, true), Pass(first, ObstacleLane(first)));
			Assert.True(Runner.IsInmortal);
			// The eel goes through the player, immortal since the hit.
			ObstacleGroup second = NextGroup();
			Assert.Equal("Eel", second.name);
			Assert.Equal((0, true), Pass(second, ObstacleLane(second)));
			Assert.True(Runner.GetComponent<PowerUpInmortal>().enabled);
			// The eel's swim animation has advanced, which shows it was playing while the eel
			// passed.
			Assert.True(second.objects[0].GetComponent<Animation>()["EelSwim"].time > 0f);
			ObstacleGroup third = NextGroup();
			// By now immortality has ended, and taking the third group's coin lane picks up its
			// three coins and sets the clamps' Pick trigger.
			Assert.Equal((0, true), Pass(third, CoinLane(third)));
			Assert.False(Runner.IsInmortal);
			Assert.Equal(3, Runner.coins);
			Assert.True(((Submarine)Runner).ClampsAnimator.IsTriggerSet("Pick"));
			Assert.All(third.objects.OfType<Coin>(), c => Assert.False(c.gameObject.activeSelf));
		}

		[Fact]
		public void ATapBreaksACactus_AndATurboRampMakesTheBuggyJump_SpeedingTheLevelUpUntilItLands()
		{
			Launch("DESERT", false);
			WaitForStart();
			DesertVehicle buggy = (DesertVehicle)Runner;
			// A tap on an obstacle on layer 12 attacks it: the cactus plays its own Hit and hits no more.
			ObstacleGroup cactus = NextGroup();
			Assert.Equal("Cactus", cactus.name);
			Obstacle plant = cactus.objects.OfType<Obstacle>().Single();
			// The layer is checked first because the tap attack acts on layer 12 obstacles.
			Assert.Equal(12, plant.gameObject.layer);
			// The tap waits until the cactus is left of x 8. WorldToScreenPoint then turns its
			// world position into pixels, which are formatted with no decimals and the invariant
			// culture for the tap command.
			WaitFor(() => plant.transform.position.x < 8f, 5f, "the cactus on screen");
			Vector3 at = Camera.main.WorldToScreenPoint(plant.transform.position);
			Do(FormattableString.Invariant($"tap {at.x:0} {at.y:0}"));
			Assert.False(plant.GetComponent<Collider>().enabled);
			Assert.True(plant.GetComponent<Animator>().IsTriggerSet("Hit"));
			Assert.True(buggy.pSystem.isPlaying);
			Assert.True(buggy.GetComponent<Animator>().IsTriggerSet("VehicleDrifting"));
			// With its collider turned off, the cactus no longer hits, even when the buggy runs
			// through its lane.
			Assert.Equal((0, true), Pass(cactus, ObstacleLane(cactus)));

			ObstacleGroup ramps = NextGroup();
			Assert.Equal("Ramps", ramps.name);
			Obstacle turbo = ramps.objects.OfType<Obstacle>().Single(o => o.oType == Obstacle_Type.RAMP_TURBO);
			// Immortal as after a hit, the buggy still takes the ramp.
			Runner.IsInmortal = true;
			// Steer chooses the swipe by the sign of the ramp's height, which brings the buggy
			// into the turbo ramp's lane.
			Steer(turbo.transform.position.y);
			WaitFor(() => Runner.stateManager.GetCurrentState is StateJump, 5f, "the jump");
			// Sent with its group, the turbo ramp scrolls its texture.
			Assert.True(turbo.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y < 0f);
			Assert.True(Runner.IsInmortal);
			// Input stays off for the whole jump.
			Assert.False(Level.input.GetEnableInput());
			Wait(0.5f);
			// Half a second into the jump, the multiplier must be above 3.
			Assert.True(Generator.GetSpeedMultiplier() > 3f, "turbo " + Generator.GetSpeedMultiplier());
			// After the landing, a short wait lets the multiplier return to its base value, and
			// immortality and input come back.
			WaitFor(() => Runner.stateManager.GetCurrentState is StateMoving, 1f, "the landing");
			Wait(0.1f);
			Assert.Equal(Generator.speedMultiplier, Generator.GetSpeedMultiplier());
			Assert.False(Runner.IsInmortal);
			Assert.True(Level.input.GetEnableInput());
			// Put away past the screen, the broken cactus takes hits and taps again.
			WaitFor(() => plant.GetComponent<Collider>().enabled, 5f, "the cactus made whole");

			// Stopped while a turbo still speeds it up, the level slows down to a halt.
			Generator.StartTurboSpeed();
			Wait(0.5f);
			bool stopped = false;
			// StopScrolling invokes the callback once the halt is reached, and the flag lets
			// WaitFor watch for it.
			Generator.StopScrolling(false, () => stopped = true);
			float atStop = Generator.GetSpeedMultiplier();
			Wait(0.5f);
			// The multiplier is sampled at the stop and again half a second later. It must have
			// fallen, even though a turbo was still raising it.
			Assert.True(Generator.GetSpeedMultiplier() < atStop, "slowing from " + atStop);
			WaitFor(() => stopped, 10f, "the halt");
			Assert.Equal(0f, Generator.GetSpeedMultiplier());
		}

		[Fact]
		public void TheOctopus_RaisesItsTentacleAtTheAlert_AndAtTheEndDropsTheRocks_ThenWaits()
		{
			Launch("SUBMARINE", true);
			WaitForStart();
			Octopus octopus = (Octopus)Level.boss;
			// Single requires exactly one alert obstacle across the normal groups and fails
			// otherwise.
			AlertAnimation alert = Generator.normalObstacles.SelectMany(g => g.objects).OfType<AlertAnimation>().Single();
			WaitFor(() => alert.gameObject.activeInHierarchy, 10f, "the alert's group");
			// The alert obstacle stays hidden before the attack. Once the attack comes it shows
			// within the screen, with its collider on.
			Assert.False(alert.alertObstacle._myRenderer.enabled);
			WaitFor(() => alert.alertObstacle._myRenderer.enabled, 5f, "the attack");
			Assert.True(alert.transform.position.x <= Generator.GetRightSideOfScreen());
			Assert.False(alert.shadow.activeSelf);
			Assert.True(alert.alertObstacle.GetComponent<Collider>().enabled);

			WaitFor(() => octopus.stateManager.GetCurrentState is StateOctopusEnding, 15f, "the octopus's ending");
			// At the octopus's ending the player is idle and the rocks take no taps yet. The
			// grabbed rock's animation is playing half a second later.
			Assert.IsType<StateIdle>(Runner.stateManager.GetCurrentState);
			Assert.False(Rocks.tapCollider.enabled);
			Wait(0.5f);
			Assert.True(octopus.GetComponent<StateOctopusEnding>().grabbedRock.GetComponent<Animation>().isPlaying);
			// Next the octopus waits and the player enters its pre-end. Within a second the rocks
			// turn on their collider and show the hand hint.
			WaitFor(() => octopus.stateManager.GetCurrentState is StateBossWaiting, 1f, "the octopus waits");
			Assert.IsType<StatePreEnd>(Runner.stateManager.GetCurrentState);
			WaitFor(() => Rocks.tapCollider.enabled, 1f, "the rocks are ready");
			Assert.True(Rocks.handHint.activeSelf);
		}

		[Fact]
		public void TheScorpion_ThrowsItsVenomAtTheAlert_AndAtTheEndClimbsTheRocks_AndReadiesThem()
		{
			Launch("DESERT", true);
			WaitForStart();
			Scorpion scorpion = (Scorpion)Level.boss;
			BossBullet venom = UnityEngine.Object.FindObjectOfType<BossBullet>();
			AlertAnimation alert = Generator.normalObstacles.SelectMany(g => g.objects).OfType<AlertAnimation>().Single();
			// The venom stays hidden until the throw. The test follows the sequence: the shadow
			// appears, the venom shows, and then the alert obstacle shows as the venom hides
			// again.
			Assert.False(venom.rend.enabled);
			WaitFor(() => alert.gameObject.activeInHierarchy, 10f, "the alert's group");
			Assert.False(alert.shadow.activeSelf);
			WaitFor(() => alert.shadow.activeSelf, 5f, "the attack");
			Assert.False(alert.alertObstacle._myRenderer.enabled);
			WaitFor(() => venom.rend.enabled, 0.5f, "the throw");
			WaitFor(() => alert.alertObstacle._myRenderer.enabled, 0.5f, "the venom lands");
			Assert.False(venom.rend.enabled);
			// The venom lands within half a unit of the alert's shadow.
			Assert.InRange(Vector3.Distance(alert.shadow.transform.position, venom.transform.position), 0f, 0.5f);
			Assert.Equal(Obstacle_Type.ALERT, alert.alertObstacle.oType);

			WaitFor(() => scorpion.stateManager.GetCurrentState is StateScorpionEnding, 15f, "the scorpion's ending");
			// At its ending the scorpion is parented under the transform that its ending state
			// names.
			Assert.Same(scorpion.GetComponent<StateScorpionEnding>().parent.transform, scorpion.transform.parent);
			Assert.False(Rocks.tapCollider.enabled);
			WaitFor(() => Runner.stateManager.GetCurrentState is StatePreEndWithLerp, 1.5f, "the buggy's pre-end");
			WaitFor(() => Rocks.tapCollider.enabled, 1f, "the rocks are ready");
		}

		[Fact]
		public void TheFallingRocks_CrackWithEachTap_AndTheThirdEndsTheLevelOnTheSummary()
		{
			Launch("SUBMARINE", false);
			WaitForStart();
			WaitForRocks();
			ShowingObjects cracks = Rocks.GetComponent<ShowingObjects>();
			Assert.True(Rocks.handHint.activeSelf);
			// No crack shows before the first tap. Each tap shows the next crack, and the first
			// tap also hides the hand hint.
			Assert.All(cracks.objectsToShow, c => Assert.False(c.childObject.activeSelf));
			Do(TapRocks);
			Assert.False(Rocks.handHint.activeSelf);
			Assert.True(cracks.objectsToShow[0].childObject.activeSelf);
			Assert.False(cracks.objectsToShow[1].childObject.activeSelf);
			Do(TapRocks);
			// Two taps are not enough. The third tap turns the collider off, and the player's
			// ending follows within a second.
			Assert.IsNotType<StateEnding>(Runner.stateManager.GetCurrentState);
			Do(TapRocks);
			Assert.False(Rocks.tapCollider.enabled);
			WaitFor(() => Runner.stateManager.GetCurrentState is StateEnding, 1f, "the player's ending");
			Assert.False(Level.input.GetEnableInput());
			WaitFor(() => Session.ShownScreens().Contains("SUMMARY"), 3f, "the summary");
			// No boss was launched, so the summary shows the freed region instead of the beaten
			// boss.
			AssertSummary(Runner.coins, false);
		}

		[Fact]
		public void TheRockSlide_FillsItsBarWithFastTaps_DrainsBetween_AndOnceFullEndsTheLevelOnTheSummary()
		{
			Launch("DESERT", false);
			WaitForStart();
			WaitForRocks();
			GrowingBar bar = Rocks.GetComponent<GrowingBar>();
			Renderer rock = GameObject.Find("RockWall").GetComponent<Renderer>();
			Do(TapRocks);
			float filled = bar.growingBar.transform.localScale.x;
			// One tap fills between a fifth and a quarter of the bar and tints the rock wall away
			// from white.
			Assert.InRange(filled, 0.2f, 0.25f);
			Assert.NotEqual(Color.white, rock.sharedMaterial.GetColor("_Color"));
			Wait(1f);
			// Left alone for a second, the bar drains by more than 0.05.
			Assert.True(bar.growingBar.transform.localScale.x < filled - 0.05f);
			// Four more quick taps still leave the bar short. The next tap fills it, the wall
			// turns white again, and the buggy ends at x 16.
			Do(TapRocks, TapRocks, TapRocks, TapRocks);
			Assert.IsNotType<StateDesertEnding>(Runner.stateManager.GetCurrentState);
			Do(TapRocks);
			WaitFor(() => Runner.stateManager.GetCurrentState is StateDesertEnding, 1f, "the buggy's ending");
			Assert.Equal(Color.white, rock.sharedMaterial.GetColor("_Color"));
			WaitFor(() => Session.ShownScreens().Contains("SUMMARY"), 3f, "the summary");
			Assert.Equal(new Vector3(16f, 0f, 0f), Runner.transform.position);
			AssertSummary(Runner.coins, false);
		}

		[Fact]
		public void TheRockSlide_WithoutARockEffect_StillEndsTheLevelOnceFull()
		{
			Launch("DESERT", false);
			WaitForStart();
			WaitForRocks();
			// With the rock effect removed, six quick taps must still fill the bar and end the
			// level.
			Rocks.GetComponent<ButtonSmash>().rockEffect = null;
			Do(TapRocks, TapRocks, TapRocks, TapRocks, TapRocks, TapRocks);
			WaitFor(() => Runner.stateManager.GetCurrentState is StateDesertEnding, 1f, "the buggy's ending");
		}

		[Fact]
		public void Pause_StopsTheLevel_TogglesMusicAndSounds_ResumeGoesOn_AndExitSavesAndGoesToTheIsland()
		{
			Launch("DESERT", false);
			WaitForStart();
			// Waiting for exactly one active group ensures that the group checked is the one in
			// flight.
			WaitFor(() => Generator.GetActiveGroups == 1, 1f, "the first group");
			ObstacleGroup group = NextGroup();
			AudioManager audio = GameController.Instance.AudioManager;
			// Music is started by hand so the toggles can be seen to stop it and start it again.
			audio.PlayMusic();
			Do("press Pause");
			Assert.Equal(new[] { "POP_UP_PAUSE" }, Session.ShownScreens());
			Assert.True(Level.isPaused);
			Assert.False(Level.input.GetEnableInput());
			float x = group.transform.position.x;
			Wait(1f);
			// Paused for a whole second, the group has not moved at all.
			Assert.Equal(x, group.transform.position.x);

			ScreenPausePopUp pause = UnityEngine.Object.FindObjectOfType<ScreenPausePopUp>();
			Do("press Music");
			Assert.False(GameController.Instance.UserInfo.HasMusic);
			Assert.False(audio.musicSource.isPlaying);
			Do("press Sounds");
			Assert.False(GameController.Instance.UserInfo.HasSounds);
			Assert.Equal(pause.tgsSound.spriteOff, pause.tgsSound.toggleImage.sprite);
			Do("press Music");
			Assert.True(audio.musicSource.isPlaying);
			Do("press Resume");
			Assert.Equal(new[] { "SUBMARINE" }, Session.ShownScreens());
			Assert.False(Level.isPaused);
			Assert.True(Level.input.GetEnableInput());
			Wait(0.5f);
			// After the resume, half a second moves the group by half of speed times multiplier,
			// compared in whole units.
			Assert.Equal(x - Generator.speed * Generator.speedMultiplier * 0.5f, group.transform.position.x, 0);

			// Opened again, it shows the switches as they were left.
			Do("press Pause");
			// Music was switched off and back on, while sounds were left off.
			Assert.True(pause.tgMusic.isOn);
			Assert.False(pause.tgSound.isOn);
			Assert.Equal(pause.tgsSound.spriteOff, pause.tgsSound.toggleImage.sprite);
			Do("press Exit");
			// Exit saves the settings and loads the island. The three seconds cover the load,
			// after which the saved file records sounds as off.
			Wait(3f);
			Assert.Equal("IslandMain", Player.ActiveScene);
			Assert.Equal(new[] { "MAIN_MENU" }, Session.ShownScreens());
			Assert.Contains("\"sounds\":false", File.ReadAllText(Path.Combine(DataPath, "userData.txt")));
			Assert.DoesNotContain("input error", Log.ToString());
		}

		[Fact]
		public void TheSeasShoalAndLightRays_PassWithTheLevel_AndStandStillWhileItIsPaused()
		{
			Launch("SUBMARINE", false);
			WaitForStart();
			Shoal shoal = UnityEngine.Object.FindObjectOfType<Shoal>();
			// Single requires exactly one stingray in the shoal.
			Fish stingRay = shoal.fish.OfType<StringRay>().Single();
			LightDecorationBG rays = UnityEngine.Object.FindObjectOfType<LightDecorationBG>();
			// This keeps the rays' starting x, because they start moving only later and the wait
			// compares against it.
			float raysX = rays.transform.position.x;
			// With the seed, the shoal is the first decoration to come in.
			WaitFor(() => stingRay.GetComponent<Animator>().IsTriggerSet("Swim"), 1f, "the shoal comes in");
			AssertStillWhilePaused(shoal.transform, stingRay.transform);
			// A swimming fish keeps the shoal's depth, in front of the sea backdrop.
			Assert.Equal(shoal.transform.position.z, stingRay.transform.position.z);
			// The light rays come in front midway through the level.
			WaitFor(() => rays.transform.position.x < raysX, 10f, "the light rays");
			AssertStillWhilePaused(rays.transform);
		}

		[Theory]
		[InlineData("Menu")]
		[InlineData("Ok")]
		public void TheSummary_ShowsTheCoinsAndTheBossDebrief_AndGoesBackToTheIsland_WhichCelebratesTheRegion(string button)
		{
			Launch("SUBMARINE", true);
			WaitForStart();
			ObstacleGroup group;
			// NextGroup gives null once every group is behind the player, so the loop takes each
			// group's coin lane until then.
			while ((group = NextGroup()) != null) {
				Pass(group, CoinLane(group));
			}
			WaitForRocks();
			Do(TapRocks, TapRocks, TapRocks);
			WaitFor(() => Session.ShownScreens().Contains("SUMMARY"), 3f, "the summary");
			// With the fixed seed, the coin lanes of all groups add up to nine coins.
			Assert.Equal(9, Runner.coins);
			AssertSummary(9, true);

			// Both Menu and Ok must lead back to the island's main menu.
			Do("press " + button);
			Wait(3f);
			Assert.Equal("IslandMain", Player.ActiveScene);
			Assert.Equal(new[] { "MAIN_MENU" }, Session.ShownScreens());
			// The region's happy feedback plays its particles and frees it: its floor and its icon turn happy.
			// Then an ad shows and the board comes back.
			IslandRegion region = IslandB.instance.GetIslandRegion("SUBMARINE");
			Assert.True(region.happyFeedback.pSystem.isPlaying);
			Assert.Equal(RegionStates.Idle, region.regionState);
			RegionMaterialChanger floor = region.regionEffects.rMaterialChanger;
			Assert.Same(floor.floorTexture_Happy, floor.floorMaterial.GetTexture(floor.floorChannel));
			Assert.True(region.GetComponentInChildren<RegionStateIcon>().idle.activeSelf);
			Assert.Contains("SUBMARINE", GameController.Instance.UserInfo.RegionUnblocked);
			AnimationState boardIn = IslandB.instance.board.GetComponent<Animation>()["BoardIn"];
			// The board's in-animation has not started on arrival. After five seconds the ad has
			// shown and the animation has begun.
			Assert.Equal(0f, boardIn.time);
			Assert.DoesNotContain(LevelCompleteAd, Log.ToString());
			Wait(5f);
			Assert.Contains(LevelCompleteAd, Log.ToString());
			Assert.True(boardIn.time > 0f);
		}

		/// <summary>The tutorial ends with its Final step, or with the step flagged as its last hint.</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void TheFirstGamesTutorial_GuidesTheSwipesWithItsCoins_ThenTheGeneratorTakesOver(bool swipeDownIsTheLastHint)
		{
			Launch("SUBMARINE", false, true);
			WaitForStart();
			// The last-hint flag is set on the SwipeDown hint before any swipe, so both ways of
			// ending the tutorial are covered.
			UnityEngine.Object.FindObjectOfType<TutoManager>().GetComponents<TutoHint>().Single(h => h.myTutoID == TutoEnum.SwipeDown)._isTheLastHint = swipeDownIsTheLastHint;
			ScreenTuto view = UnityEngine.Object.FindObjectOfType<ScreenTuto>();
			TutoObstaclesManager tutoCoins = UnityEngine.Object.FindObjectOfType<TutoObstaclesManager>();
			Assert.True(view.myAnimator.IsTriggerSet("SwipeUp"));
			Wait(3f);
			// During the tutorial the generator sends no groups.
			Assert.Equal(0, Generator.GetActiveGroups);
			// Only the hinted swipe counts.
			Do(SwipeDown);
			// The wrong swipe is ignored: the player keeps its up status and both coin rows
			// remain.
			Assert.Equal(PlayerStatus.MovinUp, Runner._playerStatus);
			Assert.Equal(2, tutoCoins.tutoCoins.Count);

			Do(SwipeUp);
			Assert.True(view.myAnimator.IsTriggerSet("SwipeDown"));
			// The hinted swipe releases one row and shows the next hint.
			Assert.Single(tutoCoins.tutoCoins);
			// The released coins stop while the game is paused.
			Transform row = GameObject.Find("TutoCoinsUp").transform;
			Wait(0.5f);
			Do("press Pause");
			// The position is taken once the row has come in, within ten units of the screen's
			// right side.
			float x = row.position.x;
			Assert.True(x < Generator.GetRightSideOfScreen() + 10f);
			Wait(1f);
			Assert.Equal(x, row.position.x);
			Do("press Resume");
			// After the resume the player picks up the three upper coins, and the tutorial is not
			// yet marked done.
			WaitFor(() => Runner.coins == 3, 6f, "the upper tutorial coins");
			Assert.Equal(0, Generator.GetActiveGroups);
			Assert.False(GameController.Instance.UserInfo.IsFirstTutoDone);

			Do(SwipeDown);
			// The last hinted swipe releases the last row, marks the first tutorial done, turns
			// the tutorial off and saves the result to the user file.
			Assert.Empty(tutoCoins.tutoCoins);
			Assert.True(GameController.Instance.UserInfo.IsFirstTutoDone);
			Assert.False(GameController.Instance.UserInfo.IsTutorialOn);
			Assert.Contains("\"firstTutoDone\":true", File.ReadAllText(Path.Combine(DataPath, "userData.txt")));
			Assert.True(view.myAnimator.IsTriggerSet("Ok"));
			// Three more coins from the lower row make six. Input is then on and the generator
			// starts sending groups.
			WaitFor(() => Runner.coins == 6, 6f, "the lower tutorial coins");
			Assert.True(Level.input.enabled);
			WaitFor(() => Generator.GetActiveGroups > 0, 1f, "the generator's groups");
		}

		#region Helpers
		/// <summary>Opens a region's game as the island's Play does for its selected region.</summary>
		private void Launch(string level, bool boss, bool tutorial = false)
		{
			// The generator draws its groups at random: the same seed gives the same order.
			UnityEngine.Random.InitState(1);
			// The test scenes must be registered before the scene manager loads one.
			Scenes.Register();
			UserInfo user = GameController.Instance.UserInfo;
			user.IsFirstTutoDone = !tutorial;
			user.IsTutorialOn = tutorial;
			// DESERT uses region index 0, and any other level uses index 1.
			user.LastRegionIndex = level == "DESERT" ? 0 : 1;
			GameController.Instance.inGameData = new InGameData {
				HasBoss = boss, FirstTime = false, IndexRegionOrder = user.LastRegionIndex, LevelName = level
			};
			// The level name must match a SceneToLoad member, or Enum.Parse throws. Both games
			// open the SUBMARINE screen.
			GameController.Instance.sceneManager.Load((SceneManager.SceneToLoad)Enum.Parse(typeof(SceneManager.SceneToLoad), level), ScreenIds.RESOURCES_SCREENS.SUBMARINE);
			WaitFor(() => Session.ShownScreens().Contains("SUBMARINE"), 2f, "the game's screen");
		}

		private void WaitFor(Func<bool> condition, float seconds, string what)
		{
			// The condition is checked before each frame, for at most seconds times 60 frames, so
			// 5 s allows up to 300 frames. The final assert checks it once more, so a condition
			// met on the last frame still passes.
			for (int i = 0; i < seconds * 60f && !condition(); i++) {
				Session.Frames(1);
			}
			Assert.True(condition(), what);
		}

		/// <summary>The count down is over and the player runs.</summary>
		private void WaitForStart()
		{
			WaitFor(() => Runner.stateManager.GetCurrentState is StateMoving, 5f, "the game starts");
		}

		/// <summary>The level has stopped at its end, and the rocks take taps.</summary>
		private void WaitForRocks()
		{
			// This waits up to 25 s for three things: the level has stopped, the rocks exist, and
			// their collider is on.
			WaitFor(() => Generator.GetSpeedMultiplier() == 0f && Rocks != null && Rocks.tapCollider.enabled, 25f, "the rocks");
		}

		private void Do(params string[] lines)
		{
			// Each line is passed to the session in the given order.
			foreach (string line in lines) {
				Session.Execute(line);
			}
		}

		private void Steer(float lane)
		{
			// Only the sign of the lane matters: a height above zero swipes up, and zero or below
			// swipes down.
			Do(lane > 0f ? SwipeUp : SwipeDown);
		}

		/// <summary>The next group the player meets, once it is on its way; null after the last.</summary>
		private ObstacleGroup NextGroup()
		{
			// The wait fails the test unless a group is active within five seconds. Among the
			// non-special groups whose end is still ahead of one unit behind the player, the
			// leftmost is the next one met.
			WaitFor(() => Generator.GetActiveGroups > 0, 5f, "a group on its way");
			return UnityEngine.Object.FindObjectsOfType<ObstacleGroup>()
				.Where(g => !g.isSpecial && g.GetEndOfObstacle().position.x > Runner.transform.position.x - 1f)
				.OrderBy(g => g.transform.position.x).FirstOrDefault();
		}

		private static float ObstacleLane(ObstacleGroup group)
		{
			// This gives the height of the group's first object that is not a coin, while CoinLane
			// gives the height of its first coin.
			return group.objects.First(o => !(o is Coin)).transform.position.y;
		}

		private static float CoinLane(ObstacleGroup group)
		{
			return group.objects.OfType<Coin>().First().transform.position.y;
		}

		/// <summary>
		/// Steers to the lane and runs until the group has gone by; gives the hits taken and whether
		/// the player was in the lane as the group's first object went through it.
		/// </summary>
		private (int, bool) Pass(ObstacleGroup group, float lane)
		{
			Steer(lane);
			int hits = 0;
			bool inLane = false;
			// Keeping the previous state lets a hit that lasts several frames count only once, on
			// its entry into StateHit.
			State before = Runner.stateManager.GetCurrentState;
			Transform first = group.objects[0].transform;
			// The loop stops as soon as the group is put away or its end passes one unit behind
			// the player.
			while (group.gameObject.activeSelf && group.GetEndOfObstacle().position.x > Runner.transform.position.x - 1f) {
				Session.Frames(1);
				State now = Runner.stateManager.GetCurrentState;
				hits += now is StateHit && !(before is StateHit) ? 1 : 0;
				before = now;
				// inLane becomes true in any frame where the first object is within 0.2 in x of
				// the player and the player is within 1 of the lane's height.
				inLane |= Mathf.Abs(first.position.x - Runner.transform.position.x) < 0.2f && Mathf.Abs(Runner.transform.position.y - lane) < 1f;
			}
			return (hits, inLane);
		}

		/// <summary>Pauses the level: the moving objects stand still, and move on once it is resumed.</summary>
		private void AssertStillWhilePaused(params Transform[] moving)
		{
			Do("press Pause");
			// The x positions are captured once the pause is in place, before a second of frames
			// runs.
			float[] at = moving.Select(t => t.position.x).ToArray();
			Wait(1f);
			Assert.Equal(at, moving.Select(t => t.position.x));
			Do("press Resume");
			Wait(0.1f);
			// A tenth of a second after the resume, every given object must stand further left
			// than it was while paused.
			Assert.All(moving.Select((t, i) => t.position.x < at[i]), Assert.True);
		}

		private void AssertSummary(int coins, bool boss)
		{
			ScreenSummary summary = UnityEngine.Object.FindObjectOfType<ScreenSummary>();
			Assert.Equal(new[] { "SUMMARY" }, Session.ShownScreens());
			// The coin count must appear both on the summary and in the debrief's ok panel.
			Assert.Equal(coins.ToString(), summary.txtCoins.text);
			Assert.Equal(coins.ToString(), summary.debrief.ok.txtCoins.text);
			Assert.True(summary.debrief.ok.successMark.activeSelf);
			// With a boss the debrief shows BossBeaten, and without one it shows RegionFreed. Only
			// the matching object may be found, and the matching debrief animation must have
			// begun.
			Assert.Equal(boss, GameObject.Find("BossBeaten") != null);
			Assert.Equal(!boss, GameObject.Find("RegionFreed") != null);
			Assert.NotNull(GameObject.Find("CoinsBag"));
			Assert.True(summary.debrief._anim[boss ? "DebriefWithBoss" : "DebriefWithoutBoss"].time > 0f);
		}
		#endregion Helpers
	}
}
