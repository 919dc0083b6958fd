using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen manager.
/// Shows the screen asked for by its id and wakes it up with the data the previous screen gave.
/// The game makes it static: the screens are the ones each scene holds under its canvas, inactive
/// until shown, and a closed screen is only hidden. The loader screen destroys itself on close, so
/// it is made anew for each use from the prefab under its Resources path.
/// </summary>
public class ScreenManager
{
	#region Attributes
	/// <summary>
	/// Whether screens are made and destroyed by the manager (true) or held by the scene (false).
	/// </summary>
	private bool _isDynamic;

	/// <summary>
	/// The screens of the loaded scene, inactive ones too.
	/// </summary>
	private List<BaseScreen> _screens = new List<BaseScreen> ();

	/// <summary>
	/// The canvas screens are laid out on.
	/// </summary>
	private Canvas _canvas;

	/// <summary>
	/// The loader made last. It is null once it has destroyed itself.
	/// </summary>
	private BaseScreen _loader;
	#endregion Attributes

	public ScreenManager (bool isDynamic)
	{
		_isDynamic = isDynamic;
	}

	#region Setters and Getters
	/// <summary>
	/// When true a closed screen is destroyed; when false it is hidden, to be shown again later.
	/// </summary>
	public bool IsDynamic {
		get {
			return _isDynamic;
		}
	}

	/// <summary>
	/// Gets the base width resolution: the width the canvas lays its screens out in.
	/// </summary>
	public float GetBaseWidthResolution ()
	{
		return CanvasRect.rect.width;
	}

	/// <summary>
	/// Gets the base height resolution: the height the canvas lays its screens out in.
	/// </summary>
	public float GetBaseHeightResolution ()
	{
		return CanvasRect.rect.height;
	}

	private RectTransform CanvasRect {
		get {
			if (_canvas == null) {
				FindCanvas ();
			}
			return _canvas.GetComponent<RectTransform> ();
		}
	}
	#endregion Setters and Getters

	#region Finding Screens
	/// <summary>
	/// Finds the canvas of the scene: the first one untagged or tagged "Canvas", as BaseScreen.Awake
	/// picks it.
	/// </summary>
	/// <returns>The canvas, or null when the scene has none.</returns>
	public Canvas FindCanvas ()
	{
		_canvas = null;
		Canvas[] canvasInScene = Object.FindObjectsOfType<Canvas> ();
		for (int i = 0; i < canvasInScene.Length; ++i) {
			if (canvasInScene [i].tag == "Untagged"
				|| canvasInScene [i].tag == "Canvas") {
				_canvas = canvasInScene [i];
				break;
			}
		}
		return _canvas;
	}

	/// <summary>
	/// Finds the screens the loaded scene holds under its canvases, inactive ones included.
	/// </summary>
	public void FindScreens ()
	{
		_screens.Clear ();
		Canvas[] canvasInScene = Object.FindObjectsOfType<Canvas> ();
		for (int i = 0; i < canvasInScene.Length; ++i) {
			_screens.AddRange (canvasInScene [i].GetComponentsInChildren<BaseScreen> (true));
		}
	}

	/// <summary>
	/// Gets the screen with that id, looking through the scene again when the list has none (a
	/// scene the host loaded, or screens destroyed with their scene).
	/// </summary>
	private BaseScreen GetScreen (ScreenIds.RESOURCES_SCREENS screenId)
	{
		BaseScreen screen = _screens.Find (s => s != null && s.screenId == screenId);
		if (screen == null) {
			FindScreens ();
			screen = _screens.Find (s => s != null && s.screenId == screenId);
		}
		return screen;
	}
	#endregion Finding Screens

	#region Changing Screens
	/// <summary>
	/// Shows the screen named by sData.nextScreenId. The screen that asked stays as it is: GoToScreen
	/// hides it afterwards, while a pop-up leaves it alive underneath.
	/// </summary>
	/// <param name="sData">Screen data.</param>
	public void ChangeScreen (ScreenData sData)
	{
		BaseScreen screen = GetScreen (sData.nextScreenId);
		if (screen == null) {
			Debug.LogError ("There is no screen " + sData.nextScreenId + " in the scene");
			return;
		}

		screen.AwakeScreen (sData);
	}

	/// <summary>
	/// Shows the screen with that id, giving it the data.
	/// </summary>
	/// <param name="previousScreen">The screen that asks, or null.</param>
	/// <param name="screenId">Screen identifier.</param>
	/// <param name="data">Data.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	public void ChangeScreen (BaseScreen previousScreen, ScreenIds.RESOURCES_SCREENS screenId, System.Object data, LayersAndTags.TAGS canvasTag)
	{
		ChangeScreen (NewScreenData (previousScreen, screenId, data, canvasTag));
	}

	private ScreenData NewScreenData (BaseScreen previousScreen, ScreenIds.RESOURCES_SCREENS screenId, System.Object data, LayersAndTags.TAGS canvasTag)
	{
		ScreenData sData = new ScreenData (previousScreen, canvasTag, data);
		sData.SetNextScreen (screenId);
		return sData;
	}
	#endregion Changing Screens

	#region Loaders
	/// <summary>
	/// Opens the loader that covers a scene load. It leaves the canvas for the root and is kept
	/// across the load, so it is still there to go to the next scene's screen (the prefab carries
	/// its own Canvas to draw on).
	/// </summary>
	/// <returns>The loader, or null when no loader prefab is registered.</returns>
	/// <param name="loaderId">Loader identifier.</param>
	/// <param name="data">Its callback runs once the loader is shown.</param>
	public BaseScreen OpenSceneLoader (ScreenIds.RESOURCES_SCREENS loaderId, LoaderData data)
	{
		BaseScreen loader = MakeLoader (loaderId);
		if (loader == null) {
			return null;
		}

		loader.AwakeScreen (NewScreenData (null, loaderId, data, LayersAndTags.TAGS.UNTAGGED));
		// Done after AwakeScreen, because the loader's Awake may only run when it is shown, and it
		// parents the loader to the canvas.
		loader.transform.SetParent (null, false);
		Object.DontDestroyOnLoad (loader.gameObject);
		return loader;
	}

	/// <summary>
	/// Opens the loader over the parent screen, which CloseLoader enables again.
	/// </summary>
	/// <param name="parent">The screen under the loader.</param>
	/// <param name="data">Data for the loader.</param>
	/// <param name="canvasTag">Canvas tag.</param>
	public void OpenLoader (BaseScreen parent, System.Object data, LayersAndTags.TAGS canvasTag)
	{
		BaseScreen loader = MakeLoader (ScreenIds.RESOURCES_SCREENS.LOADER);
		if (loader == null) {
			Debug.LogWarning ("There is no loader to open");
			return;
		}

		loader.AwakeScreen (NewScreenData (parent, ScreenIds.RESOURCES_SCREENS.LOADER, data, canvasTag));
	}

	/// <summary>
	/// Closes the loader like a pop-up, giving the screen under it back its buttons.
	/// </summary>
	public void CloseLoader ()
	{
		if (_loader != null) {
			_loader.ClosePopUp ();
		}
	}

	/// <summary>
	/// Makes a loader from the prefab under the id's Resources path. A loader closed as a pop-up is
	/// only hidden, so it is destroyed here before the new one is made.
	/// </summary>
	private BaseScreen MakeLoader (ScreenIds.RESOURCES_SCREENS loaderId)
	{
		if (_loader != null) {
			Object.Destroy (_loader.gameObject);
		}

		Object prefab = Resources.Load (StringEnum.GetStringValue (loaderId));
		if (prefab == null) {
			return null;
		}

		GameObject loaderObject = (GameObject)Object.Instantiate (prefab);
		_loader = loaderObject.GetComponent<BaseScreen> ();
		return _loader;
	}
	#endregion Loaders
}
