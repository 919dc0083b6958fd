/*
 * Wraps one chunk of a level: it holds the chunk's BaseObstacle children and a child BoundsCheck
 * that gives the chunk's width and end marker. Init, reset, pause and resume calls are passed on
 * to every obstacle. The generator uses the bounds to measure and space chunks, and uses the coin
 * count to total a level's coins.
 */
using UnityEngine;

public class ObstacleGroup : MonoBehaviour {

    public BaseObstacle[] objects;
    public Coins_Qty coinsQty;

    public bool isSpecial;

    BoundsCheck bounds;

    void Awake() {
        bounds = GetComponentInChildren<BoundsCheck>();
        if (bounds == null) {
            Debug.Log(name + " Does not have BoundsCheck");
        }
        bounds.CalculateBounds();
    }

    public void CalculateBounds() {
        bounds = GetComponentInChildren<BoundsCheck>();
        bounds.CalculateBounds();
    }

    /// <summary>
    /// Looks up the child BoundsCheck when none is cached yet.
    /// </summary>
    public Bounds GetBounds() {
        if(bounds == null) {
            bounds = GetComponentInChildren<BoundsCheck>();
        }

        if(bounds == null) {
            Debug.Log(name + " Boudns is Null");
        }
        return bounds.GetBounds();
    }

    public void ResetGroup() {
        // Skips when objects was never filled; Pause, Resume, SetObstaclesInitialPos and
        // GetCoinsQty expect FindObstacles or the Inspector to have filled it.
        if(objects == null) {
            return;
        }
        int count = objects.Length;
        for (int i = 0; i < count; i++) {
            objects[i].Reset();
        }
    }

    /// <summary>
    /// Uses the cached BoundsCheck, so Awake or GetBounds must have run first.
    /// </summary>
    public Transform GetEndOfObstacle() {
        return bounds.GetEndOfObstacle().transform;
    }

    public void FindObstacles() {
        objects = GetComponentsInChildren<BaseObstacle>();
    }

    public void Pause() {
        int totalObjects = objects.Length;
        for (int i = 0; i < totalObjects; i++) {
            objects[i].Pause();
        }
    }

    public void Resume() {
        int totalObjects = objects.Length;
        for (int i = 0; i < totalObjects; i++) {
            objects[i].Resume();
        }
    }

    public void SetObstaclesInitialPos() {
        int count = objects.Length;
        for (int i = 0; i < count; i++) {
            objects[i].Init();
        }
    }

    public int GetCoinsQty() {
        int qty = 0;
        for(int i = 0; i < objects.Length; i++) {
            if(objects[i].oType == Obstacle_Type.COIN) {
                qty++;
            }
        }

        return qty;
    }
}
