/*
 * Touch input for the matchbox. By default, a vertical swipe longer than a twentieth of the screen
 * height moves it up or down, while the non-swipe modes change direction on touch start. It also
 * drives the first-run tutorial: the swipe-up hint shows on enable, a swipe up completes that step
 * and releases the tutorial obstacles, and swipes down are ignored until then. Taps on layer 12
 * colliders make the matchbox attack and collide that obstacle.
 */
using UnityEngine;

public class MoveSidesInput : BaseInput
{
    public Matchbox matchbox;
    [HideInInspector]
    public bool isDirectionable;
    [HideInInspector]
    public bool isSwipable;
    private Vector3 startingSwipe;
    private int _screenTolerance;
    private bool _tutoUp = false;
    public override void Enable(bool b = true)
    {
        // Calls that repeat the current state return early, so the hint only shows on a real
        // change.
        if (b == GetEnableInput())
        {
            return;
        }

        base.Enable(b);

        if (tuto != null)
        {
            
            tuto.ShowHint(TutoEnum.SwipeUp);
        }
    }

    public override void InitializeInput()
    {
        base.InitializeInput();
        isSwipable = true;
        // Integer division: a 1080-pixel-high camera gives a tolerance of 54 pixels.
        _screenTolerance = Camera.main.pixelHeight/20;

        if(!GameController.Instance.UserInfo.IsFirstTutoDone)
        {
            GameObject internalTuto = GameObject.FindGameObjectWithTag("TutoManager");
            if(internalTuto != null)
            {
                tuto = internalTuto.GetComponent<TutoManager>();
                tuto.Init(this);
                // The tutorial view's okHintShown turns this input back on after a swipe down has
                // disabled it.
                tuto.tutoView.okHintShown += delegate {
                    this.enabled = true;
                };
            }
        }
    }

    protected override void OnTouchStart(InputObject iObject) 
	{
        // Touches over UI elements are ignored.
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            if (isSwipable)
            {
                startingSwipe = Input.mousePosition;
            }
            else if (isDirectionable)
            {
                matchbox.ChangeStatus(GetDirection());
            }
            else
            {
                // With neither swipe nor direction mode, each touch flips between moving up and
                // moving down.
                matchbox.ChangeStatus(matchbox._playerStatus == PlayerStatus.MovinUp ? PlayerStatus.MovingDown : PlayerStatus.MovinUp);
            }
        }
	}

    protected override void OnTouchEnd(InputObject iObject)
    {
        if (!isSwipable)
        {
            return;
        }

        // Screen y grows upward, so an end point more than _screenTolerance above the start is a
        // swipe up. Movement within the tolerance does nothing.
        if (startingSwipe.y + _screenTolerance < Input.mousePosition.y)
        {
            // _tutoUp keeps the swipe-up step from being reported twice.
            if(tuto != null && tuto.GetCurrentTuto().myTutoID == TutoEnum.SwipeUp && !_tutoUp)
            {
                tuto.ActionDone(TutoEnum.SwipeUp);
                tuto._tutoObstacles.ReleaseTuto();
                _tutoUp = true;
            }
            matchbox.ChangeStatus(PlayerStatus.MovinUp);
        }
        else if (startingSwipe.y > Input.mousePosition.y + _screenTolerance)
        {
            // While the current tutorial step is the swipe up, downward swipes are ignored.
            if(tuto == null || tuto.GetCurrentTuto().myTutoID != TutoEnum.SwipeUp)
            {
                matchbox.ChangeStatus(PlayerStatus.MovingDown);

                if(tuto != null && tuto._tutoObstacles.IsAnyTutoAviable())
                {
                    tuto.ActionDone(TutoEnum.SwipeDown);
                    tuto._tutoObstacles.ReleaseTuto();
                    this.enabled = false;
                }
            }
        }
        
    }

    protected override void Tap(InputObject iObject)
    {
        if (!iObject.PickedObjectNotNull)
        {
            return;
        }
        if(iObject.pickedCollider.gameObject.layer == 12)
        {
            BaseObstacle obstacle = iObject.GetObjectComponent<BaseObstacle>();
            matchbox.Attack();
            obstacle.Collide();
        }
    }

    private PlayerStatus GetDirection()
    {
        return (Camera.main.WorldToScreenPoint(matchbox.transform.position).y < Input.mousePosition.y ? PlayerStatus.MovinUp : PlayerStatus.MovingDown);
    }

    public override void PausePrimaryInputs()
    {
        RemoveInput(INPUT_TYPE.TOUCH_START);
        RemoveInput(INPUT_TYPE.TOUCH_END);
    }

    public override void ResumePrimaryInputs()
    {
        AddInput(INPUT_TYPE.TOUCH_START);
        AddInput(INPUT_TYPE.TOUCH_END);
    }

    public override void StartTutoCoins(ObstacleGenerator levelGenerator)
    {
        tuto._tutoObstacles.Initialize(levelGenerator);
        tuto._tutoObstacles.StartScrolling();
    }

    public override void ShowTutoHint(TutoEnum _tutoEnum)
    {
        if (tuto != null)
        {
            tuto.ShowHint(_tutoEnum);
        }
    }
}
