/*
 * Obstacle with an Animation component: the animation plays when it enters a trigger tagged
 * ObstacleAnimTrigger, and touching any BaseObstacle collides it. Reset and Destroy toggle the
 * parent object when one is set, otherwise this object.
 */
using UnityEngine;

public class MovObstacle : Obstacle 
{

    private BaseObstacle _ob;
    private Animation _anim;

    public override void Init()
    {
        base.Init();
        _anim = GetComponent<Animation>();
    }

    public override void Reset()
    {
        _anim.Stop();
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
        if (parentObject != null)
        {
            parentObject.SetActive(false);
            return;
        }
        gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        // Returning here keeps the animation trigger from also counting as a collision.
        if(col.tag == "ObstacleAnimTrigger")
        {
            _anim.Play();
            return;
        }
        _ob = col.GetComponent<BaseObstacle>();
        if (_ob  != null)
        {
            Collide();
        }
    }
}
