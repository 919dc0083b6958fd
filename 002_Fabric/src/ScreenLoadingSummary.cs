/*
 * Step on the way back to the main menu: it takes a MainMenuData and looks up the matching island
 * region. As soon as it is ready, it forwards the same data to the main menu screen.
 */
using UnityEngine;

public class ScreenLoadingSummary : BaseScreen
{
    public BaseInput input;
    private MainMenuData _mainData;
    private IslandRegion region;

    protected override void OnReadingParameters(object data)
    {
        this._mainData = (MainMenuData)data;
        this.region = IslandB.instance.GetIslandRegion(this._mainData.regionId);
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        base.OnRegisteringButtons();
    }

    protected override void OnReady()
    {
        base.OnReady();
        this.OpenMenu();
    }

    private void LerpUpdate(float i)
    {
    }

    private void OpenMenu()
    {
        this.GoToScreen(ScreenIds.RESOURCES_SCREENS.MAIN_MENU, this._mainData);
    }
}
