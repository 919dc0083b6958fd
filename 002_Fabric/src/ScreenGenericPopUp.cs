/*
 * Shows a localized message with either yes/no or ok buttons, as described by a PopUpData passed
 * in when the pop-up opens. Pressing a button records the matching action and closes the pop-up.
 * The action then runs from PopUpClosed after the base close finishes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScreenGenericPopUp : BaseScreen
{
    public GameObject ButtonYesNo;
    public GameObject ButtonOk;
    public Button btnYes;
    public Button btnNo;
    public Button btnOk;
    public Text feedbackText;
    private PopUpData _data;
    /// <summary>
    /// Action chosen by the last button press, held until PopUpClosed.
    /// </summary>
    private Action _callback;

    protected override void OnReadingParameters(object data)
    {
        // A missing PopUpData is rejected here, because OnPreparing and every response read _data.
        if (data == null)
        {
            throw new Exception("Data cannot be null in Generic pop up");
        }
        this._data = (PopUpData)data;
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
        // When an ok action is also set, the second check runs last and leaves only the ok button
        // visible.
        if (this._data.yesResponse != null && this._data.noResponse != null)
        {
            this.ButtonYesNo.SetActive(true);
            this.ButtonOk.SetActive(false);
        }
        if (this._data.okResponse != null)
        {
            this.ButtonOk.SetActive(true);
            this.ButtonYesNo.SetActive(false);
        }
        if (this._data.textId != string.Empty)
        {
            this.feedbackText.text = GameController.Instance.Localization.GetText(this._data.textId);
        }
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        this.RegisterButton(this.btnYes, new Action(this.YesResponse));
        this.RegisterButton(this.btnNo, new Action(this.NoResponse));
        this.RegisterButton(this.btnOk, new Action(this.OkResponse));
        base.OnRegisteringButtons();
    }

    protected override void OnReady()
    {
        base.OnReady();
    }

    private void YesResponse()
    {
        // The action is only stored here and runs after closing; a null action means nothing runs.
        this._callback = this._data.yesResponse;
        this.ClosePopUp();
    }

    private void NoResponse()
    {
        this._callback = this._data.noResponse;
        this.ClosePopUp();
    }

    private void OkResponse()
    {
        this._callback = this._data.okResponse;
        this.ClosePopUp();
    }

    protected override void PopUpClosed()
    {
        // As in the gates, the base close runs before the callback, so the callback may open
        // another pop-up.
        base.PopUpClosed();
        if (this._callback != null)
        {
            this._callback();
        }
    }
}
