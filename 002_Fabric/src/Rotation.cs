/*
 * Spins the object each frame at speed degrees per second around its local up, forward or back
 * axis, chosen by the two flags.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	public float speed;
	public bool upAxis;
	public bool rightDirection;

	void Update () 
	{
		if(upAxis)
			transform.Rotate (Vector3.up*speed*Time.deltaTime);
		else if(!rightDirection)
			transform.Rotate (Vector3.forward*speed*Time.deltaTime);
		else
			transform.Rotate (Vector3.back*speed*Time.deltaTime);
	}
}
