/*
 * Title screen that disables two input components while it is shown and re-enables them when it
 * closes. Its play button plays a sound and moves on to the main menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScreenIntro : BaseScreen
{
    public Rotation3D rotation3d;
    public BaseInput iInput;
    public BaseInput input3D;
    public Button btnPlay;

    protected override void OnReadingParameters(object data)
    {
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
        // Both inputs stay off until CloseScreen, which turns them back on before the base close.
        this.iInput.Disable();
        this.input3D.Disable();
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        this.RegisterButton(this.btnPlay, new Action(this.Play));
        base.OnRegisteringButtons();
    }

    protected override void OnReady()
    {
        base.OnReady();
    }

    private void Play()
    {
        GameController.Instance.AudioManager.PlaySound(1, 1f);
        this.GoToScreen(ScreenIds.RESOURCES_SCREENS.MAIN_MENU);
    }

    private void Parental()
    {
        this.OpenPopUp(ScreenIds.RESOURCES_SCREENS.PARENTAL, null);
    }

    protected override void CloseScreen()
    {
        this.iInput.Enable(true);
        this.input3D.Enable(true);
        base.CloseScreen();
    }
}
