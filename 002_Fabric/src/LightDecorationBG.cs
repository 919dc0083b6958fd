/*
 * A background light that scrolls left with the level and takes its swing angle from progress. On
 * Initialize it subscribes to the obstacle generator tagged ObstacleToInclude and stores each
 * distance it reports. When activated, it sets the pivot's z rotation between 40 and -40 from that
 * value.
 */
using UnityEngine;

public class LightDecorationBG : DecorationBG 
{

    private ObstacleGenerator obstacleManager;
    private float _roadMap = 0;
    private Vector3 startAngle = Vector3.zero;
    private Vector3 finalAngle = Vector3.zero;
    public Transform pivotToRotate;

    public override void Initialize(float rightCorner)
    {
        obstacleManager = GameObject.FindGameObjectWithTag ("ObstacleToInclude").GetComponent<ObstacleGenerator>();
        obstacleManager.distanceTraveledDelegate += (float f) =>  { SetLightAngle(f); };

        startAngle = pivotToRotate.eulerAngles;
        startAngle.z = 40;

        finalAngle = pivotToRotate.eulerAngles;
        finalAngle.z = -40;

        base.Initialize (rightCorner);
    }

    public override float GetBoundsForTiledSizeX()
    {
        // The tile width is a fixed 10 units.
        return 10;
    }

    public override void MoveBackground (float amount)
    {
        if (_isActive) 
        {
            // The light moves by the raw amount, with no speed factor.
            _amount += amount;
            transform.position = startPosition + Vector3.left * _amount;
        }
    }

    public override void ActivateDeco (bool b)
    {
        base.ActivateDeco (b);
        if (b) 
        {
            // A value of 0 gives z = -40, 1 gives 40 and 0.5 gives 0; the angle is set only on
            // activation, not every frame.
            pivotToRotate.eulerAngles = Vector3.Lerp (finalAngle, startAngle, _roadMap);
        }
    }

    public override void OnPause ()
    {

    }

    public override void OnResume ()
    {

    }

    private void SetLightAngle(float f)
    {
        _roadMap = f;

    }
}
