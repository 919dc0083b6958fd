/*
 * Empty MonoBehaviour that declares no members of its own.
 */
using UnityEngine;

namespace Fabric.Internal
{
	public class FabricInit : MonoBehaviour
	{
	}
}
