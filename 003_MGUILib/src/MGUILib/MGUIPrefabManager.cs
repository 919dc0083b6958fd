/*
 * Component that removes its whole GameObject as soon as it wakes.
 */
using UnityEngine;

namespace MGUILib{
	public class MGUIPrefabManager : MonoBehaviour {
		void Awake(){
			// Destroys the GameObject with its children, unlike the other classes here, which
			// destroy only themselves.
			Destroy(gameObject);
		}
	}
}
