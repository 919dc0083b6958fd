/*
 * Checks internet access by fetching a web page and passing true to the callback only when the
 * request ends without an error. A five-second timer calls StopChecking, which cancels the request
 * and reports false instead. Instance creates its host object on first use.
 */
using System;
using System.Collections;
using UnityEngine;

public class InternetAccess : MonoBehaviour
{   
	static InternetAccess _instance;   
	static GameObject _instanceObject;
	
	public static InternetAccess Instance
	{
		get
		{        
			if(_instance==null && _instanceObject==null)
			{            
				_instanceObject = new GameObject("USM_InternetAccess");
				_instance = _instanceObject.AddComponent<InternetAccess>();
				_instanceObject.AddComponent<DontDestroyMe>();
			}
			return _instance;
		}
	}

	System.Action<bool> _conectionCallback;
	Timer _timer;

	public void CheckConnection(System.Action<bool> isConnected )
	{
		_conectionCallback = isConnected;
		_timer = TimerManager.Instance.CreatTimer (5f, StopChecking);
		StartCoroutine(checkInternetConnection(isConnected));

	}
	
	IEnumerator checkInternetConnection(Action<bool> action)
	{
		WWW www = new WWW("https://google.com");
		yield return www;
		_timer.Destroy ();
		if(www.error != null) 
		{
			action (false);
		}
		else 
		{
			action (true);
		}
	}

	void StopChecking()
	{
		// Stopping the coroutine first keeps the request from reporting a result after the timeout
		// already has.
		StopAllCoroutines ();

		if (_conectionCallback != null) {
			_conectionCallback (false);
		}
	}
}
