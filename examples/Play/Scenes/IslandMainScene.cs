using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The island scene: the island with its regions (houses, monsters, effects), the camera that
	/// zooms on the selected region, the happiness bar with its region timer, the control board
	/// (ball, zoom wheel, Play button, warning arrows) seen by its own camera, the island's two
	/// inputs, and the INTRO, MAIN_MENU and LOADING_SUMMARY screens with the tutorial view. The
	/// pop-ups are built by BuildPopUps. It also registers the "TutoManager" prefab.
	/// </summary>
	public static partial class IslandMainScene
	{
		/// <summary>Screen points of the board, in pixels.</summary>
		public static readonly Vector2 BallPoint = new Vector2(900f, 90f);
		public static readonly Vector2 WheelPoint = new Vector2(1060f, 90f);
		public static readonly Vector2 PlayPoint = new Vector2(1200f, 90f);

		/// <summary>The board sits far from the island, so the two cameras' rays never meet the other's colliders.</summary>
		private const float BoardX = 1000f;
		private const float RegionSpacing = 25f;
		private const int MonsterLayer = 18;
		private const int HouseLayer = 19;

		public static void Build()
		{
			Player.RegisterResource("TutoManager", TutoManagerPrefab);
			SceneKit.Audio();
			Canvas canvas = SceneKit.Canvas();
			BuildPopUps(canvas);

			// The main camera zooms from initialPos toward the pan point, which follows the selected region's pivot.
			Transform pivot = SceneKit.Make("CameraPivot").transform;
			Transform pan = SceneKit.Make("CameraPan", pivot).transform;
			Transform initial = SceneKit.Make("CameraInitialPos", pan).transform;
			initial.localPosition = new Vector3(0f, 12f, -12f);
			Camera mainCamera = SceneKit.Camera("MainCamera", "MainCamera", Vector3.zero);
			mainCamera.transform.SetParent(pan, false);
			mainCamera.transform.localPosition = initial.localPosition;
			CameraZoom zoom = mainCamera.gameObject.AddComponent<CameraZoom>();
			zoom.mainSlider = SceneKit.Ui<Slider>("ZoomSlider", canvas.transform);
			zoom.curve = Linear();
			zoom.initialPos = initial;
			zoom.finalPos = SceneKit.Make("CameraFinalPos", pan).transform;
			zoom.pivotPos = pivot;
			zoom.panPos = pan;

			HouseParticle houseParticle = SceneKit.Make<HouseParticle>("HouseParticle");
			houseParticle.cloud = SceneKit.Make<ParticleSystem>("Cloud", houseParticle.transform);
			houseParticle.sparkles = SceneKit.Make<ParticleSystem>("Sparkles", houseParticle.transform);

			// The island: regions in board order; DESERT and SUBMARINE can be freed, the others are in construction.
			IslandB island = SceneKit.Make<IslandB>("Island");
			island.tag = "Island";
			island.cameraZoom = zoom;
			island.islandRegions = new List<IslandRegion> {
				Region(island.transform, 0, SceneManager.SceneToLoad.DESERT, "DesertMonster"),
				Region(island.transform, 1, SceneManager.SceneToLoad.SUBMARINE, "CliffMonster"),
				Region(island.transform, 2, SceneManager.SceneToLoad.NULL, "Monster2"),
				Region(island.transform, 3, SceneManager.SceneToLoad.NULL, "Monster3"),
				Region(island.transform, 4, SceneManager.SceneToLoad.NULL, "Monster4")
			};
			// Index 1 is the region a first run puts under attack.
			island.unlockableislandRegions = new List<IslandRegion> { island.islandRegions[0], island.islandRegions[1] };
			island.hManager = HappinessBar(canvas);

			IslandInput islandInput = SceneKit.Make<IslandInput>("IslandInput");
			islandInput.tag = "IslandInput";
			islandInput.island = island;
			Camera boardCamera = SceneKit.Camera("BoardCamera", "BoardCamera", new Vector3(BoardX, 0f, -10f));
			boardCamera.orthographic = true;
			boardCamera.orthographicSize = Screen.height / 200f;
			IslandInput boardInput = SceneKit.Make<IslandInput>("BoardInput");
			boardInput.inputCamera = boardCamera;
			boardInput.island = island;

			BoardComponent board = Board(island, zoom, islandInput, boardInput, boardCamera);
			island.board = board;
			islandInput.myBoard = board;
			boardInput.myBoard = board;

			ScreenTuto tuto = SceneKit.Ui<ScreenTuto>("ScreenTuto", canvas.transform, Screen.width / 2f, Screen.height / 2f);
			tuto.tag = "ScreenTuto";
			tuto.myAnimator = tuto.gameObject.AddComponent<Animator>();
			tuto.myAnimator.AddClip("Ok", SceneKit.Clip("Ok", "OnOkShown"));
			tuto.toPos = SceneKit.Ui<RectTransform>("TutoHand", tuto.transform);

			ScreenIntro intro = SceneKit.Screen<ScreenIntro>(canvas, ScreenIds.RESOURCES_SCREENS.INTRO);
			intro.btnPlay = Button("btnPlay", intro.transform, 640f, 200f);
			intro.iInput = islandInput;
			intro.input3D = boardInput;

			ScreenMainMenu menu = SceneKit.Screen<ScreenMainMenu>(canvas, ScreenIds.RESOURCES_SCREENS.MAIN_MENU);
			// The board comes in with the menu's opening, so the menu has an in animation.
			menu.hasAnimationIn = true;
			SceneKit.Animation(menu.gameObject, "MainMenuIn");
			menu.screenAnimation = menu.gameObject.AddComponent<AnimationCallback>();
			menu.screenAnimation.animationInName = "MainMenuIn";
			menu.btnSettings = Button("btnSettings", menu.transform, 60f, 660f);
			menu.btnParents = Button("btnParents", menu.transform, 1220f, 660f);
			menu.btnBar = Button("btnBar", menu.transform, 640f, 660f);
			menu.blockGraphic = SceneKit.Ui<Image>("BlockGraphic", menu.transform, 640f, 360f).gameObject;
			menu.blockGraphic.SetActive(false);
			menu.inConstructionGraphic = SceneKit.Ui<Image>("InConstructionGraphic", menu.transform, 640f, 360f).gameObject;
			menu.inConstructionGraphic.SetActive(false);
			menu.board = board;
			menu.islandInput = islandInput;
			menu.tuto = tuto;
			menu.scrollBall = board.rotation.transform.parent.gameObject.AddComponent<ScrollBallPos>();
			menu.scrollBall.cam = boardCamera;
			menu.scrollBall.scrollArea = SceneKit.Ui<RectTransform>("ScrollArea", menu.transform, BallPoint.x, BallPoint.y);
			menu.scrollBall.canvasRectTransform = (RectTransform)canvas.transform;
			menu.scrollBall.pivot = board.rotation.transform;
			island.screenMainMenu = menu;

			ScreenLoadingSummary loadingSummary = SceneKit.Screen<ScreenLoadingSummary>(canvas, ScreenIds.RESOURCES_SCREENS.LOADING_SUMMARY);
			loadingSummary.input = islandInput;
		}

		/// <summary>A region on the island's line, with its pivot, effects and monster; the two playable ones have houses.</summary>
		private static IslandRegion Region(Transform island, int index, SceneManager.SceneToLoad game, string monsterName)
		{
			IslandRegion region = SceneKit.Make<IslandRegion>(game.ToString(), island);
			region.transform.localPosition = new Vector3(RegionSpacing * (index - 1), 0f, 0f);
			region.game = game;
			region.regionState = RegionStates.Blocked;
			region.regionCar = new Texture { name = game + "Car" };
			region.monsterCar = new Texture { name = game + "MonsterCar" };
			region.myPivot = SceneKit.Make("Pivot", region.transform).transform;
			region.particlePosition = Point(region.transform, "ParticlePosition", new Vector3(0f, 1f, 0f));

			MeshRenderer ground = SceneKit.Make<MeshRenderer>("Ground", region.transform);
			region.regionEffects = region.gameObject.AddComponent<RegionEffects>();
			region.regionEffects.selectedShader = Effect(region.gameObject, ground, new Color(1f, 1f, 0.6f, 1f));
			region.regionEffects.underAttackShader = Effect(region.gameObject, ground, new Color(0.6f, 0.2f, 0.2f, 1f));
			region.regionEffects.highlightFX = SceneKit.Make<HighlightedRegion>("Highlight", region.transform);
			region.regionEffects.highlightFX.myRender = region.regionEffects.highlightFX.gameObject.AddComponent<MeshRenderer>();
			region.regionEffects.happyParticles = SceneKit.Make<ParticleSystem>("HappyParticles", region.transform);
			region.regionEffects.unhappyParticles = SceneKit.Make<ParticleSystem>("UnhappyParticles", region.transform);

			region.islandMonster = Monster(region.transform, monsterName);
			region.monster = region.islandMonster.gameObject;
			if (game != SceneManager.SceneToLoad.NULL) {
				region.regionDetailM = Details(region);
				region.collidersForTuto = new List<Collider> { region.regionDetailM.islandHouses[0].collider, region.regionDetailM.islandHouses[1].collider };
				Feedback(region, ground);
			}
			return region;
		}

		private static ColorShaderEffect Effect(GameObject go, Renderer renderer, Color selected)
		{
			ColorShaderEffect effect = go.AddComponent<ColorShaderEffect>();
			effect.aType = ShaderEffects.AnimationType.CHANGE_VALUE;
			effect.renderers = new Renderer[] { renderer };
			effect.selectedColor = selected;
			effect.unselectedColor = Color.white;
			return effect;
		}

		/// <summary>A monster on layer 18 that walks its path when tapped and goes to its cave after three taps.</summary>
		private static IslandMonster Monster(Transform region, string name)
		{
			GameObject go = SceneKit.Make(name, region);
			go.layer = MonsterLayer;
			go.transform.localPosition = new Vector3(0f, 0f, -1.5f);
			IslandMonster monster = go.AddComponent<IslandMonster>();
			monster.collider = go.AddComponent<SphereCollider>();
			((SphereCollider)monster.collider).radius = 0.6f;
			monster.movement = go.AddComponent<PathMovement>();
			monster.movement.movementDuration = 0.5f;
			monster.movement.points = new List<Transform> {
				Point(region, "MonsterSpot0", go.transform.localPosition),
				Point(region, "MonsterSpot1", new Vector3(1.5f, 0f, -1f)),
				Point(region, "MonsterSpot2", new Vector3(-1.5f, 0f, -1f))
			};
			monster.finalPaths = new List<Transform> { Point(region, "CaveDoor", new Vector3(3f, 0f, -1f)), Point(region, "Cave", new Vector3(4f, 0f, 2f)) };
			monster.tapsToHide = 3;
			monster.idleAnimation = "Idle";
			monster.attackingAnimation = "Attack";
			monster.movementAnimation = "Move";
			monster.particle = SceneKit.Make<ParticleSystem>("MonsterParticle", region);
			monster.particlePos = Point(go.transform, "ParticlePos", new Vector3(0f, 1f, 0f));
			go.AddComponent<Animation>();
			monster.aManager = go.AddComponent<AnimationManager>();
			monster.aManager._animator = go.AddComponent<Animator>();
			return monster;
		}

		/// <summary>The region's houses, shown when the camera zooms in; the first two are the tutorial's.</summary>
		private static RegionDetailManager Details(IslandRegion region)
		{
			RegionDetailManager details = region.gameObject.AddComponent<RegionDetailManager>();
			details.housesIdPrefix = region.game + "_House";
			details.detailAnimationIn = "DetailsIn";
			details.detailAnimationOut = "DetailsOut";
			GameObject houses = SceneKit.Make("Details", region.transform);
			SceneKit.Animation(houses, details.detailAnimationIn, details.detailAnimationOut);
			details.details_AManager = houses.AddComponent<AnimationManager>();
			details.islandHouses = new[] {
				House(houses.transform, "House1", new Vector3(-2f, 0f, 1f), "House1"),
				House(houses.transform, "House2", new Vector3(2f, 0f, 1f), "House2"),
				House(houses.transform, "House3", new Vector3(0f, 0f, 2.5f), "Untagged")
			};
			return details;
		}

		/// <summary>
		/// What shows a playable region's state: the happy feedback that frees it on the way back from
		/// a won game (hidden until then), the ground's happy and unhappy textures, and the state icon.
		/// </summary>
		private static void Feedback(IslandRegion region, Renderer ground)
		{
			HappyFX happy = SceneKit.Make<HappyFX>("HappyFeedback", region.transform);
			happy.rend = happy.gameObject.AddComponent<MeshRenderer>();
			happy.pSystem = SceneKit.Make<ParticleSystem>("HappyFeedbackParticles", happy.transform);
			happy.animationName = "HappyFeedback";
			SceneKit.Animation(happy.gameObject, SceneKit.Clip(happy.animationName, "PlayParticles@0.1", "PlayChangeCallback@0.25"));
			happy.aManager = happy.gameObject.AddComponent<AnimationCallback>();
			happy.gameObject.SetActive(false);
			region.happyFeedback = happy;

			RegionMaterialChanger floor = region.gameObject.AddComponent<RegionMaterialChanger>();
			floor.floorMaterial = ground.sharedMaterial;
			floor.floorTexture_Happy = new Texture { name = region.game + "FloorHappy" };
			floor.floorTexture_Unhappy = new Texture { name = region.game + "FloorUnhappy" };
			region.regionEffects.rMaterialChanger = floor;

			RegionStateIcon icon = SceneKit.Make<RegionStateIcon>("StateIcon", region.transform);
			icon.region = region;
			icon.disaster = SceneKit.Make("DisasterIcon", icon.transform);
			icon.blocked = SceneKit.Make("BlockedIcon", icon.transform);
			icon.idle = SceneKit.Make("IdleIcon", icon.transform);
		}

		/// <summary>A house on layer 19, tagged for the tutorial or not; its HappyTouched clip gives the happiness at its end.</summary>
		private static IslandHouse House(Transform parent, string name, Vector3 position, string tag)
		{
			GameObject go = SceneKit.Make(name, parent);
			go.layer = HouseLayer;
			go.tag = tag;
			go.transform.localPosition = position;
			IslandHouse house = go.AddComponent<IslandHouse>();
			house.collider = go.AddComponent<BoxCollider>();
			((BoxCollider)house.collider).size = new Vector3(1.2f, 1.2f, 1.2f);
			house.animator = go.AddComponent<Animator>();
			house.animator.AddClip("HappyTouched", SceneKit.Clip("HappyTouched", "HappyEffectFromAnimation"));
			house.happyGraphics = SceneKit.Make("HappyGraphics", go.transform);
			house.sadGraphics = SceneKit.Make("SadGraphics", go.transform);
			house.particleFromPosition = Point(go.transform, "ParticleFrom", new Vector3(0f, 1f, 0f));
			house.resetTimer = 60f;
			return house;
		}

		/// <summary>The bar at the top of the screen: one pillar a region, the region timer and the flying particles.</summary>
		private static HappinessBarM HappinessBar(Canvas canvas)
		{
			HappinessBarM bar = SceneKit.Ui<HappinessBarM>("HappinessBar", canvas.transform, 640f, 660f);
			bar.regionTimer = bar.gameObject.AddComponent<RegionTimer>();
			bar.regionTimer.secondsForCrisis = 20f;
			bar.leakingHappiness = 5f;
			bar.pilars = new List<Pilar>();
			bar.blockedPilars = new List<Pilar>();
			Gradient gradient = new Gradient();
			gradient.colorKeys = new[] {
				new GradientColorKey(Color.green, 0f), new GradientColorKey(new Color(1f, 1f, 0f, 1f), 0.33f),
				new GradientColorKey(new Color(1f, 0.5f, 0f, 1f), 0.66f), new GradientColorKey(new Color(1f, 0f, 0f, 1f), 1f)
			};
			for (int i = 0; i < 5; i++) {
				Pilar pilar = SceneKit.Ui<Pilar>("Pilar" + i, bar.transform, 560f + 40f * i, 660f);
				pilar.pilarLife = 10f;
				ColorShaderEffect effect = pilar.gameObject.AddComponent<ColorShaderEffect>();
				effect.sprite = pilar.gameObject.AddComponent<Image>();
				effect.renderers = new Renderer[0];
				effect.gradient = gradient;
				// A pillar that recovers to full lerps to the gradient's full colour.
				effect.selectedColor = Color.green;
				effect.unselectedColor = new Color(1f, 0f, 0f, 1f);
				effect.blockedColor = Color.gray;
				pilar.colorEffect = effect;
				bar.pilars.Add(pilar);
			}

			ParticleManager particles = SceneKit.Ui<ParticleManager>("HappinessParticles", canvas.transform, 640f, 360f);
			particles.particlesRect = SceneKit.Ui<RectTransform>("Particles", particles.transform, 640f, 360f);
			particles.particles = new List<RectTransform>();
			// As many as the happiness a freed region gives.
			for (int i = 0; i < 20; i++) {
				particles.particles.Add((RectTransform)SceneKit.Ui<Image>("HappyParticle" + i, particles.particlesRect).transform);
			}
			particles.seconds = 0.5f;
			particles.delayBetween = 0.1f;
			particles.particlePosition = SceneKit.Make("ParticleWorldPosition").transform;
			particles.canvasRect = (RectTransform)canvas.transform;
			particles.particlePositionToGo = (RectTransform)bar.transform;
			particles.curve = Linear();
			bar.particleManager = particles;
			return bar;
		}

		/// <summary>
		/// The control board before the board camera: the ball that picks the region, the zoom wheel, the
		/// Play button (these three come in with the menu) and the warning arrows toward regions in trouble.
		/// </summary>
		private static BoardComponent Board(IslandB island, CameraZoom zoom, IslandInput islandInput, IslandInput boardInput, Camera boardCamera)
		{
			BoardComponent board = SceneKit.Make<BoardComponent>("ControlBoard");
			board.transform.position = new Vector3(BoardX, 0f, 0f);
			SceneKit.Animation(board.gameObject, SceneKit.Clip("BoardIn", "OnControlBoardInFX@0.1", "BallInPlace@0.4", "EnableFirstTimePlayButton"));
			board.content = SceneKit.Make("BoardContent", board.transform);
			board.content.SetActive(false);

			GameObject ballHolder = SceneKit.Make("BallHolder", board.content.transform);
			ballHolder.transform.position = BoardPoint(BallPoint);
			board.ballInOut = SceneKit.Animation(ballHolder, "EsferaShow", "EsferaHide");
			IslandBall3D ball = BoardControl<IslandBall3D>("Ball", ballHolder.transform, BallPoint, boardInput, boardCamera);
			ball.gameObject.AddComponent<SphereCollider>().radius = 0.6f;
			ball.island = island;
			ball.cameraZoom = zoom;
			ball.iRegion = island.islandRegions.ToArray();
			// The board starts zoomed out, where the ball switches regions.
			ball._isLocked = true;
			ball.panSpeed = 0.05f;
			ball.myRenderer = ball.gameObject.AddComponent<MeshRenderer>();
			ball.navigation3DControl = SceneKit.Make("BallGlobe", ball.transform);
			ball.internalIcon = SceneKit.Make<MeshRenderer>("InternalIcon", ball.transform);
			ball.arrowTexture = new Texture { name = "Arrow" };
			ball.regionTexture = new Texture { name = "Region" };
			ball.arrowBallTexture = new Texture { name = "ArrowBall" };
			ball.regionBallTexture = new Texture { name = "RegionBall" };
			ball.panArrow = SceneKit.Make<PanArrow>("PanArrow", ball.transform);
			ball.panArrow.anim = ball.panArrow.gameObject.AddComponent<Animator>();
			ball.panArrow.arrowRenderer = new Renderer[] {
				SceneKit.Make<MeshRenderer>("ArrowNorth", ball.panArrow.transform), SceneKit.Make<MeshRenderer>("ArrowSouth", ball.panArrow.transform),
				SceneKit.Make<MeshRenderer>("ArrowEast", ball.panArrow.transform), SceneKit.Make<MeshRenderer>("ArrowWest", ball.panArrow.transform)
			};
			ball.iconSwitch = SceneKit.Make<IconSwitch>("IconSwitch", ball.transform);
			ball.iconSwitch.myRenderer = ball.iconSwitch.gameObject.AddComponent<MeshRenderer>();
			board.rotation = ball;

			ZoomWheel3D wheel = BoardControl<ZoomWheel3D>("Wheel", board.content.transform, WheelPoint, boardInput, boardCamera);
			wheel.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.2f, 0.2f);
			wheel.islandInput = islandInput;
			wheel.objectToRotate = SceneKit.Make("WheelDisc", wheel.transform);
			wheel.cameraZoom = zoom;
			board.wheel = wheel;

			PlayButton play = BoardControl<PlayButton>("PlayButton", board.content.transform, PlayPoint, boardInput, boardCamera);
			play.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 0.2f);
			play.islandInput = islandInput;
			play._myRenderer = play.gameObject.AddComponent<MeshRenderer>();
			SceneKit.Animation(play.gameObject, "ButtonPressed", "ButtonReleased", "ButtonUnlock");
			play.buttonAnimation = play.gameObject.AddComponent<AnimationCallback>();
			play.buttonTopAnimation = SceneKit.Animation(SceneKit.Make("PlayButtonLid", play.transform), "TapaOpen", "TapaClose");
			board.playButton = play;

			board.warningArrow = board.gameObject.AddComponent<WarningArrowManager>();
			board.warningArrow.leftWarningArrow = new[] { Arrow(board, "LeftArrow1", true, boardInput, boardCamera), Arrow(board, "LeftArrow2", true, boardInput, boardCamera) };
			board.warningArrow.rightWarningArrow = new[] { Arrow(board, "RightArrow1", false, boardInput, boardCamera), Arrow(board, "RightArrow2", false, boardInput, boardCamera) };
			return board;
		}

		/// <summary>A board control at a screen point whose own object, tagged like it, is its touch area.</summary>
		private static T BoardControl<T>(string name, Transform parent, Vector2 point, BaseInput boardInput, Camera boardCamera) where T : Input3D
		{
			T input = SceneKit.Make<T>(name, parent);
			input.transform.position = BoardPoint(point);
			input.tag = name;
			input.touchArea = input.gameObject;
			input.baseInput = boardInput;
			input.cameraInvolved = boardCamera;
			return input;
		}

		/// <summary>An arrow at the screen's side; the manager places it at the height of the region it points to.</summary>
		private static WarningArrow Arrow(BoardComponent board, string name, bool left, BaseInput boardInput, Camera boardCamera)
		{
			WarningArrow arrow = BoardControl<WarningArrow>(name, board.transform, new Vector2(left ? 128f : 1152f, 360f), boardInput, boardCamera);
			arrow.tag = "Untagged";
			arrow.inLeftCorner = left;
			arrow.myColl = arrow.gameObject.AddComponent<BoxCollider>();
			((BoxCollider)arrow.myColl).size = new Vector3(0.8f, 0.8f, 0.2f);
			arrow.myRend = arrow.gameObject.AddComponent<MeshRenderer>();
			arrow.myRegionRend = SceneKit.Make<MeshRenderer>("RegionIcon", arrow.transform);
			arrow.anim = SceneKit.Animation(arrow.gameObject, "ArrowPulse");
			return arrow;
		}

		/// <summary>
		/// The "TutoManager" prefab: the first tutorial's island steps in order, each a hint at its target,
		/// seen by the board camera or the main one.
		/// </summary>
		private static Object TutoManagerPrefab()
		{
			TutoManager tuto = SceneKit.Make<TutoManager>("TutoManager");
			tuto.tag = "TutoManager";
			tuto.tutoOrder = new List<TutoEnum> {
				TutoEnum.MatchboxBall, TutoEnum.ZoomIn, TutoEnum.Faces1, TutoEnum.Faces2, TutoEnum.ZoomOut, TutoEnum.Play
			};
			Hint(tuto, TutoEnum.MatchboxBall, TutoEnum.ZoomIn, CameraTagEnum.BoardCamera, BoardTagEnum.Ball);
			Hint(tuto, TutoEnum.ZoomIn, TutoEnum.Faces1, CameraTagEnum.BoardCamera, BoardTagEnum.Wheel);
			Hint(tuto, TutoEnum.Faces1, TutoEnum.Faces2, CameraTagEnum.MainCamera, BoardTagEnum.House1);
			Hint(tuto, TutoEnum.Faces2, TutoEnum.ZoomOut, CameraTagEnum.MainCamera, BoardTagEnum.House2);
			Hint(tuto, TutoEnum.ZoomOut, TutoEnum.Play, CameraTagEnum.BoardCamera, BoardTagEnum.Wheel);
			// Play hands the tutorial on to the first game, whose own TutoManager shows SwipeUp next and ends it.
			Hint(tuto, TutoEnum.Play, TutoEnum.SwipeUp, CameraTagEnum.BoardCamera, BoardTagEnum.PlayButton);
			return tuto.gameObject;
		}

		private static void Hint(TutoManager tuto, TutoEnum id, TutoEnum next, CameraTagEnum cameraTag, BoardTagEnum target)
		{
			TutoHint hint = tuto.gameObject.AddComponent<TutoHint>();
			hint.myTutoID = id;
			hint.nextTutoID = next;
			hint.cameraTag = cameraTag;
			hint.TargetTag = target;
		}

		private static Button Button(string name, Transform parent, float x, float y)
		{
			Button button = SceneKit.Button(name, parent);
			button.transform.position = new Vector3(x, y, 0f);
			return button;
		}

		private static Transform Point(Transform parent, string name, Vector3 localPosition)
		{
			Transform point = SceneKit.Make(name, parent).transform;
			point.localPosition = localPosition;
			return point;
		}

		/// <summary>The point before the board camera that shows at that screen point (100 pixels a unit).</summary>
		private static Vector3 BoardPoint(Vector2 screenPoint)
		{
			return new Vector3(BoardX + (screenPoint.x - Screen.width / 2f) / 100f, (screenPoint.y - Screen.height / 2f) / 100f, 0f);
		}

		private static AnimationCurve Linear()
		{
			return new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
		}
	}
}
