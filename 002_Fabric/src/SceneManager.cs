using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene manager.
/// Loads Scenes. It may show up a Splash Screen so it could be used as Loader
/// </summary>
public class SceneManager 
{
	#region Constants related with Timing of Loader
	/// <summary>
	/// The load delay
	/// </summary>
	private const float LOADING_DELAY = 5.0f; //Minimum wait was 5sec
	#endregion Constants related with Timing of Loader

	#region Attributes related with Loading Status
	/// <summary>
	/// Specifies loading is in progress
	/// </summary>
	public bool isLoading = false;

	/// <summary>
	/// The async op.
	/// </summary>
	private AsyncOperation m_AsyncOp;

	/// <summary>
	/// Loading Stage
	/// </summary>
	private LoadingStage m_LoadStage;

	/// <summary>
	/// Timer to measure time to advance to the next scene
	/// </summary>
	private float m_LastTimeSinceLoad = 0.0f;

	/// <summary>
	/// The level to change.
	/// </summary>
	private string m_NextSceneName = string.Empty;

	/// <summary>
	/// The loader screen opened for the current load. It is null when the screen manager returned
	/// no loader.
	/// </summary>
	private BaseScreen sceneLoader;

	private SceneData _sceneData;

	/// <summary>
	/// The screen to open.
	/// </summary>
	private ScreenIds.RESOURCES_SCREENS _screenToOpen;

	/// <summary>
	/// The data.
	/// </summary>
	private System.Object _data;

	/// <summary>
	/// The callback.
	/// </summary>
	private System.Action _callback;

	/// <summary>
	/// The load mode.
	/// </summary>
	private LoadSceneMode _loadMode;
	#endregion Attitubes related with Loading Status

	#region Loader parameters available
	public void Load(SceneToLoad sceneToLoad)
	{
		// The scene name comes from the StringValue attribute of the enum member, so ISLAND_MAINS
		// loads "IslandMain".
		m_NextSceneName = StringEnum.GetStringValue (sceneToLoad);
		m_LoadStage = LoadingStage.LOAD_INIT;
		_sceneData = new SceneData (sceneToLoad, ScreenIds.RESOURCES_SCREENS.NULL, null, LayersAndTags.TAGS.UNTAGGED); 
		_callback = null;
		StartLoadingScene ();
	}

	public void Load(SceneToLoad sceneToLoad, ScreenIds.RESOURCES_SCREENS screenToOpen)
	{
		m_NextSceneName = StringEnum.GetStringValue (sceneToLoad);
		m_LoadStage = LoadingStage.LOAD_INIT;
		_screenToOpen = screenToOpen;
		_sceneData = new SceneData (sceneToLoad, screenToOpen, null, LayersAndTags.TAGS.UNTAGGED); 
		_callback = null;
		StartLoadingScene ();
	}

	public void Load(SceneToLoad sceneToLoad, ScreenIds.RESOURCES_SCREENS screenToOpen, System.Object data, System.Action callback)
	{
		m_NextSceneName = StringEnum.GetStringValue (sceneToLoad);
		m_LoadStage = LoadingStage.LOAD_INIT;
		_screenToOpen = screenToOpen;
		_data = data;
		_sceneData = new SceneData (sceneToLoad, screenToOpen, data, LayersAndTags.TAGS.UNTAGGED); 
		_callback = callback;
		StartLoadingScene ();
	}

	/// <summary>
	/// _loadMode defaults to Single. The other overloads reuse whatever mode was last set, until
	/// RefreshStatus resets it after a load that opened a screen.
	/// </summary>
	public void Load(SceneToLoad sceneToLoad, ScreenIds.RESOURCES_SCREENS screenToOpen, System.Object data, [Optional, DefaultParameterValue(LoadSceneMode.Single)] LoadSceneMode loadMode, System.Action callback = null)
	{
		m_NextSceneName = StringEnum.GetStringValue (sceneToLoad);
		m_LoadStage = LoadingStage.LOAD_INIT;
		_screenToOpen = screenToOpen;
		_data = data;
		_sceneData = new SceneData (sceneToLoad, screenToOpen, data, LayersAndTags.TAGS.UNTAGGED); 
		_loadMode = loadMode;
		_callback = callback;
		StartLoadingScene ();
	}

	public void Load(SceneData data)
	{
		// NONE is ignored without any log. No loader opens and the current scene stays.
		if (data.sceneToLoad == SceneManager.SceneToLoad.NONE) {
			return;
		}

		m_NextSceneName = StringEnum.GetStringValue (data.sceneToLoad);
		m_LoadStage = LoadingStage.LOAD_INIT;
		_screenToOpen = data.screenToOpen;
		_data = data.data;
		_sceneData = data;
		_callback = null;
		StartLoadingScene ();
	}
	#endregion Loader parameters available

	#region Process of Loading
	/// <summary>
	/// Starts the loading scene.
	/// </summary>
	private void StartLoadingScene()
	{
		//Start Loading the desired scene
		if (m_LoadStage == LoadingStage.LOAD_INIT)
		{
			if (!string.IsNullOrEmpty (m_NextSceneName)) {
				
				LoaderData loaderD = new LoaderData(OnLoaderReady);
				// With a loader, the actual load waits until the loader calls OnLoaderReady, for
				// example after its fade-in.
				sceneLoader = GameController.Instance.screenManager.OpenSceneLoader (ScreenIds.RESOURCES_SCREENS.LOADER, loaderD);
				if (sceneLoader == null) {
					//If loader did not start yet just go ahead loading scene
					isLoading = true;
					// With no loader screen the load starts at once and RefreshStatus passes no
					// progress.
					m_AsyncOp = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(m_NextSceneName, _loadMode);

					// When this boolean is true, it will not load the scene. 
					//(You could use this for any asset loading you need to do (that isn't important to be loaded before the scene starts).)
					//When this value is set back to false, Unity will think that this is the finished project and will load the main menu.
					if (_callback != null) {
						// With a callback the scene is held at 90 % progress. It activates only
						// when LaunchLoadedScene is called.
						m_AsyncOp.allowSceneActivation = false;
					}
				}
			} else {
				Debug.Log ("There is no Scene to Load");
			}
		}
	}

	/// <summary>
	/// Raises the loader ready event.
	/// </summary>
	private void OnLoaderReady()
	{
		isLoading = true;
		m_AsyncOp = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(m_NextSceneName, _loadMode);

		if (_callback != null) {
			m_AsyncOp.allowSceneActivation = false;
		}
	}
	#endregion Process of Loading

	#region Managing State Changes
	/// <summary>
	/// Refresh level status
	/// </summary>
	public void RefreshStatus()
	{
		// Nothing is polled until a load has started. isLoading stays false while a loader is
		// still fading in.
		if (isLoading && m_AsyncOp != null) {

			if (m_LoadStage == LoadingStage.LOAD_INIT) 
			{
				if (sceneLoader != null) {
					//We update loader status with the Loading Scene Process
					sceneLoader.UpdateStatus(m_AsyncOp.progress);
				}

				//Checking Progress when it has stopped
				if (!m_AsyncOp.allowSceneActivation 
					&& m_AsyncOp.progress >= 0.9f
					&& _callback != null) {
					//Calling event to change any state, once: the scene stays held until LaunchLoadedScene
					_callback();
					_callback = null;
				}

				//Check if finishes loading the target level
				if (m_AsyncOp.isDone) 
				{
					//Set timer
					m_LastTimeSinceLoad = Time.realtimeSinceStartup;
					// Moves to LOAD_READY, but isLoading is now false, so the LOAD_READY branch
					// below never runs from this method as written.
					m_LoadStage = LoadingStage.LOAD_READY;
				
					isLoading = false;

					// Once Scene is loaded, if we have to go to an specific screen after Loading try to find it
					// Screens will show up before any Game Logic
					// Probably, Screens would have to call initialization Functions of Game Logic
					if (_screenToOpen != ScreenIds.RESOURCES_SCREENS.NULL) {

						//We need to find the screens in case they are Static Screens
						if (!GameController.Instance.screenManager.IsDynamic) {
							//Try to Find Screens
							GameController.Instance.screenManager.FindScreens ();
						}

						// The loader's transition opens the target screen and then destroys the
						// loader.
						if (sceneLoader != null) {
							//Close Loader, but no animation to go to it
							sceneLoader.GoToScreen(_screenToOpen, _data, _sceneData.canvasTag);
						} else {
							//without any type of Transition
							GameController.Instance.screenManager.ChangeScreen(sceneLoader, _screenToOpen, _data, _sceneData.canvasTag);
						}

						//Clear
						_data = null;
						// Reset so the next Load overload that takes no screen does not reopen
						// this one.
						_screenToOpen = ScreenIds.RESOURCES_SCREENS.NULL;
						m_AsyncOp = null;
						_loadMode = LoadSceneMode.Single;
					} 
				}
			} else 
				if (m_LoadStage == LoadingStage.LOAD_READY) 
				{
					//Waiting After Loading before Loads another Scene
					if (Time.realtimeSinceStartup >= m_LastTimeSinceLoad + LOADING_DELAY) 
					{
						//Loading Available
						isLoading = false;
						m_LoadStage = LoadingStage.LOAD_IDLE;
					}
				}
		}
	}
	#endregion Managing State Changes

	#region Navigation Scene Functions
	/// <summary>
	/// Launchs the loaded scene.
	/// Only in case Callback has been called
	/// </summary>
	public void LaunchLoadedScene()
	{
		if ( m_LoadStage == LoadingStage.LOAD_INIT
			&& m_AsyncOp != null) {
			m_AsyncOp.allowSceneActivation = true;
		}
	}
	#endregion Navigation Scene Functions

	#region Scene information
	/// <summary>
	/// Loading stage.
	/// </summary>
	private enum LoadingStage
	{
		/// <summary>
		/// IDLE is the resting state, INIT covers the load request up to isDone, and READY is the
		/// cool-down after a load.
		/// </summary>
		LOAD_IDLE,
		LOAD_INIT,
		LOAD_READY
	}
		
	/// <summary>
	/// Scenes List
	/// </summary>
	public enum SceneToLoad
	{
		/// <summary>
		/// Load(SceneData) skips NONE. The other overloads would try to load a scene named "None".
		/// </summary>
		[StringValue ("None")]
		NONE,
		[StringValue ("IslandMain")]
		ISLAND_MAINS,
		[StringValue ("Submarine")]
		SUBMARINE,
		[StringValue ("Desert")]
		DESERT,
		[StringValue ("Forest")]
		FOREST,
		[StringValue ("Water")]
		WATER,
		[StringValue ("Snow")]
		SNOW,
		[StringValue ("Beach")]
		BEACH,
        [StringValue("Null")]
        NULL,
        [StringValue("IslandMainTest")]
        ISLAND_MAINS_TEST,
        [StringValue("Splash")]
        SPLASH,
        [StringValue("LoadingSummary")]
        LOADING_SUMMARY,
        [StringValue("Intro")]
        INTRO_ANIMATED
    }
	#endregion Scene information
}
