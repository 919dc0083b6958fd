/*
 * Wraps Unity logging so messages print only while m_IsDebug is set; Assert also throws on a false
 * condition then, and does nothing otherwise.
 */
using UnityEngine;
using System;

public class DebugUtils
{
	public static bool m_IsDebug = false;
	
	public static void Log(string log)
	{
		if(m_IsDebug)
			Debug.Log(log);
	}
	
	public static void LogWarning(string log)
	{
		if(m_IsDebug)
			Debug.LogWarning(log);
	}
	
	public static void LogError(string log)
	{
		if(m_IsDebug)
			Debug.LogError(log);
	}
	
	public static void Assert(bool condition, string message = "")
	{
		if(m_IsDebug && condition == false)
		{
			Debug.Log("ASSERT: " + message);
			throw new Exception(message);
		}
	}
}
