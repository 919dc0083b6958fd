/*
 * Base obstacle that gathers its colliders on Init and picks an ObstacleAnimation: DEFAULT adds an
 * ObstacleFalling, and other types use one already on the object. Collide fires the Animator Hit
 * trigger and then destroys. Destroy hands off to the animation, turns every collider off and
 * marks the obstacle collided. Reset undoes that and reactivates the parent or the obstacle
 * itself.
 */
using UnityEngine;

public enum ObstacleAnimationType
{
    DEFAULT,
    FALLING,
    MOVING
}

public class Obstacle : BaseObstacle 
{
    public ObstacleAnimationType oAnimationType;
    protected Collider[] colliders;
    private Rigidbody rigid;
    protected bool _collided;
    public ObstacleAnimation obstacleAnimation;
    public Animator anim;

    public override void Init()
    {
        base.Init();
        // This includes this object's own colliders. The array is fixed at Init, so colliders
        // added later are never toggled.
        colliders = GetComponentsInChildren<Collider>();

        if (oAnimationType == ObstacleAnimationType.DEFAULT)
        {
            obstacleAnimation = gameObject.AddComponent<ObstacleFalling>();
        }
        else
        {
            // This can be null when no such component exists, which the null checks in Pause,
            // Resume, Reset and Destroy allow for.
            obstacleAnimation = gameObject.GetComponent<ObstacleAnimation>();
        }

        if (obstacleAnimation != null)
        {
            obstacleAnimation.Init(gameObject);
        }
    }

    public override void Collide()
    {
        if (anim != null) anim.SetTrigger("Hit");
        Destroy();
    }

    public override void Pause()
    {
        if (obstacleAnimation != null)
        {
            obstacleAnimation.OnPause();
        }
    }

    public override void Resume()
    {
        if (obstacleAnimation != null)
        {
            obstacleAnimation.OnResume();
        }
    }

    public override void Reset()
    {
        if (obstacleAnimation != null)
        {
            obstacleAnimation.Reset();
        }
        transform.localPosition = _initialPos;
        // The colliders that Destroy turned off take hits and taps again.
        for (int j = 0; j < colliders.Length; j++)
        {
            colliders[j].enabled = true;
        }
        _collided = false;
        if (parentObject != null)
        {
            parentObject.SetActive(true);
            return;
        }
        gameObject.SetActive(true);
    }

    public override void Destroy()
    {
        if (obstacleAnimation != null)
        {
            obstacleAnimation.OnDestroyObstacle(null);
        }

        for (int j = 0; j < colliders.Length; j++)
        {
            colliders[j].enabled = false;
        }
        _collided = true;
    }

}
