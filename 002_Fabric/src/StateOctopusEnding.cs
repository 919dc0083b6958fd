using UnityEngine;

public class StateOctopusEnding : State {
	
	public GameObject grabbedRock;

    private BaseObstacle fallingRocks;

	public override void StartState (object data)
	{
        // data must be the falling-rocks obstacle, since Step2 calls Ready on it unchecked.
        fallingRocks = (BaseObstacle)data;
		PlayStateAnimation ();
	}

	public void ReleaseRock()
	{
		grabbedRock.GetComponent<Animation>().Play("FallRock");
	}

	public void Step2()
	{
        // The level manager is told, then the rocks are made ready before the boss switches to
        // waiting.
        BaseLevelManager.instance.SpecialBehaviourOnSetupDone();
        fallingRocks.Ready();
		_player.stateManager.SetState<StateBossWaiting>();
	}
}
