/*
 * Tracks the island's regions in four state lists (blocked, unblocked, under fire, under monster
 * attack) and saves them by region name into the user info. Start first builds the lists, either
 * by seeding a first run or by restoring saved names. It then loads the saved timer and sadness
 * values and gives the happiness bar a callback and the region counts. The callback,
 * ExploteRegion, puts a random unblocked region under monster attack. Selecting a region moves the
 * camera to it and sets the board's lock status, and GoToRegion saves the timer before opening the
 * selected region's game.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using MiniJSON;

public class IslandB : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it refers to the most recently started IslandB.
	/// </summary>
	public static IslandB instance;
    /// <summary>
    /// Every region on the island; both startup paths walk this list to fill the state lists.
    /// </summary>
    public List<IslandRegion> islandRegions;
    /// <summary>
    /// Regions that have not yet been opened. A region is removed from this list once it gets an
    /// active state, and premium players have all remaining entries put under monster attack.
    /// </summary>
    public List<IslandRegion> unlockableislandRegions;

    /// <summary>
    /// These lists are saved by name in SaveIslandData. The code moves a region between lists by
    /// removing it from one and adding it to another.
    /// </summary>
    List<IslandRegion> _regionBlocked = new List<IslandRegion>();
	List<IslandRegion> _regionUnblocked = new List<IslandRegion>();
    List<IslandRegion> _regionUnderFire = new List<IslandRegion>();
    List<IslandRegion> _regionUnderMonster = new List<IslandRegion>();

    public IslandRegion _selectedRegion;

	public CameraZoom cameraZoom;
	public BoardComponent board;
	public ScreenMainMenu screenMainMenu;
	public HappinessBarM hManager;

    /// <summary>
    /// Raised by setHappinessBar with a partial bar value; the call is skipped when nothing is
    /// subscribed.
    /// </summary>
    public delegate void UpdateBar( float partialBar );
    public event UpdateBar updateBar;

	void Start () 
    {
        instance = this;

        // Order matters here: Init fills the state lists, LoadTimerJsonData restores the timer and
        // sadness, and only then does InitializeTimer pass the list counts to the happiness bar.
        Init();
        GameController.Instance.AudioManager.PlayMusic();
        LoadTimerJsonData();
        InitializeTimer();
	
	}
	
    public void Init()
    {
        // The first-time flag is cleared only at the end of InitializeTimer, so on a first run it
        // still reads true both here and there.
        if (GameController.Instance.UserInfo.GetIsFirstTimeApp)
        {
            PlayForTheFirstTime();

        }
        else
        {
            PlayedMoreThanOnce();
        }
    }

    void InitializeTimer()
    {
        // The bar receives ExploteRegion as its callback, the number of regions in trouble (fire
        // plus monster) and the blocked count. On a first run that is 1 troubled region and one
        // fewer blocked region than before.
        hManager.Init(ExploteRegion, _regionUnderFire.Count + _regionUnderMonster.Count, _regionBlocked.Count);
        // Premium players on their first run get every remaining unlockable region opened straight
        // away.
        if ( GameController.Instance.UserInfo.GetIsFirstTimeApp && GameController.Instance.UserInfo.IsPremium)
        {
            UnlockAllPosibleRegions();
        }
        GameController.Instance.UserInfo.SetFirstTimeApp(false);
        GameController.Instance.persistData.SaveUserJsonData();
    }

    void PlayForTheFirstTime()
    {
        // Every region starts out blocked.
        foreach (IslandRegion iReg in islandRegions)
        {
            iReg.Initialize();
            iReg.UpdateState(RegionStates.Blocked);
            _regionBlocked.Add(iReg);
        }
        int rnd = UnityEngine.Random.Range(0, unlockableislandRegions.Count);

        rnd = 1;
        // The index is saved so that later runs pass the same value to board.Init.
        GameController.Instance.UserInfo.LastRegionIndex = rnd;
        unlockableislandRegions[rnd].UpdateState(RegionStates.UnderMonsterAttack);
        _regionBlocked.Remove(unlockableislandRegions[rnd]);
        _regionUnderMonster.Add(unlockableislandRegions[rnd]);
        // Taking the region out of the unlockable list keeps the premium unlock loops from
        // handling it again.
        unlockableislandRegions.Remove(unlockableislandRegions[rnd]);
        SaveIslandData();

        board.Init(rnd);
    }

    void PlayedMoreThanOnce()
    {
        // The saved lists hold region names, so membership is checked with iReg.name.
        List<object> regUnblocked = GameController.Instance.UserInfo.RegionUnblocked;
        List<object> regUnderFire = GameController.Instance.UserInfo.RegionUnderFire;
        List<object> regUnderMonster = GameController.Instance.UserInfo.RegionUnderMonsterAttack;
        List<object> regBlocked = GameController.Instance.UserInfo.RegionBlocked;

        foreach (IslandRegion iReg in islandRegions)
        {
            iReg.Initialize();
            // If a name appears in several saved lists, the first match wins, in the order
            // unblocked, under fire, under monster, blocked. A region found in none of them is
            // only initialized and joins no list.
            if (regUnblocked.Contains(iReg.name))
            {
                _regionUnblocked.Add(iReg);
                iReg.UpdateState(RegionStates.Idle);
                // Regions with an active state leave the unlockable list; blocked regions stay in
                // it.
                if (unlockableislandRegions.Contains(iReg))
                {
                    unlockableislandRegions.Remove(iReg);
                }
                
            }
            else if (regUnderFire.Contains(iReg.name))
            {
                _regionUnderFire.Add(iReg);
                iReg.UpdateState(RegionStates.UnderFire);
                if (unlockableislandRegions.Contains(iReg))
                {
                    unlockableislandRegions.Remove(iReg);
                }
            }
            else if (regUnderMonster.Contains(iReg.name))
            {
                _regionUnderMonster.Add(iReg);
                iReg.UpdateState(RegionStates.UnderMonsterAttack);
                if (unlockableislandRegions.Contains(iReg))
                {
                    unlockableislandRegions.Remove(iReg);
                }
            }
            else if (regBlocked.Contains(iReg.name))
            {
                _regionBlocked.Add(iReg);
                iReg.UpdateState(RegionStates.Blocked);
            }
        }

        // Premium players get every remaining unlockable region put under monster attack. The
        // count is read once because each pass handles and removes index 0; for example, 3 regions
        // take 3 passes, each on the new first item.
        if (GameController.Instance.UserInfo.IsPremium)
        {
            int unlockCount = unlockableislandRegions.Count;
            for (int i = 0; i < unlockCount; i++)
            {
                unlockableislandRegions[0].UpdateState(RegionStates.UnderMonsterAttack);
                if (_regionBlocked.Contains(unlockableislandRegions[0]))
                {
                    _regionBlocked.Remove(unlockableislandRegions[0]);
                }
                if (!_regionUnderMonster.Contains(unlockableislandRegions[0]))
                {
                    _regionUnderMonster.Add(unlockableislandRegions[0]);
                }
                unlockableislandRegions.Remove(unlockableislandRegions[0]);
            }
        }
        
        // Restores the board with the index saved on the first run.
        board.Init(GameController.Instance.UserInfo.LastRegionIndex);




    }

    /// <summary>
    /// Uses the same unlock loop as the premium branch above, but also tells the bar how many
    /// pillars to unlock. For every player it then reselects the current region and saves the
    /// region lists.
    /// </summary>
    public void UnlockAllPosibleRegions()
    {
        if (GameController.Instance.UserInfo.IsPremium)
        {
            int r = unlockableislandRegions.Count;
            hManager.UnlockPilars(r);
            for (int i = 0; i < r; i++)
            {
                unlockableislandRegions[0].UpdateState(RegionStates.UnderMonsterAttack);
                if (_regionBlocked.Contains(unlockableislandRegions[0]))
                {
                    _regionBlocked.Remove(unlockableislandRegions[0]);
                }
                if (!_regionUnderMonster.Contains(unlockableislandRegions[0]))
                {
                    _regionUnderMonster.Add(unlockableislandRegions[0]);
                }
                unlockableislandRegions.Remove(unlockableislandRegions[0]);
            }
        }
        // Running the selection again refreshes the camera and board lock for the current region,
        // whose state may have just changed.
        _selectedRegion.SelectRegion(_selectedRegion);
        RegionSelected(_selectedRegion);
        SaveIslandData();
    }

    void OnHappinessChange(float leak)
    {
        hManager.Remove(leak);
    }

    void setHappinessBar(float f)
    {
        if (updateBar != null)
        {
            updateBar(f);
        }
    }

    /// <summary>
    /// Puts one random unblocked region under monster attack, then reapplies the state of every
    /// region in the fire and monster lists. When no region is unblocked nothing moves, but the
    /// data is still saved.
    /// </summary>
    void OnCrisis()
    {
        if (_regionUnblocked.Count > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so rnd is always a valid
            // index.
            int rnd = UnityEngine.Random.Range(0, _regionUnblocked.Count);
            _regionUnderMonster.Add(_regionUnblocked[rnd]);
            _regionUnblocked.RemoveAt(rnd);

            foreach (IslandRegion iReg in _regionUnderFire)
            {
                iReg.UpdateState(RegionStates.UnderFire);
            }

            foreach (IslandRegion iReg in _regionUnderMonster)
            {
                iReg.UpdateState(RegionStates.UnderMonsterAttack);
            }
        }
        SaveIslandData();
    }

    /// <summary>
    /// When a region that is not blocked is picked, every other region currently in the Selected
    /// state is passed the new pick through SelectRegion. Picks of blocked regions are ignored.
    /// </summary>
    public void RegionPicked(IslandRegion iRegion)
    {

        if (iRegion.regionState != RegionStates.Blocked)
        {
            foreach (IslandRegion iReg in islandRegions)
            {
                if (iRegion != iReg)
                {
                    if (iReg.regionState == RegionStates.Selected)
                    {
                        iReg.SelectRegion(iRegion);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the camera to the region's pivot and limits panning to its area. The board's lock
    /// status is set to true for an open region and false for a blocked one, and the block panel is
    /// shown only for blocked regions. Finally the region is recorded as selected and every region
    /// is told about the selection.
    /// </summary>
    public void RegionSelected(IslandRegion iRegion)
    {
		cameraZoom.SetNewTarget(iRegion.GetRegionPivot().position);
		cameraZoom.setPanBoundaries(iRegion.GetPanArea());

        if (iRegion.regionState != RegionStates.Blocked)
        {
			screenMainMenu.HideBlock ();
			board.SetLockStatus (true);
		}
		else {
			board.SetLockStatus (false);
			screenMainMenu.ShowBlock ();
        }

        _selectedRegion = iRegion;
        foreach (IslandRegion iReg in islandRegions)
        {
            iReg.SelectRegion(iRegion);
        }
    }

    /// <summary>
    /// Stops the happiness timer, resets the region timer to 0 and writes it to file, then opens
    /// the chosen game in the selected region. Nothing happens if no region is selected.
    /// </summary>
    public void GoToRegion(int index)
    {
        if (_selectedRegion != null)
        {
            hManager.StopTimer();
            GameController.Instance.SetRegionTimer(0);
            SaveTimerJsonData();
            GameController.Instance.AudioManager.PlaySound(3, 1f);
            _selectedRegion.OpenGame(index);
        }
    }

    /// <summary>
    /// Turns each state list into a list of region names, stores these in the user info and saves
    /// the user data.
    /// </summary>
    void SaveIslandData()
    {
        List<object> regUnblocked = new List<object>();
        foreach (IslandRegion iReg in _regionUnblocked)
        {
            regUnblocked.Add(iReg.name);
        }
        GameController.Instance.UserInfo.RegionUnblocked = regUnblocked;

        List<object> regUnderFire = new List<object>();
        foreach (IslandRegion iReg in _regionUnderFire)
        {
            regUnderFire.Add(iReg.name);
        }
        GameController.Instance.UserInfo.RegionUnderFire = regUnderFire;

        List<object> regUnderMonster = new List<object>();
        foreach (IslandRegion iReg in _regionUnderMonster)
        {
            regUnderMonster.Add(iReg.name);
        }
        GameController.Instance.UserInfo.RegionUnderMonsterAttack = regUnderMonster;

        List<object> regBlocked = new List<object>();
        foreach (IslandRegion iReg in _regionBlocked)
        {
            regBlocked.Add(iReg.name);
        }
        GameController.Instance.UserInfo.RegionBlocked = regBlocked;

        GameController.Instance.persistData.SaveUserJsonData();

        
    }

    public void ExploteRegion()
    {
        this.OnCrisis();
    }

    /// <summary>
    /// Shows particles flying from the given position, adds the amount to the bar (passing capPilar
    /// through) and plays a sound.
    /// </summary>
    public void AddHappiness(int quantity, Vector3 fromPosition, bool capPilar = false)
    {
        hManager.ShowParticles(fromPosition, quantity);
        hManager.Add(quantity, capPilar);
        GameController.Instance.AudioManager.PlaySound(9, 1f);
    }

    /// <summary>
    /// Compares regionId with each region's game value converted to text and returns the first
    /// match, or null if none match.
    /// </summary>
    public IslandRegion GetIslandRegion(string regionId)
    {
        int count = islandRegions.Count;
        for ( int i = 0; i < count; i++)
        {
            if ( islandRegions[i].game.ToString() == regionId )
                return islandRegions[i];
        }

        return null;
    }

    public void ShowRegionDetails(bool show)
    {
        if (_selectedRegion == null)
            return;

        _selectedRegion.ShowRegionDetails(show);
    }

    /// <summary>
    /// regionId must match a region's game value. The region is set to idle and removed from the
    /// fire list, or failing that from the monster list, then added to the unblocked list unless it
    /// is already there.
    /// </summary>
    public void SetRegionOnIdle(string regionId)
    {
        IslandRegion reg = GetIslandRegion( regionId );

        reg.UpdateState( RegionStates.Idle );

        if (_regionUnderFire.Contains(reg))
            _regionUnderFire.Remove(reg);
        else if (_regionUnderMonster.Contains(reg))
            _regionUnderMonster.Remove(reg);

        if (!_regionUnblocked.Contains(reg))
            _regionUnblocked.Add(reg);
    }

    /// <summary>
    /// On quit, the region timer is stored in the game controller and then written to the timer
    /// file.
    /// </summary>
    void OnApplicationQuit()
    {
        GameController.Instance.SaveRegionTimer();
        SaveTimerJsonData();
    }

    /// <summary>
    /// Writes the last region timer under key t and the bar's sadness value under key hR, as JSON,
    /// to rt.txt in the persistent data folder. Any earlier file is overwritten.
    /// </summary>
    public void SaveTimerJsonData()
    {
        DebugUtils.Log("Saving Timer.....");

        string path = Application.persistentDataPath + "/rt.txt";

        Dictionary<string, object> TimerJson = new Dictionary<string, object>();
        TimerJson["t"] = GameController.Instance.LastRegionTimer;
        TimerJson["hR"] = hManager.GetSadnessValue;
        string jsonString = Json.Serialize(TimerJson);

        using (StreamWriter sWriter = new StreamWriter(path, false))
        {
            sWriter.Write(jsonString);
        }
    }

    public void LoadTimerJsonData()
    {
        DebugUtils.Log("Loading Timer.....");
        try
        {
            StreamReader sRead = new StreamReader(Application.persistentDataPath + "/rt.txt");

            string jsonString = sRead.ReadToEnd();
            sRead.Close();
            Dictionary<string, object> TimerJson = (Dictionary<string, object>)Json.Deserialize(jsonString);
            // The timer is restored as a whole number (cast to long) and the sadness as a float.
            GameController.Instance.SetRegionTimer((long)System.Convert.ToDouble(TimerJson["t"]));
            hManager.SetSadness((float)System.Convert.ToDouble(TimerJson["hR"]));
        } 
        catch
        {
        }

    }
}
