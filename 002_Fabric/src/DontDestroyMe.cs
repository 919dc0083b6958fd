using UnityEngine;

/// <summary>
/// Keeps its object alive across scene loads, as the game's persistent objects
/// ("USM_GameController", "USM_InternetAccess") need.
/// </summary>
public class DontDestroyMe : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
