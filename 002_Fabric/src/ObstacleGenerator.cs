/*
 * Scrolls a run of obstacle groups from the right edge of the screen to the left and reports how
 * far through the level the player has travelled. Initialize draws a random set of groups into the
 * queue rndGroups and measures the total level length. Update then moves every active group left
 * and recycles the groups that pass the left edge. On a timer, Update also pops the next group
 * from the queue, ending with a special group and lastObstacle when hasSpecialObject is set.
 * Movement is speed times _speedMultiplier, and the Accelerate, Decelerate and turbo coroutines
 * ramp that multiplier over time. Nothing moves until state is enabled by EnableGenerator or
 * StartScrolling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleGenerator : MonoBehaviour {

    const int EASY_LIMIT = 25;
    const int NORMAL_LIMIT = 65;
    const int HARD_LIMIT = 100;

    /// <summary>
    /// Margin in world units kept beyond each screen edge, so groups appear and are recycled off
    /// screen.
    /// </summary>
    public const int START_OFFSET = 15;

    public List<ObstacleGroup> easyObstacles;
    public List<ObstacleGroup> normalObstacles;
    public List<ObstacleGroup> hardObstacles;
    /// <summary>
    /// Working pool that PrepareListOfObstacles draws from; CalculateDifficulty builds it fresh.
    /// </summary>
    List<ObstacleGroup> obstacles;

    public List<ObstacleGroup> specialObjects;
    public ObstacleGroup lastObstacle;

    [HideInInspector]
    public int totalObstacles;
    public int speed;
    public float firstSpawnDelay;
    public float spawingRate;

    public int speedMultiplier;
    [HideInInspector]
    public float timeForSpecial;
    public float distanceBetweenObstacles;
    [HideInInspector]
    public bool hasSpecialObject;

    public float turboSpeedMultiplier = 10;

    public float startAt;

    [HideInInspector]
    public float recycleAt;

    /// <summary>
    /// activeGroups are on screen in spawn order, so the last one is the rightmost. rndGroups is
    /// the queue still to spawn. inactiveGroups records picks, and its oldest entries are handed
    /// back to the pool.
    /// </summary>
    List<ObstacleGroup> activeGroups = new List<ObstacleGroup>(), inactiveGroups = new List<ObstacleGroup>(), rndGroups = new List<ObstacleGroup>();

    /// <summary>
    /// timer counts seconds since the last spawn against rate, which is firstSpawnDelay until the
    /// first Generate and spawingRate after it.
    /// </summary>
    float timer, rate, _specialTimer;
    bool _generateSpecial = false;

    GenericState state;
    float _speedMultiplier, _turboSpeedMultiplier;
    /// <summary>
    /// Set while decelerating and cleared when Accelerate reaches full speed; while it is set,
    /// groups still move but none spawn.
    /// </summary>
    bool _disableTimers;
    int _index, _currentObstacles;
    bool _generate;
    bool _isTurbo;
    // The speed ramp running, Accelerate or the turbo's, which a stop ends.
    Coroutine _ramp;

    public event DistanceTraveled distanceTraveledDelegate;
    public delegate void DistanceTraveled(float f);

    /// <summary>
    /// Order matters: the pool must exist before groups are picked, and the picks must be measured
    /// before the level length is computed. Coins are counted before Generate starts draining
    /// rndGroups. The speed starts full, so Accelerate only ramps after a Decelerate has lowered
    /// it.
    /// </summary>
    public void Initialize()
    {
        roadMapAlreadyDone = 0;
        rate = firstSpawnDelay;
        _speedMultiplier = speedMultiplier;
        _turboSpeedMultiplier = turboSpeedMultiplier;
        _generate = true;
        state = GenericState.Disabled;
        startAt = GetRightSideOfScreen() + START_OFFSET;
        recycleAt = GetLeftSideOfScreen() - START_OFFSET;

        CalculateDifficulty();
        PrepareListOfObstacles();
        CalculateSizeOfLevel();
        GetTotalCoins();
    }

    float totalSizeX = 0;
    void PrepareListOfObstacles() {
        int offsetToUse = 0;
        // A request for more groups than the pool holds is capped, and the level manager's goal
        // value follows the cap.
        if(totalObstacles > obstacles.Count) {
            totalObstacles = obstacles.Count;
            BaseLevelManager.instance.gCondition.value = totalObstacles;
        }
        for (int i = 0; i < totalObstacles; i++) {
            // Draws without replacement from the pool.
            ObstacleGroup group = obstacles[UnityEngine.Random.Range(0, obstacles.Count)];
            obstacles.Remove(group);
            inactiveGroups.Add(group);
            rndGroups.Add(group);
            // Each pick is briefly activated so its bounds and obstacle start positions can be
            // read, then hidden until it spawns.
            group.gameObject.SetActive(true);
            
            totalSizeX += group.GetBounds().size.x;
            group.SetObstaclesInitialPos();
            group.gameObject.SetActive(false);      
            offsetToUse++;
            // After every sixth pick (when offsetToUse reaches 6), the oldest entry in
            // inactiveGroups returns to the pool and may be drawn again, so rndGroups can hold the
            // same group more than once.
            if(offsetToUse > 5) {
                offsetToUse = 0;
                ObstacleGroup emptyGroup = inactiveGroups[0];
                inactiveGroups.Remove(emptyGroup);
                obstacles.Add(emptyGroup);
            }
        }
    }

    float _finalTotalSize = 0;
    /// <summary>
    /// Level length is the summed widths, plus the gaps, plus the distance scrolled during the
    /// first spawn delay, plus the span from the left edge to the spawn point. Without a special
    /// object there is one gap fewer: 10 groups with distanceBetweenObstacles 5 give 45 of gaps,
    /// and 50 with a special object, whose width is also added.
    /// </summary>
    void CalculateSizeOfLevel() {
        if(hasSpecialObject) {
            specialObjects[0].gameObject.SetActive(true);
            totalSizeX += specialObjects[0].GetBounds().size.x;
            _finalTotalSize = totalSizeX + (totalObstacles * distanceBetweenObstacles) + (firstSpawnDelay * speed) + (startAt - GetLeftSideOfScreen());
            specialObjects[0].gameObject.SetActive(false);
        } else {
            _finalTotalSize = totalSizeX + ((totalObstacles - 1) * distanceBetweenObstacles) + (firstSpawnDelay * speed) + (startAt - GetLeftSideOfScreen());
        }
    }
    int level_totalCoins;
    void GetTotalCoins() {
        // Adds the coin count of each queued group, counting a repeated group once per entry.
        for(int i = 0, j = rndGroups.Count; i < j; i++) {
            level_totalCoins += rndGroups[i].GetCoinsQty();
        }
    }

    /// <summary>
    /// Depth is the negated camera z, which reaches the z = 0 plane for a camera looking along +z.
    /// Viewport x of 1 here and 0 in GetLeftSideOfScreen give the right and left edges in world x.
    /// </summary>
    public float GetRightSideOfScreen() {
        Camera c = null;
        if (c == null) {
            c = Camera.main;
        }

        Vector3 viewportPoint = new Vector3(1, 0, c.transform.position.z * -1);
        Vector3 screenPoint = c.ViewportToScreenPoint(viewportPoint);
        Vector3 worldPos = c.ScreenToWorldPoint(screenPoint);

        return worldPos.x;
    }

    public float GetLeftSideOfScreen() {
        Camera c = null;
        if (c == null) {
            c = Camera.main; 
        }

        Vector3 viewportPoint = new Vector3(0, 0, c.transform.position.z * -1);
        Vector3 screenPoint = c.ViewportToScreenPoint(viewportPoint);
        Vector3 worldPos = c.ScreenToWorldPoint(screenPoint);

        return worldPos.x;
    }

    public void EnableGenerator() {
        state = GenericState.Enabled;
    }

    public void DisableGenerator() {
        state = GenericState.Disabled;
    }

    /// <summary>
    /// Disabling the component stops Update, so no group moves or spawns; each active group also
    /// pauses its own obstacles.
    /// </summary>
    public void Pause() {
        enabled = false;
        int totalActive = activeGroups.Count;
        for (int i = 0; i < totalActive; i++) {
            activeGroups[i].Pause();
        }
    }

    public void Resume() {
        enabled = true;
        int totalActive = activeGroups.Count;
        for (int i = 0; i < totalActive; i++) {
            activeGroups[i].Resume();
        }
    }

    /// <summary>
    /// Name of the oldest entry in inactiveGroups; this throws when the list is empty.
    /// </summary>
    public string ObstacleName {
        get {
            return inactiveGroups[0].name;
        }
    }

    public void StopScrolling(bool forceStop, Action _callback) {
        // A ramp still running would fight the deceleration.
        if (_ramp != null) {
            StopCoroutine(_ramp);
        }
        StartCoroutine(Decelerate(forceStop, _callback));
    }

    public void StartScrolling() {
        // Kept so that StopScrolling can stop this ramp.
        _ramp = StartCoroutine(Accelerate());
    }

    public void StartTurboSpeed() {
        Debug.Log("START TURBO!!!..." );
        _isTurbo = true;
        _ramp = StartCoroutine(AccelerateTurbo());
    }

    /// <summary>
    /// Only clears the flag; AccelerateTurbo checks it each frame and, if it is still ramping,
    /// drops the factor back to 1.
    /// </summary>
    public void EndTurboSpeed() {
        _isTurbo = false;
    }

    /// <summary>
    /// The factor starts at 1 and grows by 2 per second up to turboSpeedMultiplier, so with the
    /// default of 10 the peak is reached after 4.5 seconds. The speed multiplier becomes
    /// speedMultiplier times the factor.
    /// </summary>
    IEnumerator AccelerateTurbo() {
        _turboSpeedMultiplier = 1;
        while (_turboSpeedMultiplier < turboSpeedMultiplier && _isTurbo) {
            _turboSpeedMultiplier += (2) * Time.deltaTime; //2 == acceleration
            _speedMultiplier = speedMultiplier * _turboSpeedMultiplier;
            Debug.Log("START TURBO INCREASING!!!!!!..." + (_speedMultiplier));
            yield return null;
        }

        // A ramp ended by EndTurboSpeed restores the base speed, while one that reached the top is
        // clamped to the top exactly.
        if(_isTurbo) {
            _turboSpeedMultiplier = turboSpeedMultiplier;
        } else {
            _turboSpeedMultiplier = 1;
        }

        _speedMultiplier = speedMultiplier * _turboSpeedMultiplier;
    }

    /// <summary>
    /// Lowers the turbo factor by 2 per second down to 0, then restores the base speed multiplier.
    /// </summary>
    IEnumerator DecelerateTurbo() {
        while (_turboSpeedMultiplier > 0) {
            _turboSpeedMultiplier -= 2 * Time.deltaTime; //2 == acceleration
            yield return null;
        }
        Debug.Log("END TURBO DECREASED!!!..."+ (_speedMultiplier));
        _turboSpeedMultiplier = 0;
        _speedMultiplier = speedMultiplier;
    }

    /// <summary>
    /// Raises _speedMultiplier by 1 per second, so going from 0 to a speedMultiplier of 3 takes 3
    /// seconds; spawning resumes only once full speed is reached.
    /// </summary>
    IEnumerator Accelerate() {
        state = GenericState.Enabled;
        while (_speedMultiplier < speedMultiplier) {
            _speedMultiplier += 1 * Time.deltaTime;
            yield return null;
        }

        _disableTimers = false;
        _speedMultiplier = speedMultiplier;
    }

    /// <summary>
    /// Spawning stops at once. With forceStop the speed drops to 0 in the same frame and the loop
    /// is skipped; otherwise it falls by 1 per second. Only at zero is the generator disabled and
    /// the callback run.
    /// </summary>
    IEnumerator Decelerate(bool forceStop, Action _callback) {
        _disableTimers = true;
        if (forceStop) {
            _speedMultiplier = 0;
        }
        while (_speedMultiplier > 0) {
            _speedMultiplier -= 1 * Time.deltaTime;
            yield return null;
        }

        state = GenericState.Disabled;
        _speedMultiplier = 0;
        if (_callback != null) {
            _callback();
        }
    }

    void Update() {
        if (state == GenericState.Disabled) {
            return;
        }

        int totalActive = activeGroups.Count;
        _index = 0;

        // Distance grows by the same amount each group moves this frame, and listeners receive it
        // as a fraction of _finalTotalSize.
        roadMapAlreadyDone += Time.deltaTime * speed * _speedMultiplier;
        if (distanceTraveledDelegate != null) {
            distanceTraveledDelegate(roadMapAlreadyDone / _finalTotalSize);
        }

        // totalActive is read before the loop, so the loop runs once per group that was active. A
        // recycled group is removed from the list, so _index stays put and the next group slides
        // into that slot.
        for (int i = 0; i < totalActive; i++) {
            activeGroups[_index].transform.position -= Vector3.right * Time.deltaTime * speed * _speedMultiplier; //SPEED

            if (activeGroups[_index].GetEndOfObstacle().position.x <= recycleAt) {
                RecycleObject(activeGroups[_index]);
            } else {
                _index++;
            }
        }

        if(_disableTimers) {
            return;
        }

        if(!_generate) {
            return;
        }

        if (timer < rate) {
            timer += Time.deltaTime;
        } else {
            // When the queue is empty the special group is created; CreateFinalStand clears
            // _generate, so this happens only once.
            if(rndGroups.Count > 0) {
                Generate();
                _currentObstacles++;
                timer = 0;
            } else {
                if(hasSpecialObject) {
                    CreateFinalStand();
                }
            }
        }
    }

    public float GetSpeedMultiplier() {
        return _speedMultiplier;
    }

    public int GetActiveGroups {
        get {
            return activeGroups.Count;
        }
    }

    /// <summary>
    /// Takes the front of the queue, whose order was randomised in PrepareListOfObstacles, and
    /// places it after the last active group before showing it.
    /// </summary>
    public void Generate() {
        // Only the first spawn waits firstSpawnDelay; later spawns wait spawingRate.
        rate = spawingRate;

        ObstacleGroup group = rndGroups[0];
        PositionObstacle(group);
        group.gameObject.SetActive(true);
        group.ResetGroup();
        rndGroups.Remove(group);
        activeGroups.Add(group);
    }

    public void CreateFinalStand() {
        _generate = false;
        ObstacleGroup group = specialObjects[UnityEngine.Random.Range(0, specialObjects.Count)];
        // If the chosen special group is already active, nothing spawns, and _generate stays
        // false.
        if(!activeGroups.Contains(group)) {
            PositionObstacle(group);
            group.gameObject.SetActive(true);
            group.ResetGroup();
            activeGroups.Add(group);

            // lastObstacle is placed one gap after the special group's end and joins activeGroups,
            // so it scrolls and is recycled like the others.
            if(lastObstacle != null) {
                lastObstacle.gameObject.SetActive(true);
                lastObstacle.transform.position = new Vector3(activeGroups[activeGroups.Count - 1].GetEndOfObstacle().position.x + distanceBetweenObstacles, lastObstacle.transform.position.y, lastObstacle.transform.position.z);
                activeGroups.Add(lastObstacle);
            }
        } else {
            Debug.Log("Special Object is already on List");
        }
    }

    /// <summary>
    /// Each group starts distanceBetweenObstacles after the end marker of the rightmost active
    /// group, or at startAt when no group is active; y and z are kept.
    /// </summary>
    void PositionObstacle(ObstacleGroup group) {
        if (activeGroups.Count > 0) {
            group.transform.position = new Vector3(activeGroups[activeGroups.Count - 1].GetEndOfObstacle().position.x + distanceBetweenObstacles, group.transform.position.y, group.transform.position.z);
        } else {
            group.transform.position = new Vector3(startAt, group.transform.position.y, group.transform.position.z);
        }
    }

    /// <summary>
    /// Recycled groups are hidden and reset but not put back into rndGroups, and the level manager
    /// is told that one more obstacle has passed.
    /// </summary>
    void RecycleObject(ObstacleGroup group) {
        activeGroups.Remove(group);
        group.gameObject.SetActive(false);
        group.ResetGroup();
        BaseLevelManager.instance.ObstacleQty(1);
    }
    
    void CalculateDifficulty() {
        // A new list, so the picks removed from it later leave normalObstacles unchanged; only
        // normalObstacles feed the pool, because FilterCoinsObstacles returns its list as given.
        obstacles = new List<ObstacleGroup>();
        obstacles.AddRange(FilterCoinsObstacles(hasSpecialObject, normalObstacles));
        Debug.Log("User Level Difficulty is: " + GameController.Instance.UserInfo.LevelDifficulty);
    }
    float roadMapAlreadyDone;
    /// <summary>
    /// Same fraction that Update reports to listeners.
    /// </summary>
    public float GetDistanceTraveledDelegate() {
        return roadMapAlreadyDone / _finalTotalSize;
    }

    List<ObstacleGroup> FilterCoinsObstacles(bool useBoos, List<ObstacleGroup> difficultList) {
        return difficultList;
    }

    public int LevelTotalCoins {
        get {
            return level_totalCoins;
        }
    }

    /// <summary>
    /// Rebuilds each group's obstacle array from its children, across all three difficulty lists.
    /// </summary>
    public void RefillAllObstaclesAndCoins() {
        int count = easyObstacles.Count;
        for (int i = 0; i < count; i++) {
            easyObstacles[i].FindObstacles();
        }
        
        count = normalObstacles.Count;
        for (int i = 0; i < count; i++) {
            normalObstacles[i].FindObstacles();
        }

        count = hardObstacles.Count;
        for (int i = 0; i < count; i++) {
            hardObstacles[i].FindObstacles();
        }
    }
}
