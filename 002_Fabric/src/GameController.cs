using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Game controller.
/// Controls the game
/// This game is built up by Screen Manager which rules screens and Scene Manager which rules scene changing.
/// Most simple Games do not need scene changing, Screen Manager could be able to handle this game but mainly Scene Managers
/// helps, taking care about Loading Process
/// </summary>
[ExecuteInEditMode]
public class GameController : MonoBehaviour {

	#region Attributes of the Game
	/// <summary>
	/// Screen Manager
	/// Controls screens depending the app status
	/// </summary>
	public ScreenManager screenManager;

	/// <summary>
	/// Scene Manager
	/// Controls scene depending of game status
	/// </summary>
	public SceneManager sceneManager;

	/// <summary>
	/// The user info.
	/// </summary>
	public UserInfo UserInfo;

	/// <summary>
	/// Data the persist.
	/// </summary>
	public PersistData persistData;

	/// <summary>
	/// In game data
	/// </summary>
	public InGameData inGameData;

	/// <summary>
	/// User analytics.
	/// </summary>
	public UserAnalytics UserAnalytics;

	/// <summary>
	/// The localization.
	/// </summary>
	public Localization Localization;
	#endregion Attributes of the Game

	/// <summary>
	/// Holds the GameObject that the lazy Instance getter creates, or the one Awake adopts.
	/// </summary>
	private static GameObject gameControllerObject;
	public static GameController _instance;
	#region Attributes of the Game Controller
	/// <summary>
	/// The audio manager.
	/// </summary>
	private AudioManager _audioManager;

	private long _regionTimer = 0;

	/// <summary>
	/// The island happy houses timers.
	/// </summary>
	private Dictionary<string, long> islandHappyHousesTimers = new Dictionary<string, long> ();

	/// <summary>
	/// The island sad houses timers.
	/// </summary>
	private Dictionary<string, long> islandSadHousesTimers = new Dictionary<string, long> ();
	#endregion Attributes of the Game Controller

	#region Setters and Getters
	/// <summary>
	/// Sets the audio manager.
	/// </summary>
	/// <value>The audio manager.</value>
	public AudioManager AudioManager {
		get {
			if (_audioManager == null) {
				// Looked up once by tag and then cached. This throws if no object carries the
				// "AudioManager" tag.
				_audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();
			}

			return _audioManager;
		}
	}

	/// <summary>
	/// The instance.
	/// </summary>
	public static GameController Instance {
		get {
			// Both fields are checked, so a GameObject that exists before its Awake has set
			// _instance is not created a second time. In that window Instance can return null.
			if (_instance == null 
				&& gameControllerObject == null) {
				
				// AddComponent runs Awake at once, and Awake then assigns _instance and
				// gameControllerObject itself.
				gameControllerObject = new GameObject ("USM_GameController");

				_instance = gameControllerObject.AddComponent<GameController>();

				// When the Game Inits, this Object will be on Persist scene (DontDestroyOnLoad like)
				gameControllerObject.AddComponent<DontDestroyMe>();
			}

			return _instance;
		}
	}
    #endregion Setters and Getters

    #region MonoBehaviour redefining

    void OnEnable () 
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Awake this instance.
	/// Init the Game controller
	/// </summary>
	void Awake () 
	{
        /*In development we like to track product performance, but  once we build it, we want to make sure that it has the best performance, fastest response time, and slickest UI.*/
        Application.targetFrameRate = 60;
        // Stops the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Any GameController whose Awake runs later replaces the earlier instance.
        _instance = this;
		gameControllerObject = gameObject;
        
        //Starting Screen Manager
        screenManager = new ScreenManager (false);

		// Created before the screens need it, because SceneManager calls
		// GameController.Instance.screenManager.
		sceneManager = new SceneManager ();

		LocalizationParser localizationParser = new LocalizationParser ();
		Localization = new Localization (localizationParser.GetLocalizations());

		#region Start Major Objects of the game
		//User Info
		UserInfo = new UserInfo();
		// Created before any quit, because OnApplicationQuit calls UserAnalytics without checking
		// it.
		UserAnalytics = new UserAnalytics ();

		//Persist Data
		persistData = new PersistData();
		#endregion Start Major Objects of the game

		//Check the language the mobile is running
		//Then check if this language is available and if so, change it to new language
		UserInfo.SetLanguage(Application.systemLanguage);
	}

	/// <summary>
	/// Refreshs the dictionaries.
	/// </summary>
	public void RefreshDictionaries()
	{
		/* Getting Languages */
		LocalizationParser localizationParser = new LocalizationParser ();
		// Replaces the whole dictionary object. Callers holding the old Localization reference
		// keep the old strings.
		Localization = new Localization (localizationParser.GetLocalizations());
	}
	#endregion MonoBehaviour redefining

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() 
	{
		//Listen scene changes
		if (sceneManager != null) {
			// Scene loading is polled here every frame. SceneManager has no Update of its own.
			sceneManager.RefreshStatus ();
		}
	}

	#region Manage of Houses Timers
	/// <summary>
	/// Adds the happy house timer.
	/// </summary>
	/// <param name="houseId">House identifier.</param>
	/// <param name="time">Time.</param>
	public void AddHappyHouseTimer(string houseId, long time)
	{
		// Setting a timer for a house that already has one overwrites it, so there is at most one
		// timer per house.
		if (islandHappyHousesTimers.ContainsKey (houseId)) {
			islandHappyHousesTimers [houseId] = time;
		} else {
			islandHappyHousesTimers.Add (houseId, time);
		}
	}

	/// <summary>
	/// Adds the sad house timer.
	/// </summary>
	/// <param name="houseId">House identifier.</param>
	/// <param name="time">Time.</param>
	public void AddSadHouseTimer(string houseId, long time)
	{
		if (islandSadHousesTimers.ContainsKey (houseId)) {
			islandSadHousesTimers [houseId] = time;
		} else {
			islandSadHousesTimers.Add (houseId, time);
		}
	}
	
	/// <summary>
	/// Gets the happy house time in seconds.
	/// </summary>
	/// <returns>The happy house time in seconds.</returns>
	/// <param name="houseId">House identifier.</param>
	public float GetHappyHouseTimeInSec(string houseId)
	{
		if (!islandHappyHousesTimers.ContainsKey (houseId)) {
			// -1 means no timer was set. A stored value of 0 gives 0 instead.
			return -1f;
		}
		
		return GetDateTimeDiff (islandHappyHousesTimers [houseId]);
	}
	
	/// <summary>
	/// Gets the sad house time in seconds.
	/// </summary>
	/// <returns>The sad house time in seconds.</returns>
	/// <param name="houseId">House identifier.</param>
	public float GetSadHouseTimeInSec(string houseId)
	{
		if (!islandSadHousesTimers.ContainsKey (houseId)) {
			return -1f;
		}
		
		return GetDateTimeDiff (islandSadHousesTimers [houseId]);
	}

	public void RemoveSadHouseTimer(string id)
	{
		if (!islandSadHousesTimers.ContainsKey (id)) {
			return;
		}
		
		islandSadHousesTimers.Remove (id);
	}

	public void RemoveHappyHouseTimer(string id)
	{
		if (!islandHappyHousesTimers.ContainsKey (id)) {
			return;
		}
		
		islandHappyHousesTimers.Remove (id);
	}
	#endregion Managers of Timers

	#region Region Timer
	public void SetRegionTimer(long timer)
	{
		_regionTimer = timer;
	}

	public void SaveRegionTimer()
	{
		// Stored as Windows file time, in 100-ns ticks. GetDateTimeDiff converts it back with
		// FromFileTime.
		_regionTimer = System.DateTime.Now.ToFileTime();
	}

	public float GetRegionSavedTimer()
	{
		return GetDateTimeDiff (_regionTimer);
	}

	public long LastRegionTimer { 
		get { 
			return _regionTimer;
		} 
	}
	#endregion Region Timer

	#region Extra and Utils Functions
	/// <summary>
	/// Gets the date time diff.
	/// </summary>
	/// <returns>The date time diff.</returns>
	/// <param name="timeSaved">Time saved.</param>
	private float GetDateTimeDiff(long timeSaved)
	{
		// 0 is read as "never saved", so an unset region timer reads as 0 seconds and not as
		// centuries.
		if (timeSaved == 0) {
			return 0f;
		}
		
		DateTime starTime = DateTime.FromFileTime (timeSaved);
		DateTime endingTime = DateTime.Now;
		
		// Elapsed time rounded to whole seconds. A timer saved 90.6 s ago returns 91.
		return Mathf.Round((float)(endingTime - starTime).TotalSeconds);
	}
	#endregion Extra and Utils Functions

	private void OnApplicationQuit() {
		UserAnalytics.SendUserAnalytics ();
	}
}
