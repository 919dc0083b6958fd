/*
 * Turns this object every frame to face the object tagged MainCamera, optionally following the
 * camera on only some axes. The chosen axes take the camera's coordinates and the rest keep this
 * object's own; e.g. AXIS.XZ keeps the object's height, so it turns only around the vertical.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {

	public AXIS axis = AXIS.ALL;
	
	private Transform _target;
	
	// Use this for initialization
	void Start () {
		// The camera is looked up once at Start; if none is tagged, Update does nothing.
		GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
		
		if(go != null)
			_target = go.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(_target == null)
			return;
		if(axis == AXIS.ALL)
		{
			transform.LookAt (_target);
		}
		else if(axis == AXIS.X)
		{
			transform.LookAt (new Vector3(_target.transform.position.x, transform.position.y,transform.position.z));
		}
		else if(axis == AXIS.Y)
		{
			transform.LookAt (new Vector3(transform.position.x, _target.transform.position.y,transform.position.z));
		}
		else if(axis == AXIS.Z)
		{
			transform.LookAt (new Vector3(transform.position.x, transform.position.y,_target.transform.position.z));
		}
		else if(axis == AXIS.XY)
		{
			transform.LookAt (new Vector3(_target.transform.position.x, _target.transform.position.y,transform.position.z));
		}
		else if(axis == AXIS.XZ)
		{
			transform.LookAt (new Vector3(_target.transform.position.x, transform.position.y,_target.transform.position.z));
		}
		else if(axis == AXIS.YZ)
		{
			transform.LookAt (new Vector3(transform.position.x, _target.transform.position.y,_target.transform.position.z));
		}
	}
}
