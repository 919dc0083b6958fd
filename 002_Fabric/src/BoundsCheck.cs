using UnityEngine;

/// <summary>
/// Measures its obstacle group, from this object's position to the right side of the renderers
/// under it, and keeps endOfObstacle at the group's right end. It is made when not set.
/// </summary>
public class BoundsCheck : MonoBehaviour
{
    public Transform endOfObstacle;

    private Bounds _bounds;

    public void CalculateBounds()
    {
        _bounds = new Bounds(transform.position, Vector3.zero);
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            _bounds.Encapsulate(renderers[i].bounds);
        }

        if (endOfObstacle == null)
        {
            endOfObstacle = new GameObject("EndOfObstacle").transform;
            endOfObstacle.SetParent(transform);
        }
        endOfObstacle.position = new Vector3(_bounds.max.x, transform.position.y, transform.position.z);
    }

    public Bounds GetBounds()
    {
        return _bounds;
    }

    public Transform GetEndOfObstacle()
    {
        return endOfObstacle;
    }
}
