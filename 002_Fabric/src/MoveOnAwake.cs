/*
 * On Start, places the object at vec: as its world position, or, when is2d, as its RectTransform's
 * anchored position.
 */
using UnityEngine;

public class MoveOnAwake : MonoBehaviour 
{
	public bool is2d;
	public Vector3 vec;

	// Use this for initialization
	void Start () 
	{
		if(!is2d)
			transform.position = vec;
		else
		{
			RectTransform _rect = GetComponent<RectTransform>();
			if(_rect != null)
				_rect.anchoredPosition = vec;
		}
	}
}
