/*
 * Carries one scene change from BaseScreen.ChangeScene to SceneManager.Load: the scene to load,
 * plus the screen, data and canvas tag used once loading finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneData {

	public SceneManager.SceneToLoad sceneToLoad;

	/// <summary>
	/// NULL means SceneManager opens no screen after the load completes.
	/// </summary>
	public ScreenIds.RESOURCES_SCREENS screenToOpen;

	public System.Object data;

	public LayersAndTags.TAGS canvasTag;

	public SceneData(SceneManager.SceneToLoad sTL, ScreenIds.RESOURCES_SCREENS rS, System.Object d, LayersAndTags.TAGS cTag)
	{
		sceneToLoad = sTL;
		screenToOpen = rS;
		data = d;
		canvasTag = cTag;
	}
}
