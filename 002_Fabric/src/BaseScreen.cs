using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// Base screen.
/// Manages a Screen.
/// This Screen could be added automatically when scene is loaded if it is a Scene Screen or dynamically
/// during an Scene's execution
/// Handles its own Data
/// </summary>
[ExecuteInEditMode]
public class BaseScreen : MonoBehaviour
{
	public ScreenIds.RESOURCES_SCREENS screenId;

	public bool hasAnimationIn = false;

	public bool hasAnimationOut = false;

	public AnimationCallback screenAnimation;

	private List<Button> _screenButtons = new List<Button>();

	private List<Toggle> _screenToggles = new List<Toggle> ();

	private bool _screenIsEnable = false;

	protected bool _alreadyRegisteredButtons = false;

	private ScreenData _screenData;

	private ScreenData _nextScreenData;

	private SceneData _sceneData;

	protected ScreenIds.RESOURCES_SCREENS _previousScreenId;

	#region Setters Getters
	public ScreenIds.RESOURCES_SCREENS GetScreenId {
		get {
			return screenId;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="BaseScreen"/> screen is active.
	/// </summary>
	/// <value><c>true</c> if screen is active; otherwise, <c>false</c>.</value>
	public bool ScreenIsActive { 
		get { 
			return _screenIsEnable;
		}
	}
	#endregion Setters Getters

	#region Inherit Functions from MonoBehaviour
	/// <summary>
	/// Awake
	/// Adding Screen to the applications Canvas
	/// </summary>
	void Awake ()
	{
		// Runs in edit mode too, because of ExecuteInEditMode, so the screen gets re-parented
		// while editing the scene as well as at runtime.
		Canvas[] canvasInScene = FindObjectsOfType<Canvas>();
		Canvas intendedCanvas = null;

		// Search for the canvas in the scene
		for (int i = 0; i < canvasInScene.Length; ++i) {
			// The first canvas that is untagged or tagged "Canvas" wins. Canvases with any other
			// tag are skipped, so a screen never lands on them by accident.
			if (canvasInScene [i].tag == "Untagged"
				|| canvasInScene [i].tag == "Canvas") {
				intendedCanvas = canvasInScene [i];
				break;
			}
		}

		// If canvas has been found, screen will be parented to that Canvas
		if (intendedCanvas != null) {
			// Passing false keeps the local layout values instead of keeping the world position,
			// so the RectTransform settings from the prefab stay as they were.
			transform.SetParent (intendedCanvas.transform, false);
		}
	}

	/// <summary>
	/// Start
	/// Search what animator I have
	/// </summary>
	void Start () 
	{
		// Initializer the default animation this screen has in children objects
		screenAnimation = GetComponentInChildren<AnimationCallback> ();
	}
	#endregion Inherit Functions from MonoBehaviour

	#region Preparing Screen
	/// <summary>
	/// Awakes the screen.
	/// </summary>
	/// <param name="sData">S data.</param>
	public void AwakeScreen(ScreenData sData)
	{
		//Init Data
		_screenData = sData;

		//Init Previous Screen it has
		if (sData.previousScreen != null) {
			// A pop-up uses this id to know what it covers. It stays at its default when the
			// screen was opened with no previous screen.
			_previousScreenId = sData.previousScreen.GetScreenId;
		}

		//Reading Parameters
		OnReadingParameters (_screenData.dataFromPreviousScreen);
	}

	/// <summary>
	/// Function: OnReadingParameters 
	/// This function reads the parameters the Screen got.
	/// These parameters comes from another Screen (Previous Screen)
	/// </summary>
	/// <param name="data">Data.</param>
	protected virtual void OnReadingParameters(object data)
	{
		//Buttons
		OnPreparing ();
	}

	/// <summary>
	/// OnInitButtons
	/// This function inits the Buttons
	/// </summary>
	protected virtual void OnPreparing() 
	{
		// The chain runs AwakeScreen, OnReadingParameters, OnPreparing, OnRegisteringButtons. An
		// override that skips the base call stops the screen from ever opening.
		OnRegisteringButtons ();
	}
	#endregion Preparing Screen

	#region Setting Up Screen
	/// <summary>
	/// Function: OnRegisteringButtons 
	/// Sets overridable functions of Register
	/// like Back Button, etc
	/// </summary>
	protected virtual void OnRegisteringButtons() 
	{
		//From the Controller
		OnScreenDisable ();
		// Buttons are disabled first so nothing can be clicked during a fade-in. OnReady enables
		// them again once the screen is shown.
		OnOpening ();
		// After this flag is set, later RegisterButton calls return early. Buttons must be
		// registered in an override before it calls the base method.
		_alreadyRegisteredButtons = true;
	}

	/// <summary>
	/// Registers the button.
	/// </summary>
	/// <param name="btn">Button.</param>
	/// <param name="callback">Callback.</param>
	protected void RegisterButton(Button btn, System.Action callback)
	{
		//We need a button returned by the onClick of the button triggered
		//And a layer with the gameobject has been clicked
		if(_alreadyRegisteredButtons)
		{
			// Registering twice would add a second listener, and the callback would fire twice per
			// click.
			return;
		}

		if (btn == null || callback == null) 
		{
			// A null button takes priority in the message. The callback message is used only when
			// the button is non-null.
			if (btn == null) 
			{
				throw new UnityException ("Button cannot be null. Please Register a Button with a Callback");
			}

			throw new UnityException ("Callback cannot be null. Please Register a Button with a Callback");

		}
		//Adding at the end of the List, the newest screen on top of the old one
		_screenButtons.Add(btn);

		/// Making EVENT: When Clicking on Buttons send them back to the controller
		/// With Delegates though Event
		btn.onClick.AddListener(()=> { 
				//Calling Delegate
				callback();
			}); 
	}

	/// <summary>
	/// Registers the button.
	/// </summary>
	/// <param name="btn">Button.</param>
	/// <param name="callback">Callback.</param>
	protected void RegisterButton(Toggle btn, UnityAction<bool> callback)
	{
		//We need a button returned by the onClick of the button triggered
		//And a layer with the gameobject has been clicked
		if(_alreadyRegisteredButtons)
		{
			return;
		}

		if (btn == null || callback == null) 
		{
			throw new UnityException ("Toggle or Callback cannot be null. Please Register a Toggle with a Callback");
		}
		//Adding at the end of the List, the newest screen on top of the old one
		_screenToggles.Add(btn);

		//Register toogle
		btn.onValueChanged.AddListener (callback);
	}

	//It could not be Bindable as we do not know actually what Button is saying
	protected virtual void OnOpening()
	{
		// The object has to be active before the fade starts, otherwise the animation cannot play
		// on an inactive GameObject.
		OnSetActiveTrue();

		// If this screens needs Animation before the open up, Do it
		// Otherwise go directly to the first rendering
		if (hasAnimationIn) 
		{
			// Start fills screenAnimation from the children. Opening before Start has run, or with
			// no AnimationCallback child, throws here when hasAnimationIn is set.
			if (screenAnimation == null) 
			{
				throw new UnityException ("Screen is expecting an animation but there is no AnimationCallback. Please drag it to the inspector");
			}

			screenAnimation.PlayFadeIn (OnReady);
		} else 
		{
			OnReady ();
		}

	}

	/// <summary>
	/// Ons the ready.
	/// </summary>
	protected virtual void OnReady()
	{
		// OnScreenEnable sets the same flag again. It is also set here so an override of
		// OnScreenEnable cannot leave Update disabled.
		_screenIsEnable = true;
		OnScreenEnable ();
	}
	#endregion Setting Up Screen

	#region Update and Inside Functions
	/// <summary>
	/// Update this instance.
	/// Performs Back Functions when Back Button is pressed
	/// </summary>
	void Update () {
		//If we do not have the controller, we may be in the middle of scene loading or something
		if (!ScreenIsActive) {
			// Back presses and OnUpdate are ignored while fading or while disabled behind a pop-up
			// or loader.
			return;
		}

		// On Android the hardware Back button arrives as Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{ //We have virtual Back (Joystick Button B for Keyboard) or physical Back Button (Android Back Button)
			OnBack ();
		}

		OnUpdate ();
	}

	/// <summary>
	/// Called with loading progress from SceneManager.RefreshStatus while a scene loads behind a
	/// loader.
	/// </summary>
	public virtual void UpdateStatus(object statusData)
	{
		
	}

	public virtual void ExternalInitImpulse(System.Object data)
	{
	
	}

	public virtual void ExternalEndImpulse(System.Object data)
	{
	
	}

	/// <summary>
	/// Raises the back event.
	/// Implements Way to close this screen
	/// </summary>
	protected virtual void OnBack()
	{
	}

	protected virtual void OnUpdate()
	{
	
	}

	#endregion Update and Inside Functions

	#region Enable and Disable of Screen
	protected virtual void OnScreenEnable()
	{
		_screenIsEnable = true;
		EnableScreenButtons ();
	}

	protected virtual void OnScreenDisable()
	{
		_screenIsEnable = false;
		DisableScreenButtons ();
	}

	protected void EnableScreenButtons()
	{
		int l = _screenButtons.Count;
		for (int x = 0; x < l; ++x) {
			_screenButtons [x].interactable = true;
		}

		l = _screenToggles.Count;
		for (int x = 0; x < l; ++x) {
			_screenToggles [x].interactable = true;
		}
	}

	protected void DisableScreenButtons()
	{
		int l = _screenButtons.Count;
		for (int x = 0; x < l; ++x) {
			_screenButtons [x].interactable = false;
		}

		l = _screenToggles.Count;
		for (int x = 0; x < l; ++x) {
			_screenToggles [x].interactable = false;
		}
	}
	#endregion Enable and Disable of Screen

	#region Changing screens functions
	/// <summary>
	/// This function closes current Screen and opens another in the stack top position
	/// This function uses AnimationCallback to do a fadeOut Animation before closing, after this
	/// it opens the new screen
	/// </summary>
	/// <param name="nextScreen">Next screen.</param>
	public void GoToScreen(ScreenIds.RESOURCES_SCREENS nextScreen)
	{
		GoToScreen (nextScreen, null, LayersAndTags.TAGS.UNTAGGED);
	}

	/// <summary>
	/// Gos to screen.
	/// </summary>
	/// <param name="nextScreen">Next screen.</param>
	/// <param name="data">Data.</param>
	public void GoToScreen(ScreenIds.RESOURCES_SCREENS nextScreen, System.Object data)
	{
		GoToScreen (nextScreen, data, LayersAndTags.TAGS.UNTAGGED);
	}

	/// <summary>
	/// Gos to screen.
	/// </summary>
	/// <param name="nextScreen">Next screen.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	public void GoToScreen(ScreenIds.RESOURCES_SCREENS nextScreen, LayersAndTags.TAGS canvasTag)
	{
		GoToScreen (nextScreen, null, canvasTag);
	}

	/// <summary>
	/// Gos to screen.
	/// </summary>
	/// <param name="nextScreen">Next screen.</param>
	/// <param name="data">Data.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	public void GoToScreen(ScreenIds.RESOURCES_SCREENS nextScreen, System.Object data, LayersAndTags.TAGS canvasTag)
	{
		// Disabled before the fade-out so the screen cannot start a second transition while the
		// first is running.
		OnScreenDisable ();
		//Hide popping screen with no fancy Animations
		_nextScreenData = new ScreenData(this, canvasTag, data);
		_nextScreenData.SetNextScreen (nextScreen);
		// The next screen opens only after the fade-out finishes, or right away when there is no
		// out animation.
		OnClosingScreen (CloseScreen);
	}

	/// <summary>
	/// Raises the closing screen event.
	/// </summary>
	/// <param name="onCloseCallback">On close callback.</param>
	protected virtual void OnClosingScreen(System.Action onCloseCallback)
	{
		// The same rule as for fade-in applies: hasAnimationOut without an AnimationCallback
		// throws.
		if (hasAnimationOut) 
		{
			if (screenAnimation == null) 
			{
				throw new UnityException ("Screen is expecting an animation but there is no AnimationCallback. Please drag it to the inspector");
			}

			screenAnimation.PlayFadeOut (onCloseCallback);
		} else 
		{
			onCloseCallback ();
		}
	}

	/// <summary>
	/// Closes the screen.
	/// </summary>
	protected virtual void CloseScreen()
	{
		// The next screen is requested before this one is destroyed, because _nextScreenData still
		// points at this screen as previousScreen.
		GameController.Instance.screenManager.ChangeScreen (_nextScreenData);
		DestroyScreen ();
	}

	/// <summary>
	/// Opens Pop Up and performs animation if needed in a previous screen
	/// </summary>
	/// <param name="popUp">Pop up.</param>
	/// <param name="data">Data.</param>
	protected void OpenPopUp(ScreenIds.RESOURCES_SCREENS popUp, System.Object data = null)
	{
		OpenPopUp (popUp, data, LayersAndTags.TAGS.UNTAGGED);
	}

	/// <summary>
	/// Opens the pop up.
	/// </summary>
	/// <param name="popUp">Pop up.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	protected void OpenPopUp(ScreenIds.RESOURCES_SCREENS popUp, LayersAndTags.TAGS canvasTag)
	{
		OpenPopUp (popUp, null, canvasTag);
	}

	/// <summary>
	/// Opens the pop up.
	/// </summary>
	/// <param name="popUp">Pop up.</param>
	/// <param name="data">Data.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	protected void OpenPopUp(ScreenIds.RESOURCES_SCREENS popUp, System.Object data, LayersAndTags.TAGS canvasTag)
	{
		//Currently stays on the screen it was when opening
		OnScreenDisable ();

		// This screen stays alive underneath. PopUpClosed on the pop-up re-enables it through
		// previousScreen.
		_nextScreenData = new ScreenData(this, canvasTag, data);
		_nextScreenData.SetNextScreen (popUp);

		//Pushing next screen
		GameController.Instance.screenManager.ChangeScreen (_nextScreenData);
	}

	/// <summary>
	/// Closes the pop up.
	/// Pauses the current pop up and pops up it
	/// </summary>
	public void ClosePopUp()
	{
		//Hide popping screen with no fancy Animations
		OnScreenDisable ();
		OnClosingScreen (PopUpClosed);
	}

	protected virtual void PopUpClosed()
	{
		// Only buttons and the active flag come back. The previous screen replays no animation.
		if (_screenData.previousScreen != null) {
			_screenData.previousScreen.OnScreenEnable ();
		}
		DestroyScreen ();
	}
	#endregion Changing screens functions

	#region Loaders
	/// <summary>
	/// Opens the loader.
	/// </summary>
	protected void OpenLoader()
	{
		OpenLoader (null, LayersAndTags.TAGS.UNTAGGED);
	}

	/// <summary>
	/// Opens the loader.
	/// </summary>
	/// <param name="data">Data.</param>
	protected void OpenLoader(System.Object data)
	{
		OpenLoader (data, LayersAndTags.TAGS.UNTAGGED);
	}

	/// <summary>
	/// Opens the loader.
	/// </summary>
	/// <param name="canvasTag">Canvas tag.</param>
	protected void OpenLoader(LayersAndTags.TAGS canvasTag)
	{
		OpenLoader (null, canvasTag);
	}

	/// <summary>
	/// Opens the loader.
	/// </summary>
	/// <param name="data">Data.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	protected void OpenLoader(System.Object data, LayersAndTags.TAGS canvasTag = LayersAndTags.TAGS.UNTAGGED)
	{
		//Currently stays on the screen it was when opening and this one is the parent of the loader (when loading finish return here)
		OnScreenDisable ();
		// This screen is passed as the loader's parent, so the loader can return here when it
		// closes.
		GameController.Instance.screenManager.OpenLoader (this, data, canvasTag);
	}

	/// <summary>
	/// Closes the loader.
	/// </summary>
	protected void CloseLoader()
	{
		GameController.Instance.screenManager.CloseLoader();
	}
	#endregion Loaders

	#region Scene Change
	/// <summary>
	/// Changes the scene.
	/// </summary>
	/// <param name="sceneToLoad">Scene to load.</param>
	protected void ChangeScene(SceneManager.SceneToLoad sceneToLoad)
	{
		ChangeScene (sceneToLoad, ScreenIds.RESOURCES_SCREENS.NULL, null, LayersAndTags.TAGS.UNTAGGED);
	}

	/// <summary>
	/// Changes the scene.
	/// </summary>
	/// <param name="sceneToLoad">Scene to load.</param>
	/// <param name="screenToOpen">Screen to open.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	public void ChangeScene(SceneManager.SceneToLoad sceneToLoad, ScreenIds.RESOURCES_SCREENS screenToOpen, LayersAndTags.TAGS canvasTag = LayersAndTags.TAGS.UNTAGGED)
	{
		ChangeScene (sceneToLoad, screenToOpen, null, canvasTag);
	}

	/// <summary>
	/// Changes the scene.
	/// </summary>
	/// <param name="sceneToLoad">Scene to load.</param>
	/// <param name="screenToOpen">Screen to open.</param>
	/// <param name="data">Data.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	public void ChangeScene(SceneManager.SceneToLoad sceneToLoad, ScreenIds.RESOURCES_SCREENS screenToOpen, System.Object data, LayersAndTags.TAGS canvasTag = LayersAndTags.TAGS.UNTAGGED)
	{
		// Disabled before the fade-out, as in GoToScreen, so no second transition starts meanwhile.
		OnScreenDisable ();
		_sceneData = new SceneData (sceneToLoad, screenToOpen, data, canvasTag);
		// The scene load starts only after this screen's fade-out has finished.
		OnClosingScreen (CloseScreenAndChangeScene);
	}

	/// <summary>
	/// Closes the screen and change scene.
	/// </summary>
	private void CloseScreenAndChangeScene()
	{
		// Load returns right away when sceneToLoad is NONE, but this screen is destroyed anyway.
		GameController.Instance.sceneManager.Load (_sceneData);
		DestroyScreen ();
	}
	#endregion Scene Change

	#region Visualitzation switchers
	/// <summary>
	/// Finishs the screen.
	/// </summary>
	public void DestroyScreen()
	{
		//If I am a Screen created dynamically, I am Pop and destroy because controller holds me
		//Otherwise I need to disable gameobject so next time this screen will be needed, it´ll look for the object
		//and active it
		if (GameController.Instance.screenManager.IsDynamic) {
			// Dynamic screens are owned by the screen manager and are rebuilt each time. Static
			// screens are only deactivated so they can be found and reused later.
			Destroy (gameObject);
		} else {
			OnSetActiveFalse ();
		}
	}

	/// <summary>
	/// Raises the set active true event.
	/// </summary>
	public virtual void OnSetActiveTrue()
	{
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Raises the set active false event.
	/// </summary>
	public virtual void OnSetActiveFalse()
	{
		gameObject.SetActive (false);
	}
	#endregion Visualitzation switchers
}
