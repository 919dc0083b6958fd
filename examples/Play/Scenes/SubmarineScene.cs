using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The Submarine region's game: the submarine swims between two lanes past rocks, an eel and the
	/// Octopus's tentacles, picking coins, up to the falling rocks it taps to pieces.
	/// </summary>
	public static class SubmarineScene
	{
		public static void Build()
		{
			RegionScene scene = new RegionScene();

			Submarine submarine = scene.Player<Submarine>("Submarine", "Swim", "Idle", "Hit");
			SceneKit.Animation(submarine.gameObject, "Swim", "Idle", "Hit", "PreEnd");
			RegionScene.State<StatePreEnd>(submarine.gameObject, "PreEnd");
			RegionScene.State<StateEnding>(submarine.gameObject, string.Empty).positionTo = RegionScene.Marker("SwimAway", new Vector3(16f, 0f, 0f));
			submarine.ClampsAnimator = SceneKit.Make<Animator>("Clamps", submarine.transform);
			submarine.attackParticles = SceneKit.Make<ParticleSystem>("Bubbles", submarine.transform);
			submarine.vehicleComponents = new[] { SceneKit.Make("Propeller", submarine.transform) };

			Octopus octopus = scene.Boss<Octopus>("Octopus", new Vector3(7f, 4.5f, 0f), "OctopusSwim", "OctopusIdle",
				SceneKit.Clip("OctopusSwim", "SwimFX@0.25"), SceneKit.Clip("OctopusIdle"), SceneKit.Clip("OctopusEnding", 1f, "ReleaseRock@0.3", "Step2@1"));
			StateMoveTo moveTo = RegionScene.State<StateMoveTo>(octopus.gameObject, "OctopusSwim");
			moveTo.moveToPosition = RegionScene.Marker("OctopusChase", new Vector3(6f, 4.5f, 0f));
			moveTo.timeToLerp = 1f;
			StateOctopusEnding octopusEnding = RegionScene.State<StateOctopusEnding>(octopus.gameObject, "OctopusEnding");
			octopusEnding.grabbedRock = SceneKit.Make("GrabbedRock", octopus.transform);
			SceneKit.Animation(octopusEnding.grabbedRock, "FallRock");
			RegionScene.State<StateBossWaiting>(octopus.gameObject, "OctopusIdle").toPosition = RegionScene.Marker("OctopusWaits", new Vector3(8f, 5f, 0f));

			// The eel swims once it enters this zone.
			BoxCollider eelZone = SceneKit.Make<BoxCollider>("EelZone");
			eelZone.tag = "ObstacleAnimTrigger";
			eelZone.isTrigger = true;
			eelZone.transform.position = new Vector3(8f, 0f, 0f);
			eelZone.size = new Vector3(1f, 20f, 4f);

			ObstacleGroup rockUp = scene.Group("RockUp");
			RegionScene.Fill(rockUp, RegionScene.Obstacle<Obstacle>(rockUp.transform, "Rock", 1.5f, RegionScene.Lane, Obstacle_Type.ROCK, true),
				RegionScene.Coins(rockUp.transform, -RegionScene.Lane));

			ObstacleGroup eel = scene.Group("Eel");
			MovObstacle eelBody = RegionScene.Obstacle<MovObstacle>(eel.transform, "EelBody", 1.5f, -RegionScene.Lane, Obstacle_Type.ROCK, true);
			SceneKit.Animation(eelBody.gameObject, "EelSwim");
			RegionScene.Fill(eel, eelBody, RegionScene.Coins(eel.transform, RegionScene.Lane));

			ObstacleGroup tentacle = scene.Group("Tentacle");
			RegionScene.Fill(tentacle, RegionScene.Alert(tentacle.transform, RegionScene.Lane, Obstacle_Type.ROCK),
				RegionScene.Coins(tentacle.transform, -RegionScene.Lane));

			// The falling rocks crack with each tap, and the third breaks them.
			ObastacleSpecial rocks = scene.Special("FallingRocks");
			Tapping tapping = RegionScene.SpecialInput<Tapping>(rocks);
			tapping.numberOfTaps = 3;
			ShowingObjects cracks = rocks.gameObject.AddComponent<ShowingObjects>();
			cracks.showType = ShowingObjects.ShowType.InOrder;
			for (int i = 0; i < tapping.numberOfTaps; i++) {
				AnimationManager crack = SceneKit.Make<AnimationManager>("Crack" + i, rocks.transform);
				SceneKit.Animation(crack.gameObject, "Crack");
				crack.defaultAnimationName = "Crack";
				crack.childObject = SceneKit.Make("CrackLine", crack.transform);
				cracks.objectsToShow.Add(crack);
			}
			tapping.graphic = cracks;

			scene.Level<MatchboxGameManagerSnow>(submarine, octopus, 3, Decorate(scene.Background("Sea", "Seaweed")));
		}

		/// <summary>
		/// The sea's own background: caustics shimmering on the backdrop; a shoal of fish and bubbles
		/// passing like the seaweed; light rays in front, which pass midway through the level.
		/// </summary>
		private static BackGroundManager Decorate(BackGroundManager background)
		{
			Caustics caustics = background._backGround[0].gameObject.AddComponent<Caustics>();
			caustics._caustic = new[] { SceneKit.Make<SpriteRenderer>("Caustic", caustics.transform) };

			Shoal shoal = SceneKit.Make<Shoal>("Shoal", background.transform);
			shoal.transform.position = new Vector3(0f, 1f, 3f);
			shoal.fish = new[] { Fish<Fish>(shoal, "Fish"), Fish<FloatingFish>(shoal, "FloatingFish"), Fish<StringRay>(shoal, "StringRay") };
			// The sting ray swims by its Animator's Swim trigger.
			shoal.fish[2].gameObject.AddComponent<Animation>();
			shoal.fish[2].gameObject.AddComponent<AnimationManager>();
			shoal.fish[2].gameObject.AddComponent<Animator>().AddClip("Swim", SceneKit.Clip("Swim"));

			ParticlesDecorationBG bubbles = SceneKit.Make<ParticlesDecorationBG>("SeaBubbles", background.transform);
			bubbles.gameObject.AddComponent<ParticleSystem>();
			bubbles.transform.position = new Vector3(0f, -2f, 2f);
			bubbles.normalizedSpeed = 0.6f;

			LightDecorationBG rays = SceneKit.Make<LightDecorationBG>("LightRays", background.transform);
			rays.transform.position = new Vector3(0f, 3f, -1f);
			rays.pivotToRotate = SceneKit.Make("RaysPivot", rays.transform).transform;

			background._decos = new[] { shoal, background._decos[0], bubbles };
			background._frontDecos = new DecorationBG[] { rays };
			return background;
		}

		/// <summary>A fish of the shoal with its sprite, swimming or floating along its curve.</summary>
		private static T Fish<T>(Shoal shoal, string name) where T : Fish
		{
			T fish = SceneKit.Make<T>(name, shoal.transform);
			fish.gameObject.AddComponent<SpriteRenderer>();
			fish.curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
			return fish;
		}
	}

	/// <summary>
	/// What the region games' scenes share. The camera looks along z at the z = 0 plane, centred on
	/// x = 0, where the player runs at x = -6 between two lanes (y = ±3) and the obstacle groups wait
	/// off screen until the generator sends them from the right. Each group holds an obstacle in one
	/// lane and coins in the other. Under the canvas: the HUD (SUBMARINE) with its count down, its
	/// "Pause" toggle and road map; the pause pop-up ("Resume", "Exit", "Music", "Sounds"); the
	/// summary ("Menu", and the debrief's "Ok"); the tutorial's hint view.
	/// </summary>
	internal class RegionScene
	{
		public const float Lane = 3f;
		public const float PlayerX = -6f;
		/// <summary>Where the groups wait, right of the screen.</summary>
		private const float Waiting = 40f;

		private readonly ScreenSubmarineGUI _hud;
		private readonly ObstacleGenerator _generator;
		private readonly MoveSidesInput _input;

		public RegionScene()
		{
			SceneKit.Camera("Main Camera", "MainCamera", new Vector3(0f, 0f, -10f));
			SceneKit.Audio();
			Canvas canvas = SceneKit.Canvas();

			_hud = SceneKit.Screen<ScreenSubmarineGUI>(canvas, ScreenIds.RESOURCES_SCREENS.SUBMARINE);
			_hud.initialPart = SceneKit.Ui<RectTransform>("InitialPart", _hud.transform).gameObject;
			_hud.countDown = SceneKit.Ui<AnimationCallback>("CountDown", _hud.initialPart.transform, Screen.width / 2f, Screen.height / 2f);
			SceneKit.Animation(_hud.countDown.gameObject, SceneKit.Clip("CountDown", 3.5f, "CountDownFX@0.5", "CountDownFX@1.5", "CountDownFX@2.5"));
			_hud.ingamePart = SceneKit.Ui<RectTransform>("IngamePart", _hud.transform).gameObject;
			_hud.btnPause = SceneKit.Toggle("Pause", _hud.ingamePart.transform);
			_hud.btnPause.transform.position = new Vector3(Screen.width - 60f, Screen.height - 60f, 0f);
			RoadMap roadMap = SceneKit.Ui<RoadMap>("RoadMap", _hud.ingamePart.transform, Screen.width / 2f, Screen.height - 40f);
			roadMap.roadBar = SceneKit.Ui<RectTransform>("RoadBar", roadMap.transform, Screen.width / 2f, Screen.height - 40f);
			roadMap.roadBar.sizeDelta = new Vector2(400f, 20f);
			roadMap.orangeMap = SceneKit.Ui<RectTransform>("Travelled", roadMap.roadBar);
			roadMap.orangeMap.anchoredPosition = new Vector2(-200f, 0f);
			roadMap.matchboxIcon = SceneKit.Ui<RectTransform>("PlayerIcon", roadMap.roadBar);
			roadMap.bossIcon = SceneKit.Ui<RectTransform>("BossIcon", roadMap.roadBar);
			roadMap.bossIcon.sizeDelta = new Vector2(40f, 40f);

			ScreenPausePopUp pause = SceneKit.Screen<ScreenPausePopUp>(canvas, ScreenIds.RESOURCES_SCREENS.POP_UP_PAUSE);
			pause.btnResume = SceneKit.Button("Resume", pause.transform);
			pause.btnResume.transform.position = new Vector3(Screen.width / 2f, 400f, 0f);
			pause.btnExit = SceneKit.Button("Exit", pause.transform);
			pause.btnExit.transform.position = new Vector3(Screen.width / 2f, 280f, 0f);
			pause.tgMusic = SceneKit.Toggle("Music", pause.transform);
			pause.tgsMusic = SwitchLook(pause.tgMusic, "Music");
			pause.tgSound = SceneKit.Toggle("Sounds", pause.transform);
			pause.tgsSound = SwitchLook(pause.tgSound, "Sounds");

			ScreenSummary summary = SceneKit.Screen<ScreenSummary>(canvas, ScreenIds.RESOURCES_SCREENS.SUMMARY);
			summary.txtCoins = SceneKit.Text("Coins", summary.transform);
			summary.btnMenu = SceneKit.Button("Menu", summary.transform);
			summary.btnMenu.transform.position = new Vector3(Screen.width / 2f, 120f, 0f);
			summary.debrief = SceneKit.Ui<Debrief>("Debrief", summary.transform);
			summary.debrief._anim = SceneKit.Animation(summary.debrief.gameObject, "DebriefWithBoss", "DebriefWithoutBoss");
			DebriefItems bossBeaten = SceneKit.Ui<DebriefItems>("BossBeaten", summary.debrief.transform);
			bossBeaten._withBoss = true;
			summary.debrief.debriefItems = new DebriefItems[] {
				bossBeaten, SceneKit.Ui<DebriefItems>("RegionFreed", summary.debrief.transform), SceneKit.Ui<SubDebriefItemsBoth>("CoinsBag", summary.debrief.transform)
			};
			Button ok = SceneKit.Button("Ok", summary.debrief.transform);
			ok.transform.position = new Vector3(Screen.width / 2f, 240f, 0f);
			ok.onClick.AddListener(summary.debrief.OkScreen);
			summary.debrief.ok = ok.gameObject.AddComponent<OkDebrief>();
			summary.debrief.ok.txtCoins = SceneKit.Text("OkCoins", summary.debrief.ok.transform);
			summary.debrief.ok.successMark = SceneKit.Ui<RectTransform>("SuccessMark", summary.debrief.ok.transform).gameObject;

			_input = SceneKit.Make<MoveSidesInput>("Input");
			_generator = SceneKit.Make<ObstacleGenerator>("ObstacleGenerator");
			_generator.tag = "ObstacleToInclude";
			_generator.speed = 4;
			_generator.speedMultiplier = 2;
			_generator.firstSpawnDelay = 0.5f;
			_generator.spawingRate = 1f;
			_generator.distanceBetweenObstacles = 12f;
			_generator.easyObstacles = new List<ObstacleGroup>();
			_generator.normalObstacles = new List<ObstacleGroup>();
			_generator.hardObstacles = new List<ObstacleGroup>();
			_generator.specialObjects = new List<ObstacleGroup>();

			Tutorial(canvas);
		}

		/// <summary>
		/// The first game's tutorial: a hint to swipe up, then one to swipe down, each followed by a
		/// row of tutorial coins in the lane it leads to; the hint view's Ok clip, shown when the
		/// tutorial ends, hands the input back.
		/// </summary>
		private static void Tutorial(Canvas canvas)
		{
			ScreenTuto view = SceneKit.Ui<ScreenTuto>("TutoView", canvas.transform, Screen.width / 2f, Screen.height / 2f);
			view.tag = "ScreenTuto";
			view.myAnimator = view.gameObject.AddComponent<Animator>();
			view.myAnimator.AddClip("Ok", SceneKit.Clip("Ok", "OnOkShown"));
			view.toPos = SceneKit.Ui<RectTransform>("Hand", view.transform);

			TutoManager tuto = SceneKit.Make<TutoManager>("TutoManager");
			tuto.tag = "TutoManager";
			tuto.tutoOrder = new List<TutoEnum> { TutoEnum.SwipeUp, TutoEnum.SwipeDown, TutoEnum.Final };
			TutoHint up = tuto.gameObject.AddComponent<TutoHint>();
			up.myTutoID = TutoEnum.SwipeUp;
			up.nextTutoID = TutoEnum.SwipeDown;
			TutoHint down = tuto.gameObject.AddComponent<TutoHint>();
			down.myTutoID = TutoEnum.SwipeDown;
			down.nextTutoID = TutoEnum.Final;

			TutoObstaclesManager coins = SceneKit.Make<TutoObstaclesManager>("TutoCoins");
			coins.tag = "TutoCoins";
			coins.emptyPosition = Marker("TutoCoinsEnd", Vector3.zero);
			foreach (float lane in new[] { Lane, -Lane }) {
				TutoCoins row = SceneKit.Make<TutoCoins>(lane > 0 ? "TutoCoinsUp" : "TutoCoinsDown", coins.transform);
				row.transform.position = new Vector3(Waiting, lane, 0f);
				row.normalizedSpeed = 1f;
				row.coinRef = SceneKit.Make<SpriteRenderer>("CoinRef", row.transform);
				row.coins = Coins(row.transform, 0f);
				coins.tutoCoins.Add(row);
			}
		}

		#region Characters
		/// <summary>
		/// The player, all on one object: its states, its power-up and its trigger. It comes in from
		/// the left to its place; the scene adds its animation and its own states.
		/// </summary>
		public T Player<T>(string name, string move, string idle, string hit) where T : Matchbox
		{
			GameObject go = SceneKit.Make(name);
			go.transform.position = new Vector3(PlayerX - 8f, 0f, 0f);
			go.AddComponent<Animation>().playAutomatically = false;
			go.AddComponent<AnimationManager>();
			go.AddComponent<StateManager>();
			go.AddComponent<PowerUpManager>();
			go.AddComponent<PowerUpInmortal>();
			BoxCollider body = go.AddComponent<BoxCollider>();
			body.isTrigger = true;
			body.size = new Vector3(2f, 1f, 1f);
			SceneKit.Make<MeshRenderer>("Body", go.transform).transform.localScale = new Vector3(2f, 1f, 1f);
			T player = go.AddComponent<T>();
			Intro(go, move, new Vector3(PlayerX - 8f, 0f, 0f), new Vector3(PlayerX, 0f, 0f));
			State<StateIdle>(go, idle);
			State<StateHit>(go, hit);
			StateMoving moving = State<StateMoving>(go, move);
			SmoothUpAndDown movement = go.AddComponent<SmoothUpAndDown>();
			movement.minDepth = -Lane;
			movement.maxDepth = Lane;
			moving.movement = movement;
			_input.matchbox = player;
			return player;
		}

		/// <summary>
		/// A boss with its legacy clips: it waits at its place while the player comes in, then comes
		/// in from the right after it and moves along.
		/// </summary>
		public T Boss<T>(string name, Vector3 place, string move, string idle, params AnimationClip[] clips) where T : PlayerBase
		{
			GameObject go = SceneKit.Make(name);
			SceneKit.Animation(go, clips);
			go.AddComponent<AnimationManager>();
			go.AddComponent<StateManager>();
			T boss = go.AddComponent<T>();
			Intro(go, move, place + new Vector3(10f, 0f, 0f), place);
			State<StateIdle>(go, idle);
			StateMoving moving = State<StateMoving>(go, move);
			moving.movement = go.AddComponent<Movement>();
			return boss;
		}

		private static void Intro(GameObject go, string animation, Vector3 from, Vector3 to)
		{
			StateInitialize initialize = State<StateInitialize>(go, string.Empty);
			initialize.initPosition = Marker(go.name + "Start", from);
			StateIntroStep intro = State<StateIntroStep>(go, animation);
			intro.introPosFrom = initialize.initPosition.gameObject;
			intro.introPosTo = Marker(go.name + "Place", to).gameObject;
			intro.timeToLerp = 1.5f;
			intro.allowNextState = true;
		}

		/// <summary>A state playing the given clip; "" plays none.</summary>
		public static S State<S>(GameObject go, string animation) where S : State
		{
			S state = go.AddComponent<S>();
			state.animationName = animation;
			return state;
		}
		#endregion Characters

		#region Obstacles
		/// <summary>A group waiting off screen, measured from its root; the obstacles go under it.</summary>
		public ObstacleGroup Group(string name, bool special = false)
		{
			ObstacleGroup group = SceneKit.Make<ObstacleGroup>(name);
			group.gameObject.AddComponent<BoundsCheck>();
			group.transform.position = new Vector3(Waiting, 0f, 0f);
			group.isSpecial = special;
			group.gameObject.SetActive(false);
			(special ? _generator.specialObjects : _generator.normalObstacles).Add(group);
			return group;
		}

		public static void Fill(ObstacleGroup group, BaseObstacle obstacle, Coin[] coins)
		{
			List<BaseObstacle> objects = new List<BaseObstacle> { obstacle };
			objects.AddRange(coins);
			group.objects = objects.ToArray();
		}

		/// <summary>An obstacle in a lane; a tappable one is on layer 12, where taps attack.</summary>
		public static T Obstacle<T>(Transform group, string name, float x, float lane, Obstacle_Type type, bool tappable) where T : BaseObstacle
		{
			T obstacle = SceneKit.Make<T>(name, group);
			obstacle.transform.localPosition = new Vector3(x, lane, 0f);
			obstacle.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			obstacle.gameObject.AddComponent<MeshRenderer>();
			obstacle.gameObject.AddComponent<BoxCollider>();
			obstacle.oType = type;
			if (tappable) {
				obstacle.gameObject.layer = 12;
			}
			return obstacle;
		}

		/// <summary>Three coins in a row along a lane.</summary>
		public static Coin[] Coins(Transform parent, float lane)
		{
			Coin[] coins = new Coin[3];
			for (int i = 0; i < coins.Length; i++) {
				coins[i] = SceneKit.Make<Coin>("Coin", parent);
				coins[i].transform.localPosition = new Vector3(i * 1.5f, lane, 0f);
				coins[i].transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				coins[i].gameObject.AddComponent<MeshRenderer>();
				coins[i].gameObject.AddComponent<BoxCollider>();
			}
			return coins;
		}

		/// <summary>Where a boss attack lands: its shadow, and the obstacle that shows when it lands.</summary>
		public static AlertAnimation Alert(Transform group, float lane, Obstacle_Type type)
		{
			AlertAnimation alert = SceneKit.Make<AlertAnimation>("Alert", group);
			alert.transform.localPosition = new Vector3(1.5f, lane, 0f);
			alert.shadow = SceneKit.Make<MeshRenderer>("Shadow", alert.transform).gameObject;
			alert.alertObstacle = SceneKit.Make<ObstacleAlert>("AlertObstacle", alert.transform);
			alert.alertObstacle.oType = type;
			alert.alertObstacle.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			alert.alertObstacle._myRenderer = alert.alertObstacle.gameObject.AddComponent<SpriteRenderer>();
			alert.alertObstacle.gameObject.AddComponent<BoxCollider>();
			return alert;
		}

		/// <summary>
		/// The level's end: a rock wall across both lanes, on layer 12, whose trigger lies far enough
		/// ahead that the level slows down and stops with the wall right of the player. Its clips play
		/// on its own object, so their events reach it.
		/// </summary>
		public ObastacleSpecial Special(string name)
		{
			ObstacleGroup group = Group(name, true);
			ObastacleSpecial special = SceneKit.Make<ObastacleSpecial>("Rocks", group.transform);
			special.gameObject.layer = 12;
			special.transform.localPosition = new Vector3(14.5f, 0f, 0f);
			BoxCollider tap = special.gameObject.AddComponent<BoxCollider>();
			tap.size = new Vector3(3f, 8f, 2f);
			special.tapCollider = tap;
			SceneKit.Make<MeshRenderer>("RockWall", special.transform).transform.localScale = new Vector3(3f, 8f, 1f);
			SceneKit.Animation(special.gameObject, SceneKit.Clip("PositioningPreFall"), SceneKit.Clip("SpecialObstacle", "PlayParticlesFalling@0.1"),
				SceneKit.Clip("RocksShaking"), SceneKit.Clip("RockDestroyed"));
			special.animCallback = special.gameObject.AddComponent<AnimationCallback>();
			special.pSystemFalling = SceneKit.Make<ParticleSystem>("Dust", special.transform);
			BoxCollider ahead = SceneKit.Make<BoxCollider>("Ahead", special.transform);
			ahead.transform.localPosition = new Vector3(-14.5f, 0f, 0f);
			ahead.size = new Vector3(1f, 12f, 1f);
			ahead.isTrigger = true;
			special.initialCollider = ahead;
			special.handHint = SceneKit.Make("HandHint", special.transform);
			SceneKit.Animation(special.handHint, "HandHint");
			group.objects = new BaseObstacle[] { special };
			return special;
		}

		/// <summary>The special input on the special obstacle; once done it destroys the obstacle.</summary>
		public static T SpecialInput<T>(ObastacleSpecial special) where T : SpecialInput
		{
			T input = special.gameObject.AddComponent<T>();
			input.endCallback = new UnityEvent();
			input.endCallback.AddListener(special.Destroy);
			special.specialInput = input;
			return input;
		}
		#endregion Obstacles

		/// <summary>A backdrop that scrolls endlessly, and one decoration that passes now and then.</summary>
		public BackGroundManager Background(string backdrop, string decoration)
		{
			BackGroundManager background = SceneKit.Make<BackGroundManager>("Background");
			background.emptyPosition = Marker("BackgroundEnd", Vector3.zero);
			EndlessBackGround endless = SceneKit.Make<EndlessBackGround>(backdrop, background.transform);
			endless.gameObject.AddComponent<SpriteRenderer>();
			endless.transform.position = new Vector3(0f, 0f, 5f);
			endless.transform.localScale = new Vector3(25f, 12f, 1f);
			endless.normalizedSpeed = 0.5f;
			DecorationBG deco = SceneKit.Make<DecorationBG>(decoration, background.transform);
			deco.gameObject.AddComponent<SpriteRenderer>();
			deco.transform.position = new Vector3(0f, -4.5f, 2f);
			deco.transform.localScale = new Vector3(2f, 2f, 1f);
			deco.normalizedSpeed = 0.8f;
			background._backGround = new[] { endless };
			background._decos = new[] { deco };
			background._frontDecos = new DecorationBG[0];
			return background;
		}

		/// <summary>The level manager, tagged GameManager, that sends groups groups before the end.</summary>
		public T Level<T>(Matchbox player, PlayerBase boss, int groups, BackGroundManager background) where T : MatchboxGameManagerDesert
		{
			T level = SceneKit.Make<T>("LevelManager");
			level.tag = "GameManager";
			level.levelGenerator = _generator;
			level.boss = boss;
			level.matchbox = player;
			level.actualScreen = _hud;
			level.input = _input;
			level._background = background;
			level.gCondition.value = groups;
			return level;
		}

		public static Transform Marker(string name, Vector3 position)
		{
			Transform marker = SceneKit.Make(name).transform;
			marker.position = position;
			return marker;
		}

		private static ToggleState SwitchLook(Toggle toggle, string name)
		{
			ToggleState look = toggle.gameObject.AddComponent<ToggleState>();
			look.toggleImage = SceneKit.Ui<Image>(name + "Icon", toggle.transform);
			look.spriteOn = new Sprite { name = name + "On" };
			look.spriteOff = new Sprite { name = name + "Off" };
			toggle.onValueChanged.AddListener(look.SetState);
			return look;
		}
	}
}
