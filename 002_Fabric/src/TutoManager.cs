/*
 * Runs the tutorial as an ordered list of steps. A step's hint is shown only while its id is at
 * the head of tutoOrder, and ActionDone removes it and asks for the next one. Showing a hint
 * enables only the collider tagged as that step's target, aims the hint at it through the step's
 * camera and turns the island input on or off. TutoEnd saves the tutorial flags, re-enables the
 * colliders and input and shows a final Ok hint. One of the Init overloads must run first to find
 * the tutorial screen and collect the TutoHint components.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutoManager : MonoBehaviour
{
    public List<TutoEnum> tutoOrder = new List<TutoEnum>();
    private Camera myCamera;
    public ScreenTuto tutoView;
    public Camera BoardCamera;
    public List<TutoHint> tutoHint = new List<TutoHint>();
    public List<Collider> myReferences = new List<Collider>();
    private BoardComponent myBoard;
    private BaseInput myBaseInput;
    private Vector3 myTarget;
    public TutoObstaclesManager _tutoObstacles;
    private TutoHint _currentTuto;
    private bool _init = false;

    public void Init(BoardComponent _myBoard)
    {
        myBoard = _myBoard;
        BoardCamera = GameObject.FindGameObjectWithTag("BoardCamera").GetComponent<Camera>();
        myBaseInput = GameObject.FindGameObjectWithTag("IslandInput").GetComponent<BaseInput>();
        myReferences.Clear();
        // These are the colliders PositioningHint turns on and off; the input-only Init clears
        // them, so that path toggles no colliders.
        myReferences.Add(myBoard.rotation.touchArea.transform.GetComponent<Collider>());
        myReferences.Add(myBoard.wheel.touchArea.transform.GetComponent<Collider>());
        myReferences.Add(myBoard.playButton.touchArea.transform.GetComponent<Collider>());
        myReferences.AddRange(myBoard._island._selectedRegion.collidersForTuto);
        Init();

    }
    public void Init(BaseInput _myBaseInput)
    {
        GameObject _tutoObs = GameObject.FindGameObjectWithTag("TutoCoins");
        if (_tutoObs != null)
        {
            _tutoObstacles = _tutoObs.GetComponent<TutoObstaclesManager>();
        }

        myBoard = null;
        myBaseInput = _myBaseInput;
        myReferences.Clear();
        Init();
    }
    public void Init()
    {
        tutoView = GameObject.FindGameObjectWithTag("ScreenTuto").GetComponent<ScreenTuto>();
        // The screen is looked up on every call, but hints are gathered only once, so the list
        // gets no duplicates.
        if(_init) return;
        foreach (TutoHint temp in GetComponents<TutoHint>())
        {
            temp.Init();
            tutoHint.Add(temp);
        }
        _init = true;

    }

    public void ShowHint(TutoEnum _tutoID)
    {
        // An empty order, None, or any step other than the head is ignored. Final ends the
        // tutorial instead of showing a hint.
        if (tutoOrder.Count == 0 || _tutoID != tutoOrder[0] || _tutoID == TutoEnum.None)
        {
            return;
        }
        if (_tutoID == TutoEnum.Final)
        {
            TutoEnd();
        }
        else
        {
            foreach (TutoHint _tutoHint in tutoHint)
            {
                if (_tutoHint.myTutoID == _tutoID)
                {
                    _currentTuto = _tutoHint;               
                    if (_currentTuto.ShowHint())
                    {
                        PositioningHint();
                    }
                    break;
                }
            }
        }
    }

    public void HideHint(TutoEnum _tutoType)
    {
        if (_currentTuto != null && _currentTuto.myTutoID == _tutoType)
        {
            tutoView.HideTutoHint();
        }
    }

    public void ActionDone(TutoEnum _tutoType)
    {

        if (_currentTuto != null)
        {
            foreach (TutoHint _temp in tutoHint)
            {
                // Marks only the finished step, and only if it is still in the order; writing
                // false leaves already shown hints unchanged, because the setter ignores it.
                _temp.IsAlreadyShown = (_temp.myTutoID == _tutoType) && tutoOrder.Contains(_temp.myTutoID);
            }
            if (tutoOrder.Count > 0 && _currentTuto.myTutoID == _tutoType && tutoOrder[0] == _tutoType)
            {
                tutoOrder.RemoveAt(0);

                tutoView.HideTutoHint();
            }
            // Asks for the next step, which shows only if it is now at the head of the order. The
            // end is checked on the step just done, as showing the next one replaces _currentTuto.
            TutoHint doneTuto = _currentTuto;
            ShowHint(_currentTuto.nextTutoID);
            if (doneTuto.IsTheLastHint())
            {
                TutoEnd();
            }
        }
    }

    private void PositioningHint()
    {
        if (_currentTuto.cameraTag == CameraTagEnum.MainCamera)
        {
            myCamera = Camera.main;
        }
        else
        {
            myCamera = BoardCamera;
        }

        bool _refCountainsTarget = false;

        if (myBoard != null)
        {
            foreach (Collider _tempCollider in myReferences)
            {
                // When several colliders share the tag, the last one's position becomes the
                // target.
                if (_tempCollider.tag == _currentTuto.GetTargetTag())
                {
                    _tempCollider.enabled = true;
                    myTarget = _tempCollider.transform.position;

                    _refCountainsTarget = true;
                }
                else
                {
                    _tempCollider.enabled = false;
                }
            }
        }

        if (myBaseInput != null)
        {
            // Input is enabled only for hints that use the main camera.
            myBaseInput.Enable(_currentTuto.cameraTag == CameraTagEnum.MainCamera);
        }
        // Without a target the hint sits mid-screen, and integer division gives (540, 960) on a
        // 1080x1920 screen.
        tutoView.ShowTutoHint(_currentTuto.myTutoID.ToString(), _refCountainsTarget ? myCamera.WorldToScreenPoint(myTarget) : new Vector3(Screen.width / 2, Screen.height / 2, 0));
    }

    private void TutoEnd()
    {
        // The flags are set before saving, so the stored user data records the finished tutorial.
        GameController.Instance.UserInfo.IsFirstTutoDone = true;
        GameController.Instance.UserInfo.IsTutorialOn = false;
        GameController.Instance.persistData.SaveUserJsonData();
        foreach (Collider _temp in myReferences)
        {
            _temp.enabled = true;
        }
        myBaseInput.Enable(true);
        OkHand();
    }

    public TutoHint GetCurrentTuto()
    {
        return _currentTuto;
    }

    public void OkHand()
    {
        tutoView.ShowTutoHint("Ok", new Vector3(Screen.width / 2, Screen.height / 2, 0));
    }
}
