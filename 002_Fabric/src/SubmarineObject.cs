/*
 * Base for submarine level objects, tagged as obstacle or coin, with empty virtual hooks.
 */
using UnityEngine;

public class SubmarineObject : MonoBehaviour {

	public enum Obstacle_Type
	{
		OBSTACLE,
		COIN
	}

	public Obstacle_Type oType;

	public virtual void Init () {}

	public virtual void Collide () {}

	public virtual void Reset() {}

	public virtual void Destroy() {}
}
