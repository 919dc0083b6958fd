/*
 * Writes a debug message to Android's log through android.util.Log.d, using the kit name as the
 * tag.
 */
using UnityEngine;

namespace Fabric.Internal.Runtime
{
	public static class Utils
	{
		public static void Log(string kit, string message)
		{
			var alog = new AndroidJavaClass("android.util.Log");
			alog.CallStatic<int>("d", kit, message);
		}
	}
}
