/*
 * Make always returns the Android implementation; the base Initialize only logs that it is
 * unimplemented and returns an empty list.
 */
using UnityEngine;
namespace Fabric.Runtime.Internal
{
	internal class Impl
	{
		protected const string Name = "Fabric";

		public static Impl Make()
		{
			return new AndroidImpl();
		}

		public virtual string Initialize()
		{
			global::Fabric.Internal.Runtime.Utils.Log(Name, "Method Initialize () is unimplemented on this platform");
			return string.Empty;
		}
	}
}
