/*
 * Pauses and resumes a UI animation by toggling enabled, which stops or restarts Update.
 */
using UnityEngine;

public class AnimatedGUI : MonoBehaviour {

    public void OnPause(){
        this.enabled = false;
    }

    public void OnResume(){
        this.enabled = true;
    }
}
