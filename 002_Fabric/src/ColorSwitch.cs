/*
 * Keeps a colour and pushes every assignment into the renderer's material colour.
 */
using UnityEngine;

public class ColorSwitch : MonoBehaviour {
	
	// Private members
	private Color _myColor;
	
	// Public members
	public Renderer _myRenderer;
	
	#region Getters/Setters
	
	public Color MyColor
	{
		get { return _myColor; }
		set {				
			_myColor = value; 
			// .material gives this renderer its own material instance.
			_myRenderer.material.color = _myColor;			
		}
	}

	#endregion
}
