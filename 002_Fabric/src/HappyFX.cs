/*
 * Plays a one-off feedback effect. PlayFeedback shows the object, stores two callbacks and starts
 * the named animation on aManager, with OnEnded as its end handler. OnEnded runs the end callback
 * and hides the object one second later. Every frame, also in the editor, timeLine scales the
 * vertical offset of the material's main texture.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class HappyFX : MonoBehaviour
{

    [Range(-1f, 1f)]
    public float timeLine;

    public float maxOffsetValue;

    public ParticleSystem pSystem;

    public string animationName;

    public AnimationCallback aManager;

    private float _currentTimeLine;

    public Renderer rend;

    private Action _changeCallback;
    private Action _endCallback;

    void Awake()
    {
        if (rend == null)
        {
            rend = GetComponent<Renderer>();
        }
    }

    public void PlayFeedback(Action callback, Action changeCallback)
    {
        gameObject.SetActive(true);
        _endCallback = callback;
        _changeCallback = changeCallback;
        aManager.PlayAnimation(animationName, OnEnded);
    }

    void Update()
    {
        if (rend == null)
        {
            return;
        }
        // For example, timeLine -0.5 with maxOffsetValue 2 gives an offset of -1.
        _currentTimeLine = timeLine * maxOffsetValue / 1f;
        rend.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0, _currentTimeLine));
    }

    public void PlayChangeCallback()
    {
        // Works only after PlayFeedback has stored the change callback.
        _changeCallback();
    }

    public void OnEnded()
    {
        _endCallback();
        Invoke("HideObject", 1);
    }

    void HideObject()
    {
        this.gameObject.SetActive(false);
    }

    public void PlayParticles()
    {
        pSystem.Play();
    }
}
