/*
 * Base for player states driven by StateManager. Initialize stores the PlayerBase reference before
 * the subclass hook runs. The StartState overloads, UpdateState and EndState are empty hooks that
 * the manager calls, and the helpers play animations through the player's animation manager.
 */
using UnityEngine;

public class State : MonoBehaviour {

	public string animationName;

	protected PlayerBase _player;
	protected StateManager _stateManager;
	protected bool _isPaused;
	protected State _nextState;

	public void Initialize(PlayerBase pReference)
	{
		_player = pReference;
		Initialize();
	}
	
	protected virtual void Initialize(){}

	public virtual void StartState(State nextState){}

	public virtual void StartState(object data){}

	public virtual void StartStateWitAnimationString(string st){}

	public virtual void UpdateState(){}

	public virtual void EndState(){}

	protected void PlayStateAnimation(string st)
	{
		_player.animationManager.PlayAnimation(st, 1);
	}
	
	protected void PlayStateAnimation()
	{
		// An empty animationName means the state plays no animation of its own.
		if (animationName != string.Empty)
		{
			_player.animationManager.PlayAnimation(animationName, 1);
		}
	}

	protected void PlayStateAnimation(System.Action callback)
	{
		if (animationName != string.Empty)
		{
			_player.animationManager.PlayAnimation(animationName, callback);
		}
	}

	public virtual void PauseState()
	{
		_isPaused = true;
	}

	public virtual void ResumeState()
	{
		_isPaused = false;
	}
}
