/*
 * Models one selectable island region on the board: it keeps a RegionStates value, drives the
 * region's effects, monster and detail houses from it, and launches its mini-game scene.
 * UpdateState is the path for state changes. It stores the state, raises regionStateDelegate for
 * listeners such as RegionStateIcon, then applies the state's visuals and pushes a HAPPY or SAD
 * house mood to the RegionDetailManager. The view methods set _underFire and _hasBoss, which
 * OpenGame copies into InGameData. After a game, ExecuteHappyFeedback returns the last played
 * region to idle and adds happiness.
 */
using System.Collections.Generic;
using UnityEngine;

public class IslandRegion : Button3D 
{
    public Texture regionCar;
    public Texture monsterCar;
    public RegionDetailManager regionDetailM;
    public delegate void RegionStateDelegate(RegionStates rs);
    /// <summary>
    /// Raised on every UpdateState call, even when the state is unchanged.
    /// </summary>
    public event RegionStateDelegate regionStateDelegate;

    /// <summary>
    /// Derived from the last attack, idle or blocked state applied. Selected leaves them alone, so
    /// SelectRegion can later restore the earlier attack state.
    /// </summary>
    private bool _underFire = false;
    private bool _hasBoss = false;

    public GameObject monster;
    public IslandMonster islandMonster;
    public RegionStates regionState;

    public Transform particlePosition;
    public RegionEffects regionEffects;
    public Vector2 panArea = new Vector2(2, 2);
    public SceneManager.SceneToLoad game;
    private TimeManager regionTime;
    public Transform myPivot;

    public HappyFX happyFeedback;
    public List<Collider> collidersForTuto = new List<Collider>();

  
    void Awake()
    {
        regionTime = new TimeManager();
    }

    public void Initialize()
    {
        // The GameObject takes the scene enum's name, the same string OpenGame stores as
        // LevelName.
        name = game.ToString();
        if(regionDetailM != null){
            regionDetailM.InitRegionDetails();
        }

        // A region that starts blocked begins without its selection highlight.
        if (regionState == RegionStates.Blocked && regionEffects != null){
            regionEffects.SetUnselected();
        }
    }

    public bool CheckIfIsUnderFire()
    {
        return _underFire;
    }

    public override void Picked()
    {
        // Picking and unpicking a blocked region changes nothing.
        if (regionState == RegionStates.Blocked)
            return;

        if(regionEffects != null){
            regionEffects.SetSelected();
        }
    }

    public override void Unpicked()
    {
        if (regionState == RegionStates.Blocked)
            return;

        if(regionEffects != null){
            regionEffects.SetUnselected();
        }
    }

    public RegionStates GetRegionState()
    {
        return regionState;
    }

    public void UpdateState(RegionStates newState)
    {
        regionState = newState;

        if (regionStateDelegate != null)
        {
            regionStateDelegate(regionState);
        }

        UpdateRegionView();
    }

    private void UpdateRegionView() {
        // Selected has no case here, so only UpdateDetails runs for it; SelectRegion adds the
        // highlight itself.
        switch (regionState)
        {
            case RegionStates.Idle:
                RegionIdle();
                break;
            case RegionStates.UnderFire:
                RegionUnderAttack();
                break;
            case RegionStates.UnderMonsterAttack:
                RegionUnderMonsterAttack();
                break;
            case RegionStates.Blocked:
                RegionBlocked();
                break;
        }

        UpdateDetails();
    }

    public void OpenGame(int indexRegPos)
    {
        // Does nothing when no scene is assigned. Board input is disabled before the ad or scene
        // load starts.
        if (game != SceneManager.SceneToLoad.NULL)
        {
            IslandB.instance.board.EnableInputs(false);

            GameController.Instance.inGameData = new InGameData();
            GameController.Instance.inGameData.HasBoss = _hasBoss;
            GameController.Instance.inGameData.FirstTime = false;
            GameController.Instance.inGameData.IndexRegionOrder = indexRegPos;
            GameController.Instance.inGameData.LevelName = game.ToString();
            GameController.Instance.inGameData.UnderAttack = _underFire;
            // HappyFeedbackCallback reads this position later as the origin of the happiness
            // reward.
            GameController.Instance.inGameData.RegionPosition = particlePosition.position;

            GameController.Instance.UserInfo.LastRegionIndex = indexRegPos;

            // This first save happens before FirstTimePlay is cleared, and the save after the
            // branch records the cleared flag.
            GameController.Instance.persistData.SaveUserJsonData();

            if (GameController.Instance.UserInfo.FirstTimePlay)
            {
                DebugUtils.Log("First Gameplay");
                GameController.Instance.UserInfo.FirstTimePlay = false;
                GoToGame();
            }
            else
            {
                DebugUtils.Log("Showing Add");
                // The ad receives GoToGame as its callback, so the scene loads only through it.
                // The very first play skips the ad.
                ChartboostMediator.ShowAd(ChartboostMediator.Matchbox_LevelStart, GoToGame);
            }
    
            GameController.Instance.persistData.SaveUserJsonData();
        }
    }

    void GoToGame()
    {
        AnalyticsManager.Instance.LogCustomEvent("game_" + game);
        GameController.Instance.sceneManager.Load(game, ScreenIds.RESOURCES_SCREENS.SUBMARINE);
    }

    void RegionIdle()
    {
        Unpicked();

        if (regionEffects != null){
            regionEffects.SetHappyEffects();
        }
        
        _underFire = false;

        monster.SetActive(false);

        // Turns this Button3D component back on after RegionBlocked disabled it.
        base.enabled = true;
    }

    void RegionUnderAttack()
    {
        Unpicked();

        _hasBoss = false;
        _underFire = true;

        monster.SetActive(false);

        if(regionEffects != null){
            regionEffects.SetUnhappyEffects();
        }
    }

    void RegionUnderMonsterAttack()
    {
        Unpicked();

        _underFire = true;
        _hasBoss = true;
        
        monster.SetActive(true);

        if(islandMonster != null){
            islandMonster.Attack();
        }
        
        if(regionEffects != null){
            regionEffects.SetUnhappyEffects();
        }
    }

    /// <summary>
    /// Blocking shows the monster and unhappy effects but keeps _underFire and _hasBoss, and it
    /// disables the component so the region takes no input.
    /// </summary>
    void RegionBlocked()
    {
        if(regionEffects != null){
            regionEffects.SetUnhappyEffects();
        }

        monster.SetActive(true);
        if(islandMonster != null){
            islandMonster.Attack();
        }

        base.enabled = false;
    }

    /// <summary>
    /// Called on every region with the chosen one. The chosen region becomes Selected; each other
    /// region goes back to the state its flags imply. For example, _underFire with _hasBoss gives
    /// UnderMonsterAttack, _underFire alone gives UnderFire, and neither gives Idle.
    /// </summary>
    public void SelectRegion(IslandRegion reg)
    {
        if (regionState == RegionStates.Blocked)
            return;

        if (reg != this)
        {
            if (CheckIfIsUnderFire())
            {
                if (_hasBoss)
                {
                    UpdateState(RegionStates.UnderMonsterAttack);
                }
                else
                {
                    UpdateState(RegionStates.UnderFire);
                }
            }
            else
            {
                UpdateState(RegionStates.Idle);
            }
        }
        else
        {
            // UpdateState notifies listeners and updates details, then the highlight is applied
            // here because the view switch has no Selected case.
            UpdateState(RegionStates.Selected);

            if(regionEffects != null){
                regionEffects.SetSelected();
            }  
        }
    }

    public void Unlock()
    {
        UpdateState(RegionStates.Idle);
    }

    public Vector2 GetPanArea()
    {
        return panArea;
    }

    public void ShowRegionDetails(bool show)
    {
        if (regionDetailM == null)
            return;

        House_State hState = House_State.IDLE;
        if (_underFire)
        {
            hState = House_State.SAD;
        }
        else
        {
            hState = House_State.HAPPY;
        }

        // Passing false opens the details with the derived mood, and passing true hides them.
        if (!show)
        {
            regionDetailM.ShowDetails(hState);
        }
        else
        {
            regionDetailM.HideDetails();
        }
    }

    private void UpdateDetails()
    {
        if (regionDetailM == null)
            return;

        House_State hState = House_State.HAPPY;
        if (_underFire)
        {
            hState = House_State.SAD;
        }
        else
        {
            hState = House_State.HAPPY;
        }

        // Decoration animations always play, but house states are pushed only while the details
        // are open.
        regionDetailM.PlayDecoAnimations(hState);

        if (!regionDetailM.IsZoomed)
            return;

        regionDetailM.SetHousesState(hState);
    }

    public Texture GetRegionCarTexture()
    {
        return regionCar;
    }

    public Texture GetRegionMonsterTexture()
    {
        return monsterCar;
    }

    public Transform GetRegionPivot()
    {
        return myPivot;
    }

    public void ExecuteHappyFeedback()
    {
        if (happyFeedback != null)
        {
            // HappyFX receives both steps as callbacks. Without it, the region turns idle and the
            // reward follows at once.
            happyFeedback.PlayFeedback(HappyFeedbackCallback, ChangeToHappy);
        }
        else
        {
            ChangeToHappy();
            HappyFeedbackCallback();
        }
    }

    private void ChangeToHappy()
    {
        // Acts on the level named in inGameData, which is the region last opened through OpenGame,
        // not necessarily this instance.
        IslandB.instance.SetRegionOnIdle(GameController.Instance.inGameData.LevelName);
        GameController.Instance.UserInfo.SetRegionAsUnblocked(GameController.Instance.inGameData.LevelName);
    }

    private void HappyFeedbackCallback()
    {
        // Grants a fixed 20 happiness at the stored region position, then saves the user data.
        IslandB.instance.AddHappiness(20, GameController.Instance.inGameData.RegionPosition, false);
        GameController.Instance.persistData.SaveUserJsonData();
    }
}

/// <summary>
/// Selected is the one state with no view case in UpdateRegionView.
/// </summary>
public enum RegionStates{
    UnderFire, Idle, Selected, Blocked, UnderMonsterAttack
}
