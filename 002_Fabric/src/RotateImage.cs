/*
 * Spins each listed RectTransform about z at speedRotation degrees per second, and AnimatedGUI's
 * pause stops it.
 */
using UnityEngine;

public class RotateImage : AnimatedGUI {

    public int speedRotation;

    public RectTransform[] _myRectTransform;

    void Update() {

        foreach (RectTransform r in _myRectTransform) {

            r.transform.Rotate(Vector3.forward * Time.deltaTime * speedRotation); 
        }
	}
}
