/*
 * Fades a set of sprites in and out in turn. A timer driven by frame time and speed ping-pongs
 * between 0 and _pingPongMax. Even-indexed sprites take that value as alpha and odd ones take the
 * remainder. OnPause freezes the fade where it is.
 */
using UnityEngine;

public class WipeFX : MonoBehaviour
{
    public float FX_SPEED = 0.5f;
	public float _pingPongMax = 1.0f;
	public SpriteRenderer[] _sprite;
	private bool _isInPause = false;
	private float _timer;
	private float _pingPongTimer;
	private Color[] _color;

	private void Start()
	{
		// Starting colours are cached so that only alpha changes each frame.
		_color = new Color[_sprite.Length];
		for(int i=0;i<_sprite.Length;i++)
		{
			_color[i] = _sprite[i].color;
		}
	}

	private void Update()
	{
		if(!_isInPause && _sprite != null)
		{
			_timer += Time.deltaTime * GetFXSpeed();
			_pingPongTimer = Mathf.PingPong(_timer, _pingPongMax);
			for(int i=0;i<_sprite.Length;i++)
			{
				// With a max of 1 and a timer of 0.3, even sprites get alpha 0.3 and odd ones 0.7.
				_color[i].a = (i%2 == 0) ? _pingPongTimer : _pingPongMax - _pingPongTimer;
				_sprite[i].color = _color[i];
			}
		}
	}

	/// <summary>
	/// This is virtual so a subclass can change the fade speed.
	/// </summary>
	public virtual float GetFXSpeed()
	{
		return FX_SPEED;
	}

    public void OnPause()
    {
        _isInPause = true;
    }

    public void OnResume()
    {
        _isInPause = false;
    }
}
