/*
 * Places a 3D ball over the UI scroll area and rotates it. The area's anchored position is scaled
 * from the base resolution to camera pixels, turned into viewport coordinates, and then into a
 * world point 5 units from the camera.
 */
using UnityEngine;

public class ScrollBallPos : MonoBehaviour 
{
	public Camera cam;
	public RectTransform scrollArea;
	public RectTransform canvasRectTransform;
	Vector3 normalizedPos;
	public Transform pivot;

	public void PositionScrollBall()
	{
		GameController.Instance.screenManager.FindCanvas();
		Vector3 ballPos = cam.ViewportToWorldPoint (GetNormalizedPosScreen(scrollArea.anchoredPosition.x, scrollArea.anchoredPosition.y));
		ballPos.z = 5;
		pivot.parent.transform.position = ballPos;
	}

	Vector3 GetNormalizedPosScreen(float posX, float posY)
	{
        posX *= cam.pixelWidth / GameController.Instance.screenManager.GetBaseWidthResolution();
        posY *= cam.pixelHeight / GameController.Instance.screenManager.GetBaseHeightResolution();
        // X is treated as a negative offset from the right edge. For example, -100 px on a camera
        // 1000 px wide gives 1 - 0.1 = 0.9.
        normalizedPos.x = 1 - (posX * -1) / cam.pixelWidth;
        normalizedPos.y = (posY) / cam.pixelHeight;
        normalizedPos.z = 0;

        return normalizedPos;
	}

	public void RotateBall(float rotX, float rotY = 0)
	{
		this.transform.Rotate(Vector3.up, rotX, Space.Self);
		// Yaw turns this object, while the pitch, with its sign flipped, turns the pivot.
		this.pivot.Rotate (Vector3.right, rotY * -1, Space.Self);
	}
}
