/*
 * Animator-driven obstacle animation that fires the Hit trigger on destroy. It pauses by setting
 * the Animator speed to 0 and resumes at 1.
 */
using UnityEngine;

public class ObstacleCactus2Movement : ObstacleAnimation
{
    public Animator _anim;

    public override void Init(GameObject obstacle)
    {
        base.Init(obstacle);
        enabled = false;
    }

    public override void OnDestroyObstacle(System.Action callback)
    {
        _anim.SetTrigger("Hit");
    }

    private void End()
    {
    }

    public override void OnPause()
    {
        _anim.speed = 0;
    }

    public override void OnResume()
    {
        _anim.speed = 1;
    }
}
