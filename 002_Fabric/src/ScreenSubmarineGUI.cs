/*
 * In-level HUD. When ready, it plays the CountDown clip through an AnimationCallback. When the
 * clip's end event fires, it swaps the start panel for the in-game panel and starts the level.
 * Pausing freezes the countdown, opens the pause pop-up with ResumeGame as its callback and pauses
 * the level. ExternalEndImpulse ends the level by moving to the summary screen with the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenSubmarineGUI : BaseScreen
{
    public GameObject initialPart;
    public GameObject ingamePart;
    public AnimationCallback countDown;
	public Button btnStartGame;
	public Toggle btnPause;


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
        // The start panel shows and the in-game panel stays hidden until the countdown ends.
        initialPart.SetActive(true);
        ingamePart.SetActive(false);
		base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
		RegisterButton(btnPause, PauseGame);
		btnPause.gameObject.SetActive(true);
        base.OnRegisteringButtons();
    }

    protected override void OnReady()
    {
        // StartGame runs from the clip's end event, or at once if the clip is missing.
        countDown.PlayAnimation("CountDown", StartGame);
		base.OnReady();
    }

    #endregion
    #region CustomMethods

    private void StartGame()
    {
        initialPart.SetActive(false);
        ingamePart.SetActive(true);		
		BaseLevelManager.instance.StartGame();
    }

	private void PauseGame(bool state)
	{
		AnalyticsManager.Instance.LogCustomEvent("screen_pause_access");
		// Pausing during the countdown freezes it as well. After the countdown has ended, its
		// current clip name is empty, so this call does nothing.
		countDown.Pause();
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.POP_UP_PAUSE ,new PauseData(ResumeGame));
		BaseLevelManager.instance.PauseGame();
	}

	private void ResumeGame()
	{
		countDown.Resume();
		BaseLevelManager.instance.ResumeGame();
	}

	public override void ExternalEndImpulse(object data)
	{
		// Expects an EndGameData; the direct cast throws for any other non-null type.
		EndGameData endData = (EndGameData)data;
		EndGame(endData._coins, endData.success, endData.regionId);
	}

	public void EndGame(float _coins, bool success, string regionId)
    {
        SummaryData newdata = new SummaryData(_coins, success, regionId);
        GoToScreen(ScreenIds.RESOURCES_SCREENS.SUMMARY, newdata);
    }
    #endregion
}

/// <summary>
/// A level's result, passed to ExternalEndImpulse and copied field by field into a SummaryData for
/// the summary screen.
/// </summary>
public class EndGameData
{
	public float _coins;
	public bool success;
	public string regionId;

	public EndGameData(float coins, bool _success, string _regionId)
	{
		_coins = coins;
		success = _success;
		regionId = _regionId;
	}
}
