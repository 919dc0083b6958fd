using UnityEngine;

public class Bilboard : MonoBehaviour
{
	public GameObject objectToLook;
	
	// Update is called once per frame
	void Update () 
	{
		// Uses its own height so it turns only around the vertical axis and never tilts.
		transform.LookAt (new Vector3 (objectToLook.transform.position.x, transform.position.y, objectToLook.transform.position.z));

	}
}
