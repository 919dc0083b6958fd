using UnityEngine;

/// <summary>
/// Base of everything an ObstacleGroup carries. Init keeps the local position that Reset goes back
/// to; when parentObject is set, it is shown and hidden instead of this object.
/// </summary>
public class BaseObstacle : MonoBehaviour
{
    public Obstacle_Type oType;
    public GameObject parentObject;

    protected Vector3 _initialPos;

    public virtual void Init()
    {
        _initialPos = transform.localPosition;
    }

    /// <summary>
    /// Called when the player touches or taps the obstacle; by default it goes away.
    /// </summary>
    public virtual void Collide()
    {
        Destroy();
    }

    public virtual void Reset()
    {
        transform.localPosition = _initialPos;
        Shown.SetActive(true);
    }

    /// <summary>
    /// Hook for obstacles that animate while the level runs.
    /// </summary>
    public virtual void Pause()
    {
    }

    public virtual void Resume()
    {
    }

    public virtual void Destroy()
    {
        Shown.SetActive(false);
    }

    /// <summary>
    /// Hook for the special obstacle, called once the level's end is set up.
    /// </summary>
    public virtual void Ready()
    {
    }

    GameObject Shown
    {
        get { return parentObject != null ? parentObject : gameObject; }
    }
}
