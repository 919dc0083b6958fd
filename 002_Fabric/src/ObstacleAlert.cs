/*
 * Obstacle that ignores collisions: Collide does nothing. Reset restores position and active state
 * but leaves the colliders as Destroy left them.
 */
using UnityEngine;

public class ObstacleAlert : Obstacle
{
    public SpriteRenderer _myRenderer;

    public override void Init()
    {
        base.Init();
    }

    public override void Collide()
    {
    }

    public override void Reset()
    {
        if (obstacleAnimation != null)
        {
            obstacleAnimation.Reset();
        }
        transform.localPosition = _initialPos;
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

        // Same as the base Destroy: colliders off and _collided set.
        for (int j = 0; j < colliders.Length; j++)
        {
            colliders[j].enabled = false;
        }
        _collided = true;
    }
}
