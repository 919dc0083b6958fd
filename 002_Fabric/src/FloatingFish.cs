/*
 * Fish that bobs in place: it keeps its local position and adds the curve value times 0.2 to its
 * height, sampling the curve at 0.3 per second from a random phase.
 */
using UnityEngine;

public class FloatingFish : Fish {

	private float _heightFloat;
	private float _speed = 0.3f;

    public override void Initialize(int offset) {

        base.Initialize(offset);

        // Unlike the base Fish, the renderer is on from the start, and Swimming never hides it.
        _myRenderer.enabled = true;
    }

    public override void Swimming(bool b) {

        this.enabled = false;


        _fishPos = transform.localPosition;
       
        _heightFloat = _fishPos.y;

        // The random starting phase puts several floating fish at different points of the bob.
        _myAcumulatedSpeed = Random.Range(0f, 0.9f);

        this.enabled = b;

    }

	void Update () {

        _myAcumulatedSpeed += Time.deltaTime * _speed;
        _fishPos.y = _heightFloat + curve.Evaluate(_myAcumulatedSpeed) * 0.2f ;

		transform.localPosition = _fishPos;

	}

    public override void OnPause() {

        base.OnPause();
    }

    public override void OnResume() {

        base.OnResume();
    }
}
