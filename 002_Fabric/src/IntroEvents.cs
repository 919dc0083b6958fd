/*
 * Relays intro animation events. Each ExecuteV method fires the "Play" trigger on one of six
 * animators, and AnimationEnded tells the intro screen that the sequence is over.
 */
using UnityEngine;

public class IntroEvents : MonoBehaviour 
{
	public ScreenIntroAnimated sIntro;
	public Animator v01;
	public Animator v02;
	public Animator v03;
	public Animator v04;
	public Animator v05;
	public Animator v06;

	public void ExecuteV01()
	{
		v01.SetTrigger ("Play");
	}
	public void ExecuteV02()
	{
		v02.SetTrigger ("Play");
	}
	public void ExecuteV03()
	{
		v03.SetTrigger ("Play");
	}
	public void ExecuteV04()
	{
		v04.SetTrigger ("Play");
	}
	public void ExecuteV05()
	{
		v05.SetTrigger ("Play");
	}
	public void ExecuteV06()
	{
		v06.SetTrigger ("Play");
	}

	public void AnimationEnded()
	{
		sIntro.IntroEnded ();
	}
}
