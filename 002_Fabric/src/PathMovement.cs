using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Moves its object from point to point, one leg of movementDuration seconds each, and calls back
/// on arrival. The object starts at points[0].
/// </summary>
public class PathMovement : MonoBehaviour
{
	public List<Transform> points = new List<Transform>();
	public float movementDuration = 1f;

	int _pointIndex = 0;

	/// <summary>
	/// Moves to the point after the current one; after the last it goes back to the first.
	/// </summary>
	public void MoveToNextPosition(Action callback)
	{
		_pointIndex = (_pointIndex + 1) % points.Count;
		LerpManager.Instance.CreateLerp(gameObject, transform.position, points[_pointIndex].position, movementDuration, callback);
	}

	/// <summary>
	/// Moves through the given points in order and calls back at the last one.
	/// </summary>
	public void MoveToPosition(List<Transform> path, Action callback)
	{
		MoveAlong(path, 0, callback);
	}

	void MoveAlong(List<Transform> path, int index, Action callback)
	{
		if(index >= path.Count)
		{
			if(callback != null)
				callback();
			return;
		}
		LerpManager.Instance.CreateLerp(gameObject, transform.position, path[index].position, movementDuration, () => MoveAlong(path, index + 1, callback));
	}
}
