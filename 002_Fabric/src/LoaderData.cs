/*
 * Carries a callback that the loading screen invokes once it is ready.
 */
using System;

public class LoaderData
{
    public Action onReadyCallback;

    public LoaderData(Action _onReadyCallback)
    {
        this.onReadyCallback = _onReadyCallback;
    }
}
