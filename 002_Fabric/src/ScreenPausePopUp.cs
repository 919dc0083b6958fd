/*
 * Pause pop-up that reads a PauseData, shows the stored music and sound settings on its toggles,
 * and then either resumes or leaves the level. Resume copies the PauseData callback into _callback
 * and closes the pop-up. PopUpClosed then runs that callback and saves user data, so the level's
 * resume callback runs only when the pop-up is closed through Resume.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScreenPausePopUp: BaseScreen
{
	public Button btnResume;
	public Button btnExit;
	public Toggle tgMusic;
	public ToggleState tgsMusic;
	public Toggle tgSound;
	public ToggleState tgsSound;

	private PauseData _data;
	private Action _callback;

	protected override void OnReadingParameters(object data)
	{
		// Any other data only logs an error and leaves _data as it was, while Resume still reads
		// _data.callback.
		if(data != null && data is PauseData)
		{
			_data = (PauseData)data;
		}
		else
		{
			Debug.LogError("Pause need data.");
		}
		base.OnReadingParameters(data);
	}

	protected override void OnPreparing()
	{
		// Both the toggle and its visual state are set from the saved flags before the screen
		// shows, so the indicator matches the stored value.
		tgMusic.isOn = GameController.Instance.UserInfo.HasMusic;
		tgsMusic.SetState(tgMusic.isOn);
		tgSound.isOn = GameController.Instance.UserInfo.HasSounds;
		tgsSound.SetState(tgSound.isOn);

		base.OnPreparing();
	}

	protected override void OnRegisteringButtons()
	{
		RegisterButton(btnResume, Resume);
		RegisterButton(btnExit, Exit);
		RegisterButton(tgSound, Sound);
		RegisterButton(tgMusic, Music);
		base.OnRegisteringButtons();
	}

	protected override void OnReady()
	{
		base.OnReady();
	}

	private void Resume()
	{
		AnalyticsManager.Instance.LogCustomEvent("screen_pause_clickResumeGame");
		_callback = _data.callback;
		ClosePopUp();
	}

	private void Music(bool isOn)
	{
		// A music change takes effect at once by starting or stopping playback. Sound only stores
		// the flag.
		GameController.Instance.UserInfo.HasMusic = isOn;
		if(isOn)
		{
			GameController.Instance.AudioManager.PlayMusic();
		}
		else
		{
			GameController.Instance.AudioManager.StopMusic();
		}
	}

	private void Sound(bool isOn)
	{
		GameController.Instance.UserInfo.HasSounds = isOn;
	}

	private void Exit()
	{
		AnalyticsManager.Instance.LogCustomEvent("screen_pause_clickExitGame");
		// Saving before the scene load keeps the toggle changes made in this pop-up.
		GameController.Instance.persistData.SaveUserJsonData();
		OnScreenDisable();
		GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.MAIN_MENU);
	}

	protected override void PopUpClosed()
	{
		if(_callback != null)
		{
			_callback();
		}
		GameController.Instance.persistData.SaveUserJsonData();
		base.PopUpClosed();
	}
}
