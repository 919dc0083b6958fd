/*
 * Switches a region's look between happy, unhappy, selected and unselected by toggling particle
 * systems, object groups, shaders, a highlight, material textures and an animation.
 * SetHappyEffects and SetUnhappyEffects mirror each other. Each clears the selection and shows one
 * set of objects while hiding the other. It then plays its particles, swaps textures, plays its
 * animation if the name isn't empty, and turns the under-attack shader off or on. selectedShader
 * and highlightFX have no null checks, so both must be assigned.
 */
using UnityEngine;

public class RegionEffects: MonoBehaviour
{
    public ParticleSystem happyParticles;
    public ParticleSystem unhappyParticles;

    public GameObject happyObjects;
    public GameObject unhappyObjects;

    public RegionMaterialChanger rMaterialChanger;
    public ShaderEffects selectedShader;
    public ShaderEffects underAttackShader;

    public AnimationManager aManager;
    public string happyAnimation;
    public string unhappyAnimation;

    public HighlightedRegion highlightFX;

    public void SetSelected()
    {
        // The attack shader goes off before the selected one comes on. SetUnselected doesn't turn
        // it back on, but SetUnhappyEffects does.
        if (underAttackShader != null)
            underAttackShader.Deactivate();
        selectedShader.Activate();
        highlightFX.HighLightArea(true);
    }

    public void SetUnselected()
    {
        selectedShader.Deactivate();
        highlightFX.HighLightArea(false);
    }

    public void SetHappyEffects()
    {
        // Clearing the selection first means both mood methods end with no highlight.
        SetUnselected();
        ActivateGameObjects(true);
        PlayParticles(true);

        if (rMaterialChanger != null)
            rMaterialChanger.SetHappyFeedback();   

        if (aManager != null && happyAnimation != string.Empty)
            aManager.PlayAnimation(happyAnimation);

        if (underAttackShader != null)
            underAttackShader.Deactivate();
    }

    public void SetUnhappyEffects()
    {
        SetUnselected();
        ActivateGameObjects(false);
        PlayParticles(false);

        if (rMaterialChanger != null)
            rMaterialChanger.SetUnhappyFeedback();

        if (aManager != null && unhappyAnimation != string.Empty)
            aManager.PlayAnimation(unhappyAnimation);

        if (underAttackShader != null)
            underAttackShader.Activate();
    }
      
    /// <summary>
    /// Uses the happy particles and animation but leaves the object groups, materials and selection
    /// untouched.
    /// </summary>
    public void SetBlockedEffects()
    {
        if (happyParticles != null)
        {
            happyParticles.gameObject.SetActive(true);
            happyParticles.Play();
        }

        if (unhappyParticles != null)
        {
            unhappyParticles.Stop();
            unhappyParticles.gameObject.SetActive(false);
        }

        if (aManager != null && happyAnimation != string.Empty)
            aManager.PlayAnimation(happyAnimation);

        if (underAttackShader != null)
            underAttackShader.Deactivate();
    }

    /// <summary>
    /// Each happy-side object is set to happy and each unhappy-side object to its opposite.
    /// Unassigned references are skipped.
    /// </summary>
    private void ActivateGameObjects(bool happy)
    {
        if(happyParticles != null)
        {
            happyParticles.gameObject.SetActive(happy);
        }

        if(unhappyParticles != null)
        {
            unhappyParticles.gameObject.SetActive(!happy);
        }

        if(happyObjects != null)
        {
            happyObjects.SetActive(happy);
        }

        if(unhappyObjects != null)
        {
            unhappyObjects.SetActive(!happy);
        }
    }

    /// <summary>
    /// Plays only the matching side; ActivateGameObjects has already deactivated the other side's
    /// GameObject.
    /// </summary>
    private void PlayParticles(bool happy)
    {
        if(happy)
        {
            if(happyParticles != null)
            {
                happyParticles.Play();
            }
        }else
        {
            if(unhappyParticles != null)
            {
                unhappyParticles.Play();
            }
        }
    }
}
