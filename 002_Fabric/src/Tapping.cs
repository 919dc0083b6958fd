/*
 * Counts taps from DoAction, updating the graphic on each one, and ends the input when the count
 * reaches numberOfTaps; StartInput resets the count.
 */
using UnityEngine;

public class Tapping : SpecialInput {

    public int numberOfTaps;

    private int _actualTaps;

    public override void StartInput ()
    {
        base.StartInput ();
        _actualTaps = 0;
    }

    public override void DoAction()
    {
        _actualTaps++;

        if(graphic != null)
        {
            graphic.UpdateGraphics();
        }

        // The >= check means a numberOfTaps of 0 or 1 ends the input on the first tap.
        if(_actualTaps >= numberOfTaps)
        {
            EndInput();
        }
    }
}
