/*
 * Turns a region highlight on or off by switching its renderer and this component together; the
 * component starts disabled.
 */
using UnityEngine;

public class HighlightedRegion : MonoBehaviour 
{
    public Renderer myRender;
	float _timer = 0f;
	Color _myColor;
	float _speed = 0.5f;
    Vector2 _offsetVector = Vector2.one;


	void Start () 
    {
		this.enabled = false;
	}

    public void HighLightArea(bool b)
    {
        myRender.enabled = b;
        this.enabled = b;
    }
}
