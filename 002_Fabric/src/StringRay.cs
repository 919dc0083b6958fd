/*
 * A fish that also drives the animation manager on its object: it fires the Swim trigger when
 * swimming turns on, and pauses and resumes the animation along with the fish.
 */
using UnityEngine;

public class StringRay : Fish
{
	private AnimationManager _anim;
	
	public override void Initialize (int offset)
	{
		// Initialize must run before the other overrides, since they use this reference.
		_anim = GetComponent<AnimationManager>();
		base.Initialize(offset);
	}
	
	public override void Swimming(bool b)
	{
		base.Swimming(b);
		if(b)
		{
			_anim.PlayTrigger("Swim");
		}
	}
	
	public override void OnPause()
	{
		base.OnPause();
		_anim.Pause();
	}
	
	public override void OnResume()
	{
		base.OnResume();
		_anim.Resume();
	}
}
