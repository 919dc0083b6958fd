/*
 * Serializable Unity component with an empty constructor and an empty, overridable Main.
 */
using System;
using UnityEngine;

[Serializable]
public class CubemapMaker : MonoBehaviour {
    
    public CubemapMaker() {
    }
    
    public virtual void Main() {
    }
}
