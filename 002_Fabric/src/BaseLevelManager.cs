using UnityEngine;

/// <summary>
/// The manager of a region game's level, reached through instance (or the object tagged
/// "GameManager"). It holds the obstacle generator, the boss and the level's condition, counts
/// the groups that go by and starts the level's end; the game flow is up to each level manager.
/// </summary>
public abstract class BaseLevelManager : MonoBehaviour
{
    public static BaseLevelManager instance;

    public ObstacleGenerator levelGenerator;
    /// <summary>
    /// The level's boss, used only when the region was entered with one.
    /// </summary>
    public PlayerBase boss;
    public GameCondition gCondition = new GameCondition();
    [HideInInspector]
    public bool isPaused;

    protected bool useBoss;

    private int _obstaclesPassed;

    void Awake()
    {
        instance = this;
        useBoss = boss != null && GameController.Instance.inGameData.HasBoss;
    }

    public bool UseBoss
    {
        get { return useBoss; }
    }

    /// <summary>
    /// Counts the groups that have gone by. Without a special obstacle, the level ends once all of
    /// them have.
    /// </summary>
    public void ObstacleQty(int qty)
    {
        _obstaclesPassed += qty;
        if (!levelGenerator.hasSpecialObject && _obstaclesPassed >= gCondition.value)
        {
            EndSpecialBehaviour();
        }
    }

    /// <summary>
    /// Called when the player reaches the special obstacle. A boss sets it up in its ending;
    /// without one it gets ready at once.
    /// </summary>
    public void ReachSpecialObstacle(BaseObstacle special)
    {
        // A jump still running gives up its turbo and its hold on the input, as the end needs taps.
        levelGenerator.EndTurboSpeed();
        EnableInput(true);
        StartSpecialBehaviour(special);
        if (!useBoss)
        {
            special.Ready();
            SpecialBehaviourOnSetupDone();
        }
    }

    /// <summary>
    /// Called by the HUD when its count down ends.
    /// </summary>
    public abstract void StartGame();

    public abstract void PauseGame();

    public abstract void ResumeGame();

    public abstract void EnableInput(bool b);

    /// <summary>
    /// The player was hit: plainHit is false when the hit plays its own spin or slalom.
    /// </summary>
    public abstract void PlayerCollision(bool plainHit);

    /// <summary>
    /// Starts the level's end; data is the special obstacle.
    /// </summary>
    public abstract void StartSpecialBehaviour(object data);

    /// <summary>
    /// Called once the special obstacle is set up for the player's input.
    /// </summary>
    public abstract void SpecialBehaviourOnSetupDone();

    /// <summary>
    /// Called when the special obstacle is done, which ends the level.
    /// </summary>
    public abstract void EndSpecialBehaviour();
}
