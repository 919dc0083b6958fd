/*
 * Empty MonoBehaviour component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace MGUILib{
	public class MGUIPrefabContainer : MonoBehaviour {
	}
}
