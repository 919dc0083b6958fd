/*
 * Scrolls a parallax background at the speed of an ObstacleGenerator. Looping layers move every
 * frame, while decoration sprites are pooled and released one at a time after random delays.
 * Initialize must run first: it reads the camera's left world edge, initializes every layer, parks
 * every decoration in its off pool and then pauses. Each frame, MoveBackground advances the
 * timers, may release one decoration per pool, moves the layers and active decorations, and
 * returns to its pool any decoration that has passed the manager's left edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackGroundManager : MonoBehaviour {

	private float _screenWidth;
	private float _timer, _frontTimer;
	private float _randomtimer, _randomFrontTimer;
	private float _leftCorner, _rightCorner;
    private float _speed;
	private ObstacleGenerator _speedSource;

    public float _minToRayLights = 0.4f;
    public float _maxToRayLights = 0.6f;

    public EndlessBackGround[] _backGround;
	public DecorationBG[] _decos;
    public DecorationBG[] _frontDecos;
	public float _randMin = 3.2f;
	public float _randMax = 5.2f;
    public float _randFrontMin = 0.35f;
    public float _randFrontMax = 0.35f;
    public Transform emptyPosition;

	private List<DecorationBG> _decosOff = new List<DecorationBG>();
    private List<DecorationBG> _frontDecosOff = new List<DecorationBG>();

    public void Initialize(ObstacleGenerator og) {

		_speedSource = og;
		_speed = _speedSource.speed;

		_leftCorner = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z - Camera.main.transform.position.z)).x;
		// Mirroring the left edge assumes the camera is centred on x = 0; for example, a left edge
		// of -8.9 gives a right edge of 8.9.
		_rightCorner = _leftCorner * -1;

		// The manager sits at the left screen edge, and its x is the line a decoration's right
		// side must pass before it is pooled again.
		transform.position = new Vector3(_leftCorner, emptyPosition.position.y,transform.position.z);

		// _randomtimer and _randomFrontTimer are not reset here, so on a first run both are zero
		// and the first release waits only for the timer to pass zero.
		_timer = 0;
        _frontTimer = 0;

		for(int i = 0; i < _backGround.Length; i++) {

            _backGround[i].Initialize();
        }

		for(int i = 0; i < _decos.Length; i++) {

			_decos[i].Initialize(_rightCorner);
			TakeOffDeco(i);
		}

        for(int i = 0; i < _frontDecos.Length; i++) {

            _frontDecos[i].Initialize(_rightCorner);
            TakeOffFrontDeco(i);
        }

        // Update stays off until Resume or StartScrolling enables it.
        Pause();
	}
	
	// Update is called once per frame
	void Update () {

		// The distance for this frame is frame time times base speed times the generator's current
		// multiplier.
		MoveBackground(Time.deltaTime * _speed * _speedSource.GetSpeedMultiplier());

	}

	public void MoveBackground(float amount) {

		// The timers use frame time, not the scaled amount, so release intervals do not depend on
		// scroll speed.
		_timer += Time.deltaTime;
        _frontTimer += Time.deltaTime;

        if(_timer > _randomtimer && _decosOff.Count > 0) {

			ReleaseDeco();
		}

        // A front decoration also needs the traveled distance to lie strictly between the min and
        // max values, which are 0.4 and 0.6 by default.
        if(_frontTimer > _randomFrontTimer && _frontDecosOff.Count > 0 && _minToRayLights < _speedSource.GetDistanceTraveledDelegate() && _maxToRayLights > _speedSource.GetDistanceTraveledDelegate())
        { 

            ReleaseFrontDeco();
        }

		for(int i = 0; i < _backGround.Length; i++) {

			_backGround[i].MoveBackground(amount);
		}

		for(int i = 0; i < _decos.Length; i++) {

			// A decoration's right side is its x plus its sprite width, compared here with the
			// left-edge x set in Initialize.
			if(_decos[i].transform.position.x + _decos[i].GetSizeX() < transform.position.x) {
				
				// Taking it off puts it back at its start, right of the screen, so it is pooled once
				// until it is released again.
				TakeOffDeco(i);
			}
			else {
				_decos[i].MoveBackground(amount);
			}
		}

        for(int i = 0; i < _frontDecos.Length; i++) {

            if(_frontDecos[i].transform.position.x + _frontDecos[i].GetSizeX() < transform.position.x) {

                TakeOffFrontDeco(i);
            }else {

                _frontDecos[i].MoveBackground(amount);
            }
        }
	}

	void TakeOffDeco(int decoIndex) {

		_decos[decoIndex].ActivateDeco(false);
		_decosOff.Add(_decos[decoIndex]);
	}

    void TakeOffFrontDeco(int decoIndex) {

        _frontDecos[decoIndex].ActivateDeco(false);
        _frontDecosOff.Add(_frontDecos[decoIndex]);
    }

    void ReleaseDeco() {

		// Picks any pooled item at random.
		int _randomDeco = Random.Range(0, _decosOff.Count);

		// Resetting the timer and drawing a new delay, for example 4.1 s from the range 3.2 to
		// 5.2, spaces the releases so that only one decoration leaves the pool each time.
		_timer = 0;
		_randomtimer = GetRandomTime();

		_decosOff[_randomDeco].ActivateDeco(true);
		// The index is used for activation before RemoveAt shifts the list, so the same item is
		// both activated and removed.
		_decosOff.RemoveAt(_randomDeco);
	}

    void ReleaseFrontDeco() {

        int _randomDeco = Random.Range(0, _frontDecosOff.Count);

        _frontTimer = 0;
        _randomFrontTimer = GetFrontRandomTime();

        _frontDecosOff[_randomDeco].ActivateDeco(true);
        _frontDecosOff.RemoveAt(_randomDeco);
    }

    float GetRandomTime() {

		return Random.Range(_randMin, _randMax);
	}

    float GetFrontRandomTime() {

        // With the default min and max both 0.35, the front delay is always 0.35 s.
        return Random.Range(_randFrontMin, _randFrontMax);
    }

	public void Pause() {
		
        // Only decorations outside the pools get OnPause; Contains does a linear search of the
        // pool for each decoration.
        for(int i = 0; i < _decos.Length; i++) {

            if(_decosOff.Contains(_decos[i]) == false) {

				_decos[i].OnPause();
			}
		}

        for(int i = 0; i < _frontDecos.Length; i++) {

            if(_frontDecosOff.Contains(_frontDecos[i]) == false) {

                _frontDecos[i].OnPause();
            }
        }

        this.enabled = false;
	}

	public void Resume() {

        for(int i = 0; i < _decos.Length; i++) {

            if(_decosOff.Contains(_decos[i]) == false) {

                _decos[i].OnResume();

            }
        }

        for(int i = 0; i < _frontDecos.Length; i++) {

            if(_frontDecosOff.Contains(_frontDecos[i]) == false) {

                _frontDecos[i].OnResume();

            }
        }

        this.enabled = true;
	}

	/// <summary>
	/// Unlike Resume and Pause, these calls only toggle Update and leave each decoration's own
	/// pause state unchanged.
	/// </summary>
	public void StartScrolling() {

		this.enabled = true;
	}

	public void StopScrolling() {

		this.enabled = false;
	}
}
