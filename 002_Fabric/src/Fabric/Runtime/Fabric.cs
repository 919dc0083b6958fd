/*
 * The platform implementation returns a comma-separated list of "Class.Method" names, and each
 * name is resolved by reflection, instantiated and invoked; an empty or null list starts nothing.
 */
using System;
using System.Reflection;
using Fabric.Runtime.Internal;
using UnityEngine;

namespace Fabric.Runtime
{
	public class Fabric
	{
		private static readonly Impl impl;

		static Fabric()
		{
			impl = Impl.Make();
		}

		public static void Initialize()
		{
			string kitList = impl.Initialize();
			if (String.IsNullOrEmpty(kitList)) {
				return;
			}

			string[] kitMethods = kitList.Split(new char[] {','});
			foreach (string kitMethod in kitMethods) {
				Initialize(kitMethod);
			}
		}

		internal static void Initialize(string kitMethod)
		{

			// The split is at the last dot, so "A.B.Init" gives class "A.B" and method "Init";
			// with no dot, Substring(0, -1) throws.
			int index = kitMethod.LastIndexOf('.');
			string className = kitMethod.Substring(0, index);
			string methodName = kitMethod.Substring(index + 1);

			Type t = Type.GetType(className);
			if (t == null) {
				return;
			}
			MethodInfo method = t.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			// ScriptableObject types must come from CreateInstance; other types need a
			// parameterless constructor for Activator.
			object instance = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : Activator.CreateInstance(t);
			if (instance == null) {
				return;
			}
			method.Invoke(instance, new object[] {});
		}
	}
}
