/*
 * Destroy animation: once triggered, the obstacle falls ever faster and spins for three seconds.
 * Frames are skipped while the level is paused.
 */
using UnityEngine;

public class ObstacleFalling : ObstacleAnimation
{
    float Yaxis;
    float rotationForce;
    float underWaterGravity = -0.09f;

    public override void Init(GameObject obstacle)
    {
        base.Init(obstacle);
        // Update stays off until OnDestroyObstacle turns it on.
        enabled = false;
    }

    public override void OnDestroyObstacle(System.Action callback)
    {
        base.OnDestroyObstacle(callback);
        rotationForce = Random.Range(0.1f, 0.5f);
        enabled = true;
        TimerManager.Instance.CreatTimer(3f, End);
    }

    private void End()
    {
        enabled = false;
    }

    void Update()
    {
        if(BaseLevelManager.instance.isPaused)
        {
            return;
        }
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + Yaxis, transform.position.z);
        transform.position = pos;
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z - rotationForce);
        // Yaxis is the per-frame offset; it drops by 0.09 units each second, so the fall speeds
        // up.
        Yaxis += underWaterGravity * Time.deltaTime;
    }

}
