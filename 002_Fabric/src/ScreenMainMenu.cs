/*
 * Island main menu with settings, parental and meter buttons. When opened with a MainMenuData, it
 * treats the visit as a return from a region: island input is turned off and the selected region
 * plays its happy feedback. Five seconds later an ad is shown, and its completion re-enables input
 * and slides the board in. When opened without data, the board slides in during opening instead.
 * The enable, disable and active hooks keep board and island inputs in step with the screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScreenMainMenu : BaseScreen
{
    public Button btnSettings;
    public Button btnParents;
    public Button btnBar;
    public ScrollBallPos scrollBall;
    public BoardComponent board;
    public BaseInput islandInput;
    public GameObject blockGraphic;
    public GameObject inConstructionGraphic;
    public ScreenTuto tuto;
    private MainMenuData _data;

    protected override void OnReadingParameters(object data)
    {
        AnalyticsManager.Instance.LogCustomEvent("screen_IslandMenu", null);
        // Island input stays off from here until ReEnableMenu runs after the ad.
        if (data != null && data is MainMenuData)
        {
            this.islandInput.Disable();
            this._data = (MainMenuData)data;
            IslandB.instance.RegionSelected(IslandB.instance._selectedRegion);
            Debug.Log("It came from: " + this._data.regionId);
        }
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        this.RegisterButton(this.btnSettings, new System.Action(this.Settings));
        this.RegisterButton(this.btnParents, new System.Action(this.Parental));
        this.RegisterButton(this.btnBar, new System.Action(this.HappyBar));
        base.OnRegisteringButtons();
    }

    protected override void OnOpening()
    {
        // With data, the board animation waits for ReEnableMenu, so BoardIn plays once on either
        // path.
        if (this.hasAnimationIn && this._data == null)
        {
            this.board.GetComponent<Animation>().Play("BoardIn");
        }
        base.OnOpening();
    }

    protected override void OnReady()
    {
        if (this._data != null)
        {
            IslandRegion selectedRegion = IslandB.instance._selectedRegion;
            selectedRegion.ExecuteHappyFeedback();
            // Invoke finds the method by its name string, so renaming ReEnableInput silently
            // breaks this delay.
            base.Invoke("ReEnableInput", 5f);
        }
        base.OnReady();
    }

    private void ReEnableInput()
    {
        // ReEnableMenu is passed as the completion callback, so the menu stays locked until the ad
        // mediator calls it.
        ChartboostMediator.ShowAd(ChartboostMediator.Matchbox_LevelComplete, new System.Action(this.ReEnableMenu));
    }

    private void ReEnableMenu()
    {
        this.islandInput.Enable(true);
        if (this._data != null)
        {
            this.board.GetComponent<Animation>().Play("BoardIn");
        }
    }

    protected override void OnScreenDisable()
    {
        if (this.board != null)
        {
            this.board.EnableInputs(false);
        }
        this.islandInput.Disable();
        base.OnScreenDisable();
    }

    protected override void OnScreenEnable()
    {
        if (this.board != null)
        {
            this.board.EnableInputs(true);
        }
        this.islandInput.Enable(true);
        base.OnScreenEnable();
    }

    public override void OnSetActiveTrue()
    {
        this.board.SetActiveContent(true);
        base.OnSetActiveTrue();
    }

    public override void OnSetActiveFalse()
    {
        this.board.SetActiveContent(false);
        base.OnSetActiveFalse();
    }

    private void HappyBar()
    {
        AnalyticsManager.Instance.LogCustomEvent("screen_island_meterClick", null);
    }

    public void ShowBlock()
    {
        // Exactly one of the two graphics is shown: premium users see the in-construction one and
        // others see the block.
        this.blockGraphic.SetActive(!GameController.Instance.UserInfo.IsPremium);
        this.inConstructionGraphic.SetActive(GameController.Instance.UserInfo.IsPremium);
    }

    public void HideBlock()
    {
        this.blockGraphic.SetActive(false);
        this.inConstructionGraphic.SetActive(false);
    }

    public void ShowTuto()
    {
    }

    public void HideTuto()
    {
    }

    public void Parental()
    {
        AnalyticsManager.Instance.LogCustomEvent("screen_parental_accessLock", null);
        // The store opens only as the gate's success action, after the code has been entered
        // correctly.
        ParentalData data = new ParentalData(new Action(this.OpenStore));
        this.OpenPopUp(ScreenIds.RESOURCES_SCREENS.PARENTAL, data);
    }

    private void OpenStore()
    {
        this.OpenPopUp(ScreenIds.RESOURCES_SCREENS.STORE, null);
    }

    private void Settings()
    {
        AnalyticsManager.Instance.LogCustomEvent("screen_settings_access", null);
        this.OpenPopUp(ScreenIds.RESOURCES_SCREENS.OPTIONS, null);
    }
}
