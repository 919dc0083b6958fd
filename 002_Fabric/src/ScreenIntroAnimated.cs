/*
 * Plays the intro animation with music, then loads the island scene when IntroEnded is called or
 * when the player skips. A first tap reveals the skip button, and pressing that button stops the
 * animator and ends the intro at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScreenIntroAnimated : BaseScreen
{
    public Animator animator;
    public Button btnShowSkip;
    public Button btnSkip;
    /// <summary>
    /// Set once the intro has been skipped, so later IntroEnded calls only stop the music and don't
    /// load the scene again.
    /// </summary>
    private bool _skipped;

    protected override void OnReadingParameters(object data)
    {
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
        this.btnSkip.gameObject.SetActive(false);
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        this.RegisterButton(this.btnShowSkip, new Action(this.ShowSkip));
        this.RegisterButton(this.btnSkip, new Action(this.SkipIntro));
        base.OnRegisteringButtons();
    }

    protected override void OnReady()
    {
        GameController.Instance.AudioManager.PlayMusic();
        this.animator.SetTrigger("IntroMove");
        base.OnReady();
    }

    private void ShowSkip()
    {
        this.btnShowSkip.gameObject.SetActive(false);
        this.btnSkip.gameObject.SetActive(true);
    }

    private void SkipIntro()
    {
        if (!this._skipped)
        {
            AnalyticsManager.Instance.LogCustomEvent("screen_intro_skip", null);
            this.animator.Stop();
            this.animator.speed = 0f;
            // IntroEnded must run before _skipped is set; otherwise its guard would block the
            // scene load.
            this.IntroEnded();
            this._skipped = true;
            this.btnSkip.gameObject.SetActive(false);
        }
    }

    public void IntroEnded()
    {
        GameController.Instance.AudioManager.StopMusic();
        if (!this._skipped)
        {
            GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.INTRO);
        }
    }
}
