/*
 * Scrolls the renderer's main texture along y at 0.25 units per second, one full tile every 4
 * seconds, while enabled. Init turns it off and Reset turns it on; destroy, pause and resume do
 * nothing.
 */
using UnityEngine;
using System;

public class ObstacleTilingFX : ObstacleAnimation {

    public Renderer myRenderer;

    float _timer;
    Vector2 _offset;

    float _tileSpeed = 0.25f;

    public override void Init(GameObject obstacle) {
        base.Init(obstacle);
        _offset = Vector2.zero;
        enabled = false;
    }

    public override void OnDestroyObstacle(Action callback) {
    }

    void End() {
        enabled = false;
    }

    void Update() {
        _offset.y -= Time.deltaTime * _tileSpeed;
        myRenderer.material.SetTextureOffset("_MainTex", _offset);
    }

    public override void OnPause() {

    }

    public override void OnResume() {

    }

    public override void Reset() {
        enabled = true;
    }
}
