/*
 * Owns the houses of one region's zoomed detail view, gives each an id, and passes each call on to
 * every house. ShowDetails activates the details object and opens every house with a mood.
 * HideDetails idles the houses and plays the out animation. Only when that animation finishes does
 * TurnOffDetails stop house polling and deactivate the object.
 */
using UnityEngine;

public class RegionDetailManager : MonoBehaviour {
    public string housesIdPrefix;
    public IslandHouse[] islandHouses;
    public AnimationManager details_AManager;
    public string detailAnimationIn;
    public string detailAnimationOut;

    private House_State _hState;
    private bool _isZoomed = false;

    /// <summary>
    /// IslandRegion.UpdateDetails reads this to decide whether to push house states.
    /// </summary>
    public bool IsZoomed {
        get { return _isZoomed; }
    }

    void Awake()
    {
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            // Example: with prefix "A", the ids become "A0", "A1" and so on. Reordering the array
            // changes which house each stored cooldown applies to.
            islandHouses[i].SetId(housesIdPrefix + i);
        }
    }

    public void InitRegionDetails()
    {
        details_AManager.gameObject.SetActive(false);
        PrepareIdleHouse();
    }

    public void ShowDetails(House_State hState)
    {
        _isZoomed = true;
        _hState = hState;

        // Every house is idled first, then OnRegionOpened redraws each with the mood.
        PrepareIdleHouse();

        details_AManager.gameObject.SetActive(true);
        ShowState();
    }

    void ShowState()
    {
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            islandHouses[i].OnRegionOpened(_hState);
        }
    }

    public void HideDetails()
    {
        _isZoomed = false;
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            islandHouses[i].SetIdle();
        }
        // TurnOffDetails is passed as the completion callback, so the object stays active until
        // the out animation has played.
        details_AManager.PlayAnimation(detailAnimationOut,TurnOffDetails);
    }

    void TurnOffDetails()
    {
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            islandHouses[i].OnExit();
        }
        details_AManager.gameObject.SetActive(false);
    }

    public void PrepareIdleHouse()
    {
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            islandHouses[i].SetIdle();
        }
    }

    public void SetHousesState(House_State hState)
    {
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            islandHouses[i].SetHouseState(hState);
        }
    }

    public void PlayDecoAnimations(House_State state)
    {
        for(int i = 0, len = islandHouses.Length; i < len; ++i){
            islandHouses[i].SetDecorationAnimatios(state);
        }
    }
}
