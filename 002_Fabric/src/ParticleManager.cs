/*
 * Animates a pool of UI particles that fly from a world position to a target on the canvas. Awake
 * puts all particles in the inactive list. PositionParticles sets the world point.
 * AnimateParticles places the group over that point, takes up to the requested number of particles
 * from the pool and starts one staggered position lerp per particle through LerpManager. The last
 * lerp carries a callback that returns the whole batch to the inactive list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public List<RectTransform> particles;
    public List<RectTransform> activeParticles;
    public List<RectTransform> inactiveParticles;
    public float seconds;
    public float delayBetween;

    public GameObject particlesGroup;

    public Transform particlePosition;

    public RectTransform canvasRect;
    public RectTransform particlesRect;
    public RectTransform particlePositionToGo;
    public AnimationCurve curve;

    public ParticleSystem particleSystem;

    private Vector2 _parentAnchor;

    private Action _callback;

    #region UnityCallbacks

    void Awake()
    {
        inactiveParticles = new List<RectTransform>(particles);
        activeParticles = new List<RectTransform>();
        for (int i = 0, length = inactiveParticles.Count; i < length; i++)
        {
            inactiveParticles[i].gameObject.SetActive(false);
        }
        // Needs at least one particle. The first particle's anchored position becomes the home
        // position that is restored when particles return to the pool.
        _parentAnchor = inactiveParticles[0].anchoredPosition;
    }

    #endregion

    #region Public Methods

    public void PositionParticles(Vector3 position)
    {
        particlePosition.position = position;
        if (particleSystem != null)
        {
            particleSystem.transform.position = position;
        }
    }

    public void AnimateParticles(int particleQty, Action callback)
    {
        this._callback = callback;
        PlaceParticlesOnCameraPosition();
        SendThemToTheBar(particleQty);

    }

    public void PlaceParticlesOnCameraPosition()
    {
        Vector2 viewportPosition = Camera.main.WorldToViewportPoint(particlePosition.position);
        // Viewport coordinates run from 0 to 1, so they are scaled by the canvas size and shifted
        // to its center; on a 1080x1920 canvas, viewport (0.5, 0.25) gives (0, -480).
        particlesRect.anchoredPosition = new Vector2(viewportPosition.x * canvasRect.sizeDelta.x - canvasRect.sizeDelta.x * 0.5f, viewportPosition.y * canvasRect.sizeDelta.y - canvasRect.sizeDelta.y * 0.5f);
    }

    #endregion

    #region Class Methods

    private void SendThemToTheBar(int qty)
    {
        float delay = 0.1f;

        Action<object> callback = null;

        List<RectTransform> tParticles = GetParticles(qty);

        if (tParticles == null)
        {
            return;
        }

        if (particleSystem != null)
        {
            particleSystem.Play();
        }

        for (int i = 0, length = tParticles.Count; i < length; i++)
        {
            tParticles[i].gameObject.SetActive(false);

            if (i == tParticles.Count - 1)
            {
                // Assigning the method group to an Action<object> picks the overload that takes
                // data. Only the last particle's lerp gets it, with the batch list as its data.
                callback = ResetParticlePosition;
            }

            LerpManager.Instance.CreateLerpWithData(tParticles[i].gameObject, particlesRect.transform.position, particlePositionToGo.transform.position, seconds, callback, tParticles, curve, delay, true, LERP_TYPE.POSITION);
            // Delays start at 0.1 s and grow by delayBetween; with 0.05, three particles start at
            // 0.1, 0.15 and 0.2 s.
            delay += delayBetween;
        }

    }


    private List<RectTransform> GetParticles(int qty)
    {
        // Requests beyond the pool size are cut down, so asking for 5 with 3 free returns 3. Zero
        // or less returns an empty list.
        if (qty > inactiveParticles.Count)
        {
            Debug.Log("Asking for more particles than list has");
            qty = inactiveParticles.Count;
        }
        List<RectTransform> tempList = new List<RectTransform>();

        for (int i = 0; i < qty; i++)
        {
            // Takes the head of the inactive list each time and moves it to the active list and
            // the returned batch.
            RectTransform temp = inactiveParticles[0];
            temp.gameObject.SetActive(true);
            inactiveParticles.Remove(temp);
            activeParticles.Add(temp);
            tempList.Add(temp);
        }
        return tempList;
    }

    private void ResetParticlePosition(object data)
    {
        if (data == null)
        {
            return;
        }
        List<RectTransform> tempParticles = (List<RectTransform>)data;
        for (int i = 0; i < tempParticles.Count; i++)
        {
            RectTransform rTransform = tempParticles[i];
            rTransform.anchoredPosition = _parentAnchor;
            rTransform.transform.localPosition = new Vector3(1000, 1000, 0);
            inactiveParticles.Add(rTransform);
            activeParticles.Remove(rTransform);

        }
        tempParticles = null;
    }

    private void ResetParticlePosition()
    {
        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].transform.position = Vector3.zero;
        }
    }

    private void AnimationEnd()
    {
        particlesRect.gameObject.SetActive(false);
        if (_callback != null)
        {
            _callback();
        }
    }

    #endregion
}
