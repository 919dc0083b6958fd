/*
 * Base class whose empty virtual Initialize overloads, one taking the right screen edge, are for
 * subclasses to override.
 */
using UnityEngine;

public class BackGroundBase : MonoBehaviour {

	public BackGroundBase(){}

	public virtual void Initialize(float rightCorner){}

	public virtual void Initialize(){}
}
