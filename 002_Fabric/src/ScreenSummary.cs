/*
 * Summary screen fed by a SummaryData. It shows the coins collected and starts the debrief with
 * the level's boss flag and the data. Its menu button loads the island scene's main menu, passing
 * on the success flag and region id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenSummary : BaseScreen
{
    public Button btnMenu;
	public Text txtCoins;
	public Debrief debrief;

	private SummaryData _data;

    #region Screen_Events
    /// <summary>
    /// Optionality to read the parameters passed in the "ScreenManager"
    /// via "GoToScreen" or "OpenPopUp" lifting it in all OnCanvas screens
    /// and subscreens
    /// </summary>
    protected override void OnReadingParameters(object data)
	{
		// The direct cast requires a SummaryData; OnPreparing, OnReady and GoIsland all read
		// _data.
		_data = (SummaryData)data;
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
	{
		// Uses float's default ToString; for example, 12 shows as "12" and 12.5 as "12.5".
		txtCoins.text = _data.coinsCollected.ToString();
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
	{
		RegisterButton(btnMenu,GoIsland);
		base.OnRegisteringButtons();
    }

	protected override void OnReady()
	{
		debrief.InitDebrief(GameController.Instance.inGameData.HasBoss, _data);
		base.OnReady();
	}

	#endregion

	#region CustomMethods

	private void GoIsland()
	{
		// Only success and region go on to the main menu; the coin count is not passed.
		MainMenuData eData = new MainMenuData(_data.success, _data.regionId);
		GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.MAIN_MENU, eData);
	}

	#endregion
}

/// <summary>
/// Carries a level's result from ScreenSubmarineGUI.EndGame to this screen.
/// </summary>
public class SummaryData
{
    public float coinsCollected;
	public bool success;
	public string regionId;

	public SummaryData(float _coins, bool _success, string _regionId)
    {
        coinsCollected = _coins;
		success = _success;
		regionId = _regionId;
    }
}
