/*
 * Builds the Desert region's scene from code in one pass, with no state kept between calls. Build
 * first sets up the buggy with its jump and ending states, then the Scorpion with its clips,
 * stinger and venom bullet, then the twister's depth bounds. It goes on to four obstacle groups
 * and the rock-slide special, whose tap input, colour effect and bar are wired to one another. The
 * last step hands the buggy, the Scorpion and the background to the desert game manager through
 * scene.Level.
 */
using UnityEngine;

namespace Play
{
	/// <summary>
	/// The Desert region's game: the buggy drives between two lanes past cactus, ramps, a twister and
	/// the Scorpion's venom, picking coins, up to the rock slide it smashes by tapping fast.
	/// </summary>
	public static class DesertScene
	{
		public static void Build()
		{
			RegionScene scene = new RegionScene();

			DesertVehicle buggy = scene.Player<DesertVehicle>("Buggy", "Drive", "Idle", "Crash");
			// Its clips are the Animator's: the jump ends the jump state, the ending starts the final jump.
			Animator animator = buggy.gameObject.AddComponent<Animator>();
			animator.AddClip("Jump", SceneKit.Clip("Jump", 1f, "EndThisState@1"));
			animator.AddClip("DesertEnding", SceneKit.Clip("DesertEnding", "CreateFinalLerp"));
			RegionScene.State<StateJump>(buggy.gameObject, "Jump");
			// This state gets an empty string, where the Jump and DesertEnding states get the name
			// of their clip.
			StatePreEndWithLerp preEnd = RegionScene.State<StatePreEndWithLerp>(buggy.gameObject, string.Empty);
			// Before the ending, the buggy eases over one second to BuggyStop, a marker placed at
			// the player's x.
			preEnd.positionTo = RegionScene.Marker("BuggyStop", new Vector3(RegionScene.PlayerX, 0f, 0f));
			preEnd.lerpDuration = 1f;
			// The final run leaves toward x = 16.
			RegionScene.State<StateDesertEnding>(buggy.gameObject, "DesertEnding").positionTo = RegionScene.Marker("BuggyAway", new Vector3(16f, 0f, 0f));
			buggy.pSystem = SceneKit.Make<ParticleSystem>("Drift", buggy.transform);
			buggy.vehicleComponents = new[] { SceneKit.Make("Exhaust", buggy.transform) };

			// The Scorpion stands at x = 8. The Attack clip carries ThrowObstacle, and the ending
			// clip carries Step2.
			Scorpion scorpion = scene.Boss<Scorpion>("Scorpion", new Vector3(8f, 0f, 0f), "ScorpionWalk", "ScorpionIdle",
				SceneKit.Clip("ScorpionWalk", "JumpFX@0.25"), SceneKit.Clip("ScorpionIdle"), SceneKit.Clip("Attack", "ThrowObstacle@0.25"),
				SceneKit.Clip("MoveAttack"), SceneKit.Clip("ScorpionEnding", 1f, "Step2@1"));
			// The stinger sits one unit above the Scorpion and marks the venom's starting point.
			scorpion.bulletStartingPos = SceneKit.Make("Stinger", scorpion.transform).transform;
			scorpion.bulletStartingPos.localPosition = new Vector3(0f, 1f, 0f);
			// The Scorpion's ending uses OnTheRocks, at (3, 5, 0), as its parent.
			RegionScene.State<StateScorpionEnding>(scorpion.gameObject, "ScorpionEnding").parent = RegionScene.Marker("OnTheRocks", new Vector3(3f, 5f, 0f)).gameObject;
			BossBullet venom = SceneKit.Make<BossBullet>("Venom");
			venom.tag = "BossBullet";
			// The venom starts at x = 30, beyond the Scorpion at x = 8.
			venom.transform.position = new Vector3(30f, 0f, 0f);
			venom.rend = venom.gameObject.AddComponent<MeshRenderer>();
			venom.col = venom.gameObject.AddComponent<SphereCollider>();

			// The twister sways in depth between these.
			RegionScene.Marker("NearSide", new Vector3(0f, 0f, -0.4f)).tag = "MinDepth";
			// The depth bounds span z = -0.4 to 0.4.
			RegionScene.Marker("FarSide", new Vector3(0f, 0f, 0.4f)).tag = "MaxDepth";

			// A tapped cactus plays its own Hit.
			ObstacleGroup cactus = scene.Group("Cactus");
			Obstacle plant = RegionScene.Obstacle<Obstacle>(cactus.transform, "CactusPlant", 1.5f, RegionScene.Lane, Obstacle_Type.ROCK, true);
			plant.oAnimationType = ObstacleAnimationType.FALLING;
			ObstacleCactus2Movement hit = plant.gameObject.AddComponent<ObstacleCactus2Movement>();
			hit._anim = plant.gameObject.AddComponent<Animator>();
			hit._anim.AddClip("Hit", SceneKit.Clip("Hit"));
			// Each group puts its coins in the other lane. Here the cactus is on Lane and its
			// coins on -Lane; the twister and the sting below follow the same pattern.
			RegionScene.Fill(cactus, plant, RegionScene.Coins(cactus.transform, -RegionScene.Lane));

			ObstacleGroup ramps = scene.Group("Ramps");
			ramps.objects = new BaseObstacle[] {
				RegionScene.Obstacle<Obstacle>(ramps.transform, "Ramp", 1.5f, RegionScene.Lane, Obstacle_Type.RAMP, false),
				RegionScene.Obstacle<Obstacle>(ramps.transform, "TurboRamp", 1.5f, -RegionScene.Lane, Obstacle_Type.RAMP_TURBO, false)
			};
			// The turbo ramp's texture scrolls once its group is sent.
			Obstacle turbo = (Obstacle)ramps.objects[1];
			turbo.oAnimationType = ObstacleAnimationType.MOVING;
			turbo.gameObject.AddComponent<ObstacleTilingFX>().myRenderer = turbo.GetComponent<Renderer>();

			ObstacleGroup twister = scene.Group("Twister");
			Obstacle whirl = RegionScene.Obstacle<Obstacle>(twister.transform, "Whirl", 1.5f, -RegionScene.Lane, Obstacle_Type.TWISTER, false);
			whirl.oAnimationType = ObstacleAnimationType.MOVING;
			ObstacleTwistMovement sway = whirl.gameObject.AddComponent<ObstacleTwistMovement>();
			// The funnel and the sand are children of the whirl.
			sway._twister = SceneKit.Make("Funnel", whirl.transform).transform;
			sway._particle = SceneKit.Make<ParticleSystem>("Sand", whirl.transform);
			RegionScene.Fill(twister, whirl, RegionScene.Coins(twister.transform, RegionScene.Lane));

			ObstacleGroup sting = scene.Group("Sting");
			RegionScene.Fill(sting, RegionScene.Alert(sting.transform, RegionScene.Lane, Obstacle_Type.ALERT),
				RegionScene.Coins(sting.transform, -RegionScene.Lane));

			// The rock slide reddens and its bar grows with each tap, and breaks once full.
			ObastacleSpecial slide = scene.Special("RockSlide");
			// The special's tap input plays the chips, reddens the slide and draws the bar.
			ButtonSmash smash = RegionScene.SpecialInput<ButtonSmash>(slide);
			smash.numberTarget = 6f;
			smash.smashDamage = 1.5f;
			smash.smashResistence = 0.5f;
			smash.pSystem = SceneKit.Make<ParticleSystem>("Chips", slide.transform);
			ColorShaderEffect redden = slide.gameObject.AddComponent<ColorShaderEffect>();
			// This array holds only the renderers present at this point, inactive ones included.
			// Renderers added to the slide later are not part of it.
			redden.renderers = slide.GetComponentsInChildren<MeshRenderer>(true);
			redden.unselectedColor = Color.white;
			redden.selectedColor = new Color(1f, 0.3f, 0.2f, 1f);
			smash.rockEffect = redden;
			GrowingBar bar = slide.gameObject.AddComponent<GrowingBar>();
			bar.growingBar = SceneKit.Make("SmashBar", slide.transform);
			// The bar sits five units above the slide and grows sideways up to 1.
			bar.growingBar.transform.localPosition = new Vector3(0f, 5f, 0f);
			bar.max = 1f;
			bar.growingType = GrowingBar.GrowingType.Horizontal;
			smash.graphic = bar;

			// This call comes last, once every group, the special and both actors have been made.
			scene.Level<MatchboxGameManagerDesert>(buggy, scorpion, 4, scene.Background("Dunes", "Skull"));
		}
	}
}
