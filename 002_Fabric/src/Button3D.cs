/*
 * Empty virtual selection and pick hooks for subclasses to override.
 */
using UnityEngine;

public class Button3D : MonoBehaviour {

	public virtual void Selected () {

	}

	public virtual void UnSelected () {

	}

	public virtual void Picked () {
		
	}

	public virtual void Unpicked () {
		
	}
}
