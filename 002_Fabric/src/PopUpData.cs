/*
 * Parameters for the generic pop-up: either a yes/no pair or a single ok action, plus a
 * localization key for its message.
 */
using System;


public class PopUpData
{
    public Action yesResponse;
    public Action noResponse;
    public Action okResponse;
    public string textId;

    public PopUpData(Action yesR, Action noR, string tId)
    {
        yesResponse = yesR;
        noResponse = noR;
        textId = tId;
    }
    public PopUpData(Action okR, string tId)
    {
        okResponse = okR;
        textId = tId;
    }
}
