/*
 * Cross-fades caustic sprites until OnPause stops them. Even-indexed sprites take an alpha that
 * rises from 0 to 1 over 2 s and falls back over 2 s, and odd-indexed sprites take the complement.
 */
using UnityEngine;

public class Caustics : MonoBehaviour {

    private const float CAUSTIC_SPEED = 0.5f;

    public SpriteRenderer[] _caustic;

    bool _isInPause;
    float _timer;
    float _pingPongTimer;
    Color _color;
    Color _color2;

	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {

		if(_isInPause == false && _caustic != null)
        {

            _timer += Time.deltaTime * CAUSTIC_SPEED;

            // PingPong folds the growing timer back into 0..1; for example, 1.3 gives 0.7.
            _pingPongTimer = Mathf.PingPong(_timer, 1);

            _color.a = _pingPongTimer;
            _color2.a = 1 - _pingPongTimer;

            for (int i = 0; i < _caustic.Length; i++)
            {

                // Alternating the two colours by index keeps neighbouring sprites out of phase.
                _caustic[i].color = i % 2 == 0 ? _color : _color2;
            }
        }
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
