/*
 * Places this object at the bottom-left or bottom-right corner of the camera view, as screenAnchor
 * selects, and uses Camera.main when no camera is set. The position is computed only in Start, or
 * again when Refresh is called.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnchorMultiResolution : MonoBehaviour
{

    public Camera camera;
    public ScreenAnchor screenAnchor;

    private Vector3 vec;

	public enum ScreenAnchor
	{
		Left,
		Right
	}
    void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        if (screenAnchor == ScreenAnchor.Left)
        {
            // The viewport z is the camera's negated z, used as a distance from the camera; for a
            // camera at z -10 that looks along +z, this lands on the plane z 0.
            vec = new Vector3(0f, 0f, camera.transform.position.z * -1);
        }
        else if (screenAnchor == ScreenAnchor.Right)
        {
            vec = new Vector3(1f, 0f, camera.transform.position.z * -1);
        }
		Vector3 tempScreen = camera.ViewportToScreenPoint(vec);
        transform.position = camera.ScreenToWorldPoint(tempScreen);
    }
}
