using UnityEngine;

/// <summary>
/// Component with empty lifecycle methods.
/// </summary>
public class Tuto : MonoBehaviour 
{  
    void Start () 
    {
	    
    }
    
    // Update is called once per frame
    void Update () 
    {
	    
	}
}
