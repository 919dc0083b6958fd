using UnityEngine;

//Attach this to a GameObject with a MGUIPrefab attached.
public class ForceSelectionbase : MonoBehaviour {
	public bool forceTransform = true;

	//This bool allows you to pick up the GameObject or not
	private bool _enable = true;

	public bool IsEnable{
		get{ return _enable; }
		set{ _enable = value; }
	}

	void Awake(){
		// Removes only this component when play starts, so the flag never reaches runtime; the
		// GameObject stays.
		Destroy(this);
	}

	public void Enable(){
		_enable = true;
	}

	//Call this function to disable the selection area
	public void Disable(){
		_enable = false;
	}
}
