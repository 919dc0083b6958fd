/*
 * Scrolls tutorial coin strips one at a time. Initialize reads the speed from an obstacle
 * generator, finds the left screen edge at this object's depth and mirrors it to get the right
 * edge. It then places every strip beyond the right edge and pauses. ReleaseTuto activates the
 * next strip, and Update moves it by frame time × speed × the generator's multiplier while this
 * component is enabled, so StartScrolling or Resume is needed for any motion.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutoObstaclesManager : MonoBehaviour 
{
	private float _screenWidth;
	private float _leftCorner;
	private float _rightCorner;
	
	private float _speed;
	private ObstacleGenerator _speedSource;
	
	public Transform emptyPosition;

	public List<TutoCoins> tutoCoins = new List<TutoCoins>();

	private TutoCoins _currentDeco;

	public void Initialize(ObstacleGenerator og)
	{
		_speedSource = og;
		// The base speed is read once; later changes come only through the generator's multiplier.
		_speed = _speedSource.speed;
		_leftCorner = Camera.main.ScreenToWorldPoint( new Vector3( 0, 0, transform.position.z - Camera.main.transform.position.z ) ).x;
		// Mirroring treats the camera as centred on x = 0; for example, left -9 gives right 9.
		_rightCorner = _leftCorner * -1;
		transform.position = new Vector3 (_leftCorner, emptyPosition.position.y, transform.position.z);

		for (int i = 0; i<tutoCoins.Count; i++) 
		{
			tutoCoins[i].Initialize(_rightCorner);
		}
		Pause();
	}

	private void Update()
	{
		if (_currentDeco != null) 
		{
			MoveBackground(Time.deltaTime * _speed * _speedSource.GetSpeedMultiplier());
		}
	}

	public void MoveBackground(float amount)
	{
		if(_currentDeco != null)
		{
			// The strip moves while its right end is at or right of this object, which sits at the
			// left edge, so it stops once it has fully passed.
			if(_currentDeco.transform.position.x + _currentDeco.GetSizeX() >=transform.position.x)
			{
				_currentDeco.MoveBackground(amount); 
			}
		}
	}

	public void ReleaseTuto()
	{
		if (tutoCoins.Count > 0) 
		{
			_currentDeco = tutoCoins[0];
			// A released strip leaves the list, so Pause and Resume no longer reach it and
			// IsAnyTutoAviable counts only unreleased strips.
			tutoCoins.RemoveAt (0);
			_currentDeco.ActivateDeco (true);
		}
	}

	public  void Pause()
	{
		for(int i=0;i<tutoCoins.Count;i++)
			tutoCoins[i].OnPause();

		this.enabled = false;
	}
	
	public  void Resume()
	{
		for(int i=0;i<tutoCoins.Count;i++)
			tutoCoins[i].OnResume();
		
		this.enabled = true;
	}

	public void StartScrolling()
	{
		this.enabled = true;	
	}

	public void StopScrolling()
	{
		this.enabled = false;	
	}

	public bool IsAnyTutoAviable()
	{
		return tutoCoins.Count > 0;
	}
}
