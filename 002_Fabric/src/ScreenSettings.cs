/*
 * Settings pop-up whose toggles write the music and sound flags straight to the user info. Its
 * buttons open further pop-ups by screen id: parental, policy and EULA. The parental pop-up
 * receives OpenPurchasePopUp as its callback, so the store opens only through that screen. Closing
 * plays a sound and saves user data before ClosePopUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenSettings : BaseScreen
{
	public Button btnBack;
	public Button btnCredits;
	public Toggle tgMusic;
	public ToggleState tgsMusic;
	public Toggle tgSound;
	public ToggleState tgsSound;
	public Button btnParents;
	public Button btnPolicy;
	public Button btnEULA;

	#region Screen_Events
	/// <summary>
	/// Optionality to read the parameters passed in the "ScreenManager"
	/// via "GoToScreen" or "OpenPopUp" lifting it in all OnCanvas screens
	/// and subscreens
	/// </summary>
	protected override void OnReadingParameters(object data)
	{
		base.OnReadingParameters(data);
	}

	protected override void OnPreparing()
	{
		// Toggle and visual state are both set from the saved flags, so the screen opens showing
		// the stored settings.
		tgMusic.isOn = GameController.Instance.UserInfo.HasMusic;
		tgsMusic.SetState(tgMusic.isOn);
		tgSound.isOn = GameController.Instance.UserInfo.HasSounds;
		tgsSound.SetState(tgSound.isOn);
		base.OnPreparing();
	}

	protected override void OnRegisteringButtons()
	{
		RegisterButton(btnBack, CloseSettings);
		RegisterButton(btnCredits, Credits);
		RegisterButton(tgSound, Sound);
		RegisterButton(tgMusic, Music);
		RegisterButton(btnParents, Parents);
		RegisterButton(btnPolicy, Policy);
		RegisterButton(btnEULA, EULA);
		base.OnRegisteringButtons();
	}

	protected override void OnReady()
	{
		base.OnReady();
	}

	private void AdCallback()
	{
		DebugUtils.Log("CHARTBOOST.- || Setting Callback...continue with game flow");
	}

	#endregion
	#region CustomMethods
	private void Credits()
	{
		
	}

	private void Music(bool isOn)
	{
		// Turning music on starts playback at once, and turning it off stops it. Among the shown
		// steps, only CloseSettings saves the changed value.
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
		// Only the flag changes here; no sound is started or stopped.
		GameController.Instance.UserInfo.HasSounds = isOn;
	}

	protected override void OnOpening()
	{
		// The appear sound plays before the base opening step runs.
		GameController.Instance.AudioManager.PlaySound(Audios.UI.POP_UP_APPEAR);
		base.OnOpening();
	}

	private void CloseSettings()
	{
		GameController.Instance.AudioManager.PlaySound(Audios.UI.POP_UP_CLOSE);
		// Data is saved before ClosePopUp so the toggle changes are kept.
		GameController.Instance.persistData.SaveUserJsonData();
		ClosePopUp();
	}

	private void Parents()
	{
		AnalyticsManager.Instance.LogCustomEvent("screen_parental_accessSettings");
		// OpenPurchasePopUp is handed to the parental screen as its callback, so the store opens
		// only when that screen calls it.
		ParentalData newData = new ParentalData(OpenPurchasePopUp);
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.PARENTAL, newData);
	}

	private void OpenPurchasePopUp()
	{
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.STORE, null);
	}

	private void Policy()
	{
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.POLICY, null);
	}

	private void EULA()
	{
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.EULA, null);
	}
	#endregion
}
