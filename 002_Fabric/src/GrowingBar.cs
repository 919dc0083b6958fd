/*
 * Shows a progress value by scaling one axis of growingBar's local scale and leaving the other two
 * axes as they are. StartGraphics only builds a cached vector with the chosen axis at zero and
 * does not write it to the transform. UpdateGraphics sets that axis to max times the value and
 * applies it.
 */
using UnityEngine;

public class GrowingBar : InputGraphics {

    public enum GrowingType
    {
        Vertical,
        Horizontal
    }
        
    public GameObject growingBar;
    public float min;
    public float max;
    public GrowingType growingType;

    private float _growingSize;
    private Vector3 _finalVector;
    private float _finalSize;

    public override void StartGraphics ()
    {        
        _finalSize = 0;        
        if(growingType == GrowingType.Vertical)        
        _finalVector = new Vector3(growingBar.transform.localScale.x, _finalSize, growingBar.transform.localScale.z);
        else if (growingType == GrowingType.Horizontal)
        _finalVector = new Vector3(_finalSize, growingBar.transform.localScale.y, growingBar.transform.localScale.z);
    }

    public override void UpdateGraphics (float value)
    {
        // The scale is linear from zero: value 0 gives 0, value 1 gives max, and values above 1 go
        // past max. For example, 0.5 with a max of 4 gives a scale of 2.
        _finalSize = max * value;
        if(growingType == GrowingType.Vertical)
        {
            _finalVector = new Vector3(growingBar.transform.localScale.x, _finalSize, growingBar.transform.localScale.z);
            growingBar.transform.localScale = _finalVector;
        }
        else if(growingType == GrowingType.Horizontal)
        {
            _finalVector = new Vector3(_finalSize, growingBar.transform.localScale.y, growingBar.transform.localScale.z);
            growingBar.transform.localScale = _finalVector;
        }        
    }
}
