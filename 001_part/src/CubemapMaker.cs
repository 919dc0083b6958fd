using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class CubemapMaker : MonoBehaviour {
    
    /// <summary>
    /// Unity creates components itself, so keep this constructor parameterless.
    /// </summary>
    public CubemapMaker() {
    }
    
    public virtual void Main() {
    }
}
