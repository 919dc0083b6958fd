/*
 * Every frame sets the material's alpha to the curve at ten times the x-scale shrink below 1, e.g.
 * scale 0.9 evaluates the curve at 1.
 */
using UnityEngine;

public class AlphaWaves : MonoBehaviour {

	private Renderer _myRenderer;
	private Color _color;
	public AnimationCurve curve;

	void Awake () {

		_myRenderer = gameObject.GetComponent<Renderer>();
		_color = _myRenderer.material.color;

	}
	
	// Update is called once per frame
	void Update () {
		
		_color.a = curve.Evaluate( ( 1 - transform.localScale.x ) * 10 );
		_myRenderer.material.color = _color;
		
	}
}
