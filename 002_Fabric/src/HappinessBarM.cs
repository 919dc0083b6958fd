/*
 * Tracks lost happiness across a row of pillars and animates every change. Sadness grows with the
 * region timer's leaks and with Remove, and shrinks with Add; the pillar at the current index
 * shows each change through a LerpManager value lerp. Pillars report breaking and recovering
 * through callbacks that move the index up or down. A break also fires the region-explosion
 * callback passed to Init. While a lerp runs, the timer is paused and later changes wait in a
 * queue that WorkDone drains one at a time. Init must run first, since it builds that queue and
 * picks the current pillar.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// _sadness runs from 0 to the sum of pillar lives; it fills the pillars in order
/// and breaks them one by one.
/// </summary>
public class HappinessBarM : MonoBehaviour 
{
	public RegionTimer regionTimer;
	public float leakingHappiness;
	public List<Pilar> pilars;
	public List<Pilar> blockedPilars;
	public ParticleManager particleManager;
	private int _pilarIndex;
	private Pilar _currentPilar;
	private System.Action _exploteRegionCallback;
	private float _sadness;
	private float _totalHappiness;
	private bool _working;
	/// <summary>
	/// This holds pending Add or Remove calls, which WorkDone runs first-in, first-out.
	/// </summary>
	private List<System.Action> _stack;
	private int _pilarsBroken;
	/// <summary>
	/// This is the number of regions already counted as exploded; CrisisLapsed fires the callback
	/// only for broken pillars beyond it.
	/// </summary>
	private int _regionsUnderFire;
	private bool _capPilar;

	public void Init(System.Action exploteRegionCallback, int regionsUnderFire, int regionsBlocked)
	{
		_exploteRegionCallback = exploteRegionCallback;
		_regionsUnderFire = regionsUnderFire;
		// Blocked pillars are taken from the front, so regionsBlocked must be less than
		// pilars.Count or the lookup of the current pillar fails.
		for(int i=0;i<regionsBlocked;i++)
		{
			pilars[0].Block();
			blockedPilars.Add(pilars[0]);
			pilars.Remove(pilars[0]);
		}
		for(int i=0, len = pilars.Count;i<len;i++)
		{
			pilars[i].Init(OnPilarRecovered,OnPilarExplote,WorkDone);
			_totalHappiness += pilars[i].pilarLife;
		}
		_stack = new List<System.Action>();
		_currentPilar = pilars[_pilarIndex];
		if(GameController.Instance.UserInfo.GetIsFirstTimeApp)
		{
			// On first run, a fixed 10000 lapses are charged; with leakingHappiness 0.1 that is
			// 1000, clamped to the total, for example 300 for three pillars of 100.
			CrisisLapsed(10000);
		}
		else
		{
			CrisisLapsed(regionTimer.CheckTimeLapsed());
		}
		
		regionTimer.Init(AutoRemove);
	}

	public void UnlockPilars(int qty)
	{
		// Unblocked pillars go back to the front empty, and their life is added to both total and
		// sadness. The index moves with the current pillar, which is pushed back one place each.
		for(int i=qty-1;i>=0;i--)
		{
			Pilar pilar = blockedPilars[blockedPilars.Count - 1];
			blockedPilars.Remove(pilar);
			pilars.Insert(0, pilar);
			_pilarIndex++;
			pilar.Init(OnPilarRecovered,OnPilarExplote,WorkDone);
			pilar.SetCurrentPilarLife(0);
			_totalHappiness += pilar.pilarLife;
			_sadness += pilar.pilarLife;
		}
	}

	public void ShowParticles(Vector3 position, int value)
	{
		if(value <= 0)
		{
			return;
		}
		particleManager.PositionParticles(position);
		particleManager.AnimateParticles(value, null);
	}

	public void SetSadness(float sad)
	{
		DebugUtils.Log ("Setting Sadness: " + sad);
		_sadness = sad;
	}

	public float GetSadness
	{
		get
		{
			return _sadness;
		}
	}

	public void CrisisLapsed(float crisisTimes)
	{
		float h = crisisTimes * leakingHappiness;
		DebugUtils.Log ("Sadness lapsed: " + h);
		_sadness += h;
		if(_sadness > _totalHappiness)
		{
			_sadness = _totalHappiness;
		}
		h = _sadness;
		// The clamped sadness is handed out in order. With lives 100, 100, 100 and sadness 150,
		// pillar 0 gets 150, pillar 1 gets 50 and pillar 2 gets nothing.
		for(int i=0,len=pilars.Count;i<len;i++)
		{
			if(h > 0)
			{
				pilars[i].RemoveValue(h,OnInitialPilarExplote);
				h-=pilars[i].pilarLife;
			}
		}
		// A zero or negative difference fires nothing.
		for(int i=0,len=_pilarsBroken - _regionsUnderFire;i<len;i++)
		{
			Debug.Log("Regions number are diff");
			_exploteRegionCallback.Invoke();
		}
	}

	/// <summary>
	/// This is the break callback for the initial pass; it advances like OnPilarExplote but leaves
	/// the region callback to CrisisLapsed.
	/// </summary>
	private void OnInitialPilarExplote()
	{
		_pilarsBroken++;
		if(_pilarIndex + 1 >= pilars.Count)
		{
			_pilarIndex = pilars.Count - 1;
			_currentPilar = null;
			regionTimer.DestroyTimer();
			return;
		}
		_pilarIndex++;
		_currentPilar = pilars[_pilarIndex];
		_currentPilar.SaveCurrentLife();
	}

	private void AutoRemove()
	{
		Remove(leakingHappiness);
	}

	public void Add(float amount, bool cap = false)
	{
		// With every pillar broken, adding starts again at the last pillar.
		if(_currentPilar == null)
		{
			_currentPilar = pilars[_pilarIndex];
		}
		else if(_currentPilar == pilars[0] && _currentPilar.PilarIsFull)
		{
			return;
		}
		_capPilar = cap;
		// Only one lerp runs at a time; further calls are queued and played in order by WorkDone,
		// and each takes its amount off when it runs, so it counts once.
		if(!_working)
		{
			_sadness -= amount;
			if(_sadness < 0)
			{
				_sadness = 0;
			}
			regionTimer.PauseTimer();
			_working = true;
			_currentPilar.SaveCurrentLife();
			LerpManager.Instance.LerpValue(0,amount,1,OnAddLerpUpdate,WorkDone);
		}
		else
		{
			// Queued adds replay with cap set to true.
			_stack.Add(GetAddDelegate(amount));
		}
	}

	public void Remove(float amount)
	{
		// Sadness rises at once, before the lerp or the queue, and is capped at the total.
		_sadness += amount;
		if(_sadness > _totalHappiness)
		{
			_sadness = _totalHappiness;
		}
		if(_currentPilar == null)
		{
			return;
		}

		if(!_working)
		{
			regionTimer.PauseTimer();
			_working = true;
			_currentPilar.SaveCurrentLife();
			LerpManager.Instance.LerpValue(0,amount,1,OnRemoveLerpUpdate,WorkDone);
		}
		else
		{
			_stack.Add(GetRemoveDelegate(amount));
		}

	}

	private void OnAddLerpUpdate(float value)
	{
		if(_currentPilar != null)
		{
			_currentPilar.OnLerpAddUpdate(value, _capPilar);
		}
	}

	private void OnRemoveLerpUpdate(float value)
	{
		if(_currentPilar != null)
		{
			_currentPilar.OnLerpRemoveUpdate(value);
		}
	}
	
	private void WorkDone()
	{
		_working = false;
		_capPilar = false;
		if(IsThereAPilar)
		{
			regionTimer.StartTimer();
		}
		// The queued action may start the next lerp, whose own WorkDone continues the chain until
		// the queue is empty.
		if(_stack.Count > 0)
		{
			System.Action a = _stack[0];
			_stack.Remove(a);
			a.Invoke();
		}
	}

	public void StopTimer()
	{
		regionTimer.DestroyTimer();
	}

	private System.Action GetAddDelegate(float amount)
	{
		return delegate {
			Add(amount, true);
		};
	}

	private System.Action GetRemoveDelegate(float amount)
	{
		return delegate {
			Remove(amount);
		};
	}

	private void OnPilarRecovered()
	{
		if(_pilarIndex == 0)
		{
			return;
		}
		_pilarsBroken--;
		_pilarIndex--;
		_currentPilar = pilars[_pilarIndex];
		_currentPilar.SaveCurrentLife();
	}

	private void OnPilarExplote()
	{
		// On the last pillar nothing is left: there is no current pillar, the timer is destroyed
		// and the region callback still fires.
		if(_pilarIndex + 1 >= pilars.Count)
		{
			_pilarsBroken++;
			_pilarIndex = pilars.Count - 1;
			_currentPilar = null;
			regionTimer.DestroyTimer();
			_exploteRegionCallback.Invoke();
			return;
		}
		_pilarIndex++;
		_pilarsBroken++;
		_currentPilar = pilars[_pilarIndex];
		_currentPilar.SaveCurrentLife();
		_exploteRegionCallback.Invoke();
	}

	public float GetSadnessValue
	{
		get
		{
			return _sadness;
		}
	}

	public bool IsThereAPilar
	{
		get
		{
			return _currentPilar != null;
		}
	}
}
