/*
 * Sets the slide area's width once at start so it fits the canvas beside the ball area, using the
 * anchored offsets of both areas; its height stays unchanged.
 */
using UnityEngine;

public class ZoomSliderSetup : MonoBehaviour 
{
	public RectTransform canvasRectTransform;

	public RectTransform ballArea;
	public RectTransform slideArea;
	Vector2 slideSize;

	float _rightOffset;

	void Start()
	{
		slideSize = slideArea.sizeDelta;
		slideSize.x = ((canvasRectTransform.rect.width - (ballArea.sizeDelta.x - Mathf.Abs (ballArea.anchoredPosition.x))) / 2) - (Mathf.Abs (slideArea.anchoredPosition.x) - (ballArea.sizeDelta.x - Mathf.Abs(ballArea.anchoredPosition.x)));
		slideArea.sizeDelta = slideSize;
    }

    void Update()
    {
    }
}
