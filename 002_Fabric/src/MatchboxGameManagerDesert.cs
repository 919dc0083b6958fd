using UnityEngine;

/// <summary>
/// Runs a matchbox level. It sets the level up and plays the player's intro, then the boss's,
/// then gives the HUD screen its impulse; the game starts when the HUD's count down ends. A hit
/// player moves on after a while; the special obstacle stops the level, and once it is done the
/// player's ending hands the coins and the result to the HUD screen.
/// </summary>
public class MatchboxGameManagerDesert : BaseLevelManager
{
    public Matchbox matchbox;
    public BaseScreen actualScreen;
    public BaseInput input;
    public BackGroundManager _background;
    [Tooltip("Seconds a plain hit keeps the player from moving")]
    public float hitTime = 1f;
    [Tooltip("Seconds a spin or a slalom keeps the player from moving")]
    public float spinTime = 1.5f;

    protected bool _gameStarted;
    protected bool _ended;
    protected bool specialBehaviour;
    protected float _internalTimer;

    private float _hitEndTime;
    private bool _inputWasEnabled;
    private bool _tutorialWasOn;

    void Start()
    {
        levelGenerator.totalObstacles = gCondition.value;
        levelGenerator.hasSpecialObject = levelGenerator.specialObjects.Count > 0;
        levelGenerator.Initialize();
        if (_background)
        {
            _background.Initialize(levelGenerator);
        }
        // Input stays off until the game starts.
        input.Disable();
        _tutorialWasOn = GameController.Instance.UserInfo.IsTutorialOn;

        matchbox.Initliaze();
        if (useBoss)
        {
            boss.Initliaze();
        }
        else if (boss != null)
        {
            boss.gameObject.SetActive(false);
        }

        StepOne();
    }

    void Update()
    {
        if (!_gameStarted || isPaused)
        {
            return;
        }

        _internalTimer += Time.deltaTime;
        // A player hit at the level's end stays where the end put it.
        if (_hitEndTime > 0 && _internalTimer >= _hitEndTime)
        {
            _hitEndTime = 0;
            if (!specialBehaviour)
            {
                matchbox.Move();
            }
        }

        // When the tutorial ends during the level, the generator takes over from its coins.
        bool tutorialOn = GameController.Instance.UserInfo.IsTutorialOn;
        if (_tutorialWasOn && !tutorialOn)
        {
            levelGenerator.EnableGenerator();
        }
        _tutorialWasOn = tutorialOn;
    }

    #region Intro
    /// <summary>
    /// The player's intro runs first and calls StepTwo when it finishes.
    /// </summary>
    protected virtual void StepOne()
    {
        matchbox.stateManager.SetState<StateIntroStep>(new IntroStepData(StepTwo));
    }

    /// <summary>
    /// The boss's intro follows the player's; without a boss the level goes on to StepThree.
    /// </summary>
    protected virtual void StepTwo()
    {
        if (useBoss)
        {
            boss.stateManager.SetState<StateIntroStep>(new IntroStepData(StepThree));
        }
        else
        {
            StepThree();
        }
    }

    /// <summary>
    /// The HUD screen gets its impulse once every intro is over.
    /// </summary>
    protected virtual void StepThree()
    {
        actualScreen.ExternalInitImpulse(null);
    }
    #endregion

    #region Game
    public override void StartGame()
    {
        EnableInput(true);
        _gameStarted = true;
        _internalTimer = 0;
        _ended = false;

        // With the tutorial on, the tutorial coins run instead of the generator.
        if (!GameController.Instance.UserInfo.IsTutorialOn)
        {
            levelGenerator.EnableGenerator();
        }
        else
        {
            input.StartTutoCoins(levelGenerator);
        }
        if (_background)
        {
            _background.StartScrolling();
        }

        matchbox.Move();
        if (useBoss)
        {
            boss.Move();
        }
    }

    /// <summary>
    /// Input that was on before the pause comes back on resume. The tutorial's coins stop with
    /// the level.
    /// </summary>
    public override void PauseGame()
    {
        isPaused = true;
        _inputWasEnabled = input.GetEnableInput();
        input.Disable();
        levelGenerator.Pause();
        if (input.tuto != null)
        {
            input.tuto._tutoObstacles.Pause();
        }
        if (_background && _gameStarted)
        {
            _background.Pause();
        }
        matchbox.Pause();
        if (useBoss)
        {
            boss.Pause();
        }
    }

    public override void ResumeGame()
    {
        isPaused = false;
        if (_inputWasEnabled)
        {
            input.Enable(true);
        }
        levelGenerator.Resume();
        if (input.tuto != null)
        {
            input.tuto._tutoObstacles.Resume();
        }
        if (_background && _gameStarted)
        {
            _background.Resume();
        }
        matchbox.Resume();
        if (useBoss)
        {
            boss.Resume();
        }
    }

    public override void EnableInput(bool b)
    {
        input.Enable(b);
    }

    /// <summary>
    /// The hit player moves again after hitTime, or after spinTime for a spin or a slalom.
    /// </summary>
    public override void PlayerCollision(bool plainHit)
    {
        _hitEndTime = _internalTimer + (plainHit ? hitTime : spinTime);
    }
    #endregion

    #region Special behaviour
    /// <summary>
    /// Calls that arrive before StartGame are ignored.
    /// </summary>
    public override void StartSpecialBehaviour(object data)
    {
        if (!_gameStarted) return;
        specialBehaviour = true;
        input.PausePrimaryInputs();
        levelGenerator.StopScrolling(false, null);
        matchbox.Break();

        if (useBoss) boss.End(data);
    }

    public override void SpecialBehaviourOnSetupDone()
    {
        matchbox.PreEnd();
    }

    /// <summary>
    /// The player's ending runs EndGame when it is over.
    /// </summary>
    public override void EndSpecialBehaviour()
    {
        if (_ended) return;
        _ended = true;
        input.Disable();
        matchbox.End(new StateEndingData(EndGame));
    }

    void EndGame()
    {
        _gameStarted = false;
        actualScreen.ExternalEndImpulse(new EndGameData(matchbox.coins, true, GameController.Instance.inGameData.LevelName));
    }
    #endregion
}
