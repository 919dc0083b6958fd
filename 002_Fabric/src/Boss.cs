/*
 * Base for bosses: it holds animation names set in the inspector, and its Init and Animate hooks
 * do nothing unless a subclass overrides them.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
	public string initAnimation;
	public string idleAnimation;
	public string movingAnimation;
	public string endAnimation;
	public string collideAnimation;
	public virtual void Init()
	{
	}

	public virtual void Animate(string animationName)
	{
	}
}
