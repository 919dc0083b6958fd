/*
 * A boss projectile that stays hidden until thrown. Throw shows it at a start point and moves it
 * at a fixed speed to the alert's shadow position through LerpManager. When the move ends, it
 * activates the alert obstacle and hides itself again.
 */
using UnityEngine;

public class BossBullet : MonoBehaviour 
{
	public Renderer rend;
	public Collider col;
	private AlertAnimation _obstacle;
	private Vector3 _initialPos;
	public void Init()
	{
		rend.enabled = false;
		col.enabled = false;
		enabled = false;
	}
	
	public void Throw(Vector3 pos, AlertAnimation aa)
	{	
		_obstacle = aa;
		_initialPos = pos;
		transform.position = _initialPos;
		rend.enabled = true;
		col.enabled = true;
		enabled = true;
		LerpManager.Instance.CreateLerpWithFixedSpeed(transform.gameObject, _initialPos, _obstacle.GetShadowPos(),0.15f,LerpEnd,null);
	}

	private void LerpEnd()
	{
		_obstacle.ActivateAlertObstacle();
		rend.enabled = false;
		col.enabled = false;
		enabled = false;
	}

}
