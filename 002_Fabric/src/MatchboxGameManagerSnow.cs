/*
 * Snow-level manager that chains intro steps through callbacks: StepOne passes StepTwo as the
 * matchbox intro callback, and StepTwo starts the boss intro (when used) with StepThree as its
 * callback, then kicks the screen. StartGame resets the timer and end flag, starts either the
 * obstacle generator or the tutorial coin run, scrolls the background and sets the boss moving.
 * StartSpecialBehaviour halts input and scrolling, and SpecialBehaviourOnSetupDone then puts the
 * matchbox in its pre-end state.
 */
using UnityEngine;

public class MatchboxGameManagerSnow : MatchboxGameManagerDesert
{
    protected override void StepOne()
    {
        matchbox.stateManager.SetState<StateIntroStep>(new IntroStepData(StepTwo));
    }

    protected override void StepTwo()
    {
        if (useBoss)
        {
            boss.stateManager.SetState<StateIntroStep>(new IntroStepData(StepThree));
        }

        actualScreen.ExternalInitImpulse(null);
    }

    protected override void StepThree()
    {
        Debug.Log("STEP THREE");
    }

    public override void StartGame()
    {
        GameController.Instance.AudioManager.PlaySound(17);
        EnableInput(true);
        _gameStarted = true;
        _internalTimer = 0;
        _ended = false;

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
        Debug.Log("START GAME");
        if (boss != null && useBoss)
        {
            boss.transform.eulerAngles = new Vector3(0, 90, 0);
            boss.stateManager.SetStateTransition<StateMoveTo, StateMoving>();
        }
    }

    public override void StartSpecialBehaviour(object data)
    {
        // Ignored until StartGame has set _gameStarted.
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
}
