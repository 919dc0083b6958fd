using UnityEngine;

/// <summary>
/// Where a boss attack lands in an obstacle group. Once the group has scrolled onto the screen
/// and the level has a boss, the shadow shows and the boss attacks; the alert obstacle shows only
/// when the attack lands. A reset hides both again.
/// </summary>
public class AlertAnimation : BaseObstacle
{
    public ObstacleAlert alertObstacle;
    public GameObject shadow;

    private Collider[] _alertColliders;
    private bool _attacked;

    public override void Init()
    {
        base.Init();
        _alertColliders = alertObstacle.GetComponentsInChildren<Collider>(true);
    }

    public override void Reset()
    {
        base.Reset();
        _attacked = false;
        shadow.SetActive(false);
        ShowAlertObstacle(false);
    }

    void Update()
    {
        if (_attacked || BaseLevelManager.instance.isPaused || !BaseLevelManager.instance.UseBoss)
        {
            return;
        }

        if (transform.position.x <= BaseLevelManager.instance.levelGenerator.GetRightSideOfScreen())
        {
            _attacked = true;
            shadow.SetActive(true);
            BaseLevelManager.instance.boss.Attack(this);
        }
    }

    public Vector3 GetShadowPos()
    {
        return shadow.transform.position;
    }

    public void ActivateAlertObstacle()
    {
        shadow.SetActive(false);
        ShowAlertObstacle(true);
    }

    void ShowAlertObstacle(bool show)
    {
        alertObstacle._myRenderer.enabled = show;
        for (int i = 0; i < _alertColliders.Length; i++)
        {
            _alertColliders[i].enabled = show;
        }
    }
}
