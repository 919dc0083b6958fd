/*
 * Holds the player's State components and runs one of them at a time. Each SetState variant ends
 * the current state, then starts the new one with null, data, a next state or an animation string.
 * Update forwards each frame to the current state's UpdateState. Initialize must run first,
 * because states are looked up in the list it fills. Pausing disables Update and notifies the
 * current state.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateManager : MonoBehaviour {

	private State _currentState;
	private bool _pause;
	private List<State> states = new List<State>();

	public void Initialize(PlayerBase pReference)
	{
		// Collects only State components on this same GameObject, not on children.
		// AddRange appends, so calling Initialize twice lists each state twice.
		states.AddRange(GetComponents<State>());

		for (int count = states.Count, j = 0; j < count; j++)
		{
			states[j].Initialize(pReference);
		}
	}

	public void SetState<T>() where T : State
	{
		// A missing type only logs and returns, leaving the current state running.
		State s = GetState<T>();

		if(s == null)
		{
			Debug.Log("State is not on the List");
			return;
		}

		// There is no identity check, so setting the state that is already current ends it and
		// starts it again.
		if (_currentState != null)
		{
			_currentState.EndState();
		}

		_currentState = s;
		_currentState.StartState(null);
	}

    public void SetState<T>(object data) where T : State
    {
        State s = GetState<T>();

        if (s == null)
        {
            Debug.Log("State is not on the List");
            return;
        }

        if (_currentState != null)
        {
            _currentState.EndState();
        }

        _currentState = s;
        _currentState.StartState(data);
    }

    public void SetState<T>(string st) where T : State
    {
        State s = GetState<T>();

        if (s == null)
        {
            Debug.Log("State is not on the List");
            return;
        }

        if (_currentState != null)
        {
            _currentState.EndState();
        }

        _currentState = s;
        _currentState.StartStateWitAnimationString(st);
    }

    /// <summary>
    /// Unlike the typed versions, this accepts any State, including one not in the list.
    /// </summary>
    public void SetState(State state)
	{
		if(state == null)
		{
			Debug.Log("State is not on the List");
			return;
		}

		if (_currentState != null)
		{
			_currentState.EndState();
		}

		_currentState = state;
		_currentState.StartState(null);
	}

	public void SetStateTransition<T, U>() where T : State where U : State
	{
		State s = GetState<T>();
		// The next state may be null when U is absent; only a missing T aborts the switch.
		State next = GetState<U>();

		if(s == null)
		{
			Debug.Log("State is not on the List");
			return;
		}

		if (_currentState != null)
		{
			_currentState.EndState();
		}

		_currentState = s;
		_currentState.StartState(next);
	}

	public T GetState<T>() where T : State
	{
		for (int count = states.Count, j = 0; j < count; j++)
		{
			// The is check matches subclasses too, so a base type returns the first match in
			// GetComponents order. For example, GetState<StatePreEnd> can return a
			// StatePreEndWithLerp.
			if(states[j] is T)
			{
				return (T)states[j];
			}
		}

		return null;
	}
	
	private void Update()
	{
		if(_currentState == null)
		{
			return;
		}

		_currentState.UpdateState();
	}

	/// <summary>
	/// Pause and resume both require a current state, since the call on it is made without a null
	/// check.
	/// </summary>
	public void PauseSate()
	{
		enabled = false;
		_currentState.PauseState();
	}

	public void ResumeState()
	{
		enabled = true;
		_currentState.ResumeState();
	}

	public State GetCurrentState
	{
		get { return _currentState; }
	}    
}
