/*
 * Fish sprite that, once Swimming(true) enables it, picks a random speed and a random local spot
 * inside the offset square. It then swims left at 8 units per unit of accumulated speed while its
 * height follows the curve.
 */
using UnityEngine;

public class Fish : MonoBehaviour {

	protected SpriteRenderer _myRenderer;

	protected float _offestPos;
	protected float _timer;

	protected Vector3 startPosition;

	public AnimationCurve curve;

	protected Vector3 _fishPos;

    protected float _mySpeed = 2f;
    protected float _myAcumulatedSpeed = 0.1f;
    // Use this for initialization
    public virtual void Initialize (int offset) {

		_offestPos = offset;

		_myRenderer = gameObject.GetComponent<SpriteRenderer>();

		_myAcumulatedSpeed = 0;

		this.enabled = false;

	}

	public virtual void Swimming(bool b) {
		this.enabled = false;

        // The speed is 1.15 to 1.8 per second, so x falls by about 9.2 to 14.4 world units a
        // second.
        _mySpeed = Random.Range(1.15f,1.8f);

        // _offestPos is a float, so the float overload is used and the spot can be any point from
        // 0 to offset, not just whole numbers.
        transform.localPosition = new Vector3(Random.Range(0,_offestPos),Random.Range(0,_offestPos),0);

        // startPosition is taken after the fish is placed, so Update moves it relative to that
        // random spot.
        startPosition = transform.position;
		
		_fishPos.z = 0;

		_myRenderer.enabled = b;

		_myAcumulatedSpeed = 0;
        _timer = 0;
		this.enabled = b;
	}

	void Update () {


        _myAcumulatedSpeed += _mySpeed * Time.deltaTime;
        _fishPos.x = _myAcumulatedSpeed *-8;
        // The curve is sampled at a fifth of the accumulated speed, so one curve unit spans 5
        // units of it.
        _fishPos.y = curve.Evaluate(_myAcumulatedSpeed*0.2f);

        transform.position = startPosition + (_fishPos);

    }

	public float GetSizeX() {

		return _myRenderer.bounds.size.x;
	}

	public virtual void OnPause() {

        this.enabled = false;

    }

    public virtual void OnResume(){

        this.enabled = true;
    }
}
