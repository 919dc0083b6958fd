/*
 * Special obstacle that runs a tap sequence through AnimationCallback. Ready plays the main
 * animation, and when it ends the hand hint shows, the tap collider turns on and the SpecialInput
 * starts. Each Collide plays the interact animation and forwards to SpecialInput.DoAction. Destroy
 * turns tapping off and plays the end animation, whose completion calls EndSpecialBehaviour on the
 * level manager. Reset returns the obstacle to its pre-fall pose with tapping off.
 */
using UnityEngine;

public class ObastacleSpecial : BaseObstacle
{
    public SpecialInput specialInput;
    public AnimationCallback animCallback;
    public string ResetAnimation = "PositioningPreFall";
    public string MainAnimation = "SpecialObstacle";
    public string InteractAnimation = "RocksShaking";
    public string EndAnimation = "RockDestroyed";
    public ParticleSystem pSystemFalling;
    public Collider tapCollider;
    public Collider initialCollider;
    public GameObject handHint;

    public override void Reset()
    {
        gameObject.SetActive(true);
        // The initial collider is turned on here and off again in Ready.
        initialCollider.gameObject.SetActive(true);
        tapCollider.enabled = false;
        animCallback.PlayAnimation(ResetAnimation);
        handHint.SetActive(false);
    }

    public override void Ready()
    {
        initialCollider.gameObject.SetActive(false);
        // The sound depends on the level name; other levels play none here.
        if(GameController.Instance.inGameData.LevelName == "SUBMARINE")
        {
            GameController.Instance.AudioManager.PlaySound(6);
        }
        else if(GameController.Instance.inGameData.LevelName == "DESERT")
        {
            GameController.Instance.AudioManager.PlaySound(3);
        }
        animCallback.PlayAnimation(MainAnimation, StartSpecialInput);
    }

    public void PlayParticlesFalling()
    {
        pSystemFalling.Play();
    }

    private void StartSpecialInput()
    {
        handHint.SetActive(true);
        // Needs an Animation component on handHint with a clip named HandHint.
        handHint.GetComponent<Animation>().Play("HandHint");
        tapCollider.enabled = true;
        if (specialInput != null)
        {
            specialInput.StartInput();
        }
    }

    public override void Collide()
    {
        animCallback.PlayAnimation(InteractAnimation);
        handHint.SetActive(false);
        if (specialInput != null)
        {
            specialInput.DoAction();
        }
    }

    public override void Pause()
    {
        animCallback.Pause();
    }

    public override void Resume()
    {
        animCallback.Resume();
    }

    public override void Destroy()
    {
        tapCollider.enabled = false;
        animCallback.Stop();
        if (GameController.Instance.inGameData.LevelName == "SUBMARINE")
        {
            GameController.Instance.AudioManager.PlaySound(6);
        }
        animCallback.PlayAnimation(EndAnimation, Finish);
    }

    private void Finish()
    {
        BaseLevelManager.instance.EndSpecialBehaviour();
    }
}
