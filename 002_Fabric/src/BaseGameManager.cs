/*
 * MonoBehaviour whose Start and Update are empty and do nothing.
 */
using UnityEngine;

public class BaseGameManager : MonoBehaviour 
{   
    void Start () 
    {
        
    }
    
    void Update () 
    {
        
    }
}
