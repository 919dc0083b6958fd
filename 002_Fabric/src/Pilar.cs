/*
 * Tracks a pillar's life between zero and pilarLife, tints its shader effect by the remaining
 * fraction, and reports recovery or explosion through the callbacks given to Init. Animated
 * changes are applied against a snapshot: SaveCurrentLife stores the life, then each lerp update
 * sets life to that snapshot plus or minus the lerp's current value. Direct changes through
 * RemoveValue and SetCurrentPilarLife bypass the lerp updates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Pilar : MonoBehaviour 
{
    public float pilarLife;
    public ShaderEffects colorEffect;

    public bool blocked;

    private float _currentPilarLife;

    private MyLerpValue _lerp;
    private float _totalOperation;
    private float _excess;

    private Action _onRecovered;
    private Action _onExplote;
    private Action _onLerpFinished;
    private float _currentLifeTemp;



    public void Init(Action onRecovered, Action onExplote, Action onLerpFinished)
    {
        _currentPilarLife = pilarLife;
        _onRecovered = onRecovered;
        _onExplote = onExplote;
        _onLerpFinished = onLerpFinished;
    }

    public void SaveCurrentLife()
    {
        _currentLifeTemp = _currentPilarLife;
    }

    public void OnLerpAddUpdate(float value, bool cap = false)
    {
        // value is the total added so far, not a single step. With pilarLife 10 and a saved life
        // of 6, a value of 3 gives 9, and a value of 5 reaches the cap at 10.
        _currentPilarLife = _currentLifeTemp + value;

        UpdateGraphics();

        if (_currentPilarLife >= pilarLife)
        {
            // With cap set, the pillar fills to full without firing the recovered callback.
            if (cap == false)
            {
                _currentPilarLife = pilarLife;
                _currentLifeTemp = _currentPilarLife;
                Recover();
            }
            else
            {
                _currentPilarLife = pilarLife;
                _currentLifeTemp = _currentPilarLife;
            }
        }
    }

    public void OnLerpRemoveUpdate(float value)
    {
        _currentPilarLife = _currentLifeTemp - value;
        UpdateGraphics();

        if (_currentPilarLife <= 0)
        {
            _currentPilarLife = 0;
            _currentLifeTemp = _currentPilarLife;
            Explote();
        }
    }


    public float CurrentPilarLife { get { return _currentPilarLife; } }
    public bool PilarIsFull { get { return _currentPilarLife == pilarLife; } }

    public void SetCurrentPilarLife(float newLife)
    {
        _currentPilarLife = newLife;
        UpdateGraphics();
    }


    public void RemoveValue(float amount, Action onInitalExplote)
    {
        // The snapshot follows the direct change, so a later lerp starts from the reduced life.
        _currentPilarLife -= amount;
        _currentLifeTemp = _currentPilarLife;

        if (_currentPilarLife <= 0)
        {
            // This runs before the life is zeroed, so the callback reads the negative value, for
            // example -2 from 3 minus 5. The explode callback from Init is not fired here.
            onInitalExplote();
            _currentPilarLife = 0;
            _currentLifeTemp = 0;
            colorEffect.ForceColor(Color.gray, 0f);
        }
        UpdateGraphics();
    }

    public void Block()
    {
        blocked = true;
        colorEffect.Blocked();
    }

    void UpdateGraphics()
    {
        if (colorEffect != null)
        {
            if(_currentPilarLife <= 0)
            {
                colorEffect.ForceColor(Color.gray, 0f);
            }
            else 
            {
                // Fraction of full life, for example 4 of 10 gives 0.4.
                colorEffect.Lerp3Colors(_currentPilarLife / pilarLife);            
            }
        }
    }

    public void Recover()
    {
        _currentPilarLife = pilarLife;
        _currentLifeTemp = _currentPilarLife;
        colorEffect.Lerp(_currentPilarLife / pilarLife);

        _onRecovered();
    }

    public void Explote()
    {
        _currentPilarLife = 0;
        _currentLifeTemp = 0;
        colorEffect.ForceColor(Color.gray, 0f);
        _onExplote();
    }

    void OnLerpFinished()
    {
        if(_onLerpFinished != null)
            _onLerpFinished();
    }

}
