using UnityEngine;

public class CoinAnimator : MonoBehaviour {

	private Animator _anim;

	// Use this for initialization
	void Start () {
	
		_anim = gameObject.GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {
	
		// Keys are checked separately, so several triggers can fire in one frame.
		if (Input.GetKeyDown(KeyCode.C)) {
			_anim.SetTrigger("Collected");
		}
		if (Input.GetKeyDown(KeyCode.I)) {
			_anim.SetTrigger("Idle");
		}
		if (Input.GetKeyDown(KeyCode.R)) {
			_anim.SetTrigger("Restart");
		}

	}
}
