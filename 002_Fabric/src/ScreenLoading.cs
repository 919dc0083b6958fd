/*
 * Loading screen that runs an optional callback once it is ready and destroys its own game object
 * when it closes.
 */
using System;
using UnityEngine;

public class ScreenLoading : BaseScreen
{
    private LoaderData _data;

    protected override void OnReadingParameters(object data)
    {
        // Data is optional; without it OnReady skips the callback.
        if (data != null)
        {
            this._data = (LoaderData)data;
        }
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
        if (this._data != null)
        {
            this._data.onReadyCallback();
        }
        base.OnReady();
    }

    protected override void CloseScreen()
    {
        base.CloseScreen();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
