/*
 * Base for obstacle animations: it stores the animated object and the destroy callback and gives
 * subclasses empty pause, resume and reset hooks.
 */
using UnityEngine;

public class ObstacleAnimation : MonoBehaviour 
{

    protected GameObject objectToAnim;
    protected System.Action _callback;

    public virtual void Init(GameObject obstacle)
    {
        objectToAnim = obstacle;
    }

    public virtual void OnPause() { }
    public virtual void OnResume() { }
    public virtual void Reset() { }
    public virtual void OnDestroyObstacle(System.Action callback)
    {
        _callback = callback;
    }
}
