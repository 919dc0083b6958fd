/*
 * Carries one input sample between the input system and handlers: its type, the picked object and
 * collider, and the movement deltas.
 */
using UnityEngine;


public class InputObject
{
	private BaseInput.INPUT_TYPE	_inputType;
	public GameObject	pickedObject;
	public Collider		pickedCollider;
	public float		deltaMagnitude;
	public Vector3		deltaVector;
	public float 		inputLenght;
	
	#region Getters and Setters
	public BaseInput.INPUT_TYPE inputType
	{
		get { return _inputType; }
		set { _inputType = value; }
	}
	#endregion

	public void DebugInputObject() {
		Debug.Log("Input Type: "+inputType);
		Debug.Log("Input Object: "+pickedObject);
		Debug.Log("Input Collider: "+pickedCollider);
		Debug.Log("Input DeltaM: "+deltaMagnitude);
		Debug.Log("Input DeltaV: "+deltaVector);
		Debug.Log("Input Lenght: "+inputLenght);
	}
	
	public bool PickedObjectNotNull 
	{
		get { return pickedObject != null; }
	}
	
	/// <summary>
	/// Returns null when nothing was picked; otherwise returns the picked object's component of
	/// type T, or null when it has none.
	/// </summary>
	public T GetObjectComponent<T> () where T : Component
	{ 
		if(pickedObject==null){
			return null;
		}
		return (T) pickedObject.GetComponent(typeof(T)); 
	}
}
