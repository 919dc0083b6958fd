/*
 * First screen of the app. Reading parameters starts analytics and caches ads, and once the screen
 * is ready StartSplash loads the animated intro scene straight away. CheckPurchaserAvailable and
 * PurchaserInitialization form a connection-dependent route that also ends in NextScene. With a
 * connection and purchasing not yet set up, the loader shows until the initialization callback
 * hides it.
 */
using UnityEngine;

public class ScreenSplash : BaseScreen
{
	public GameObject loader;

	private bool showSplash;

    #region Screen_Events
    /// <summary>
    /// Optionality to read the parameters passed in the "ScreenManager"
    /// via "GoToScreen" or "OpenPopUp" lifting it in all OnCanvas screens
    /// and subscreens
    /// </summary>
    protected override void OnReadingParameters(object data)
	{
        // Analytics and ad caching start on the earliest lifecycle step, before the scene change
        // that OnReady triggers.
        AnalyticsManager.Instance.Initialize();
        ChartboostMediator.CacheAds();
		base.OnReadingParameters(data);

    }

    protected override void OnPreparing()
	{
		base.OnPreparing();
	}

    protected override void OnRegisteringButtons()
	{
		base.OnRegisteringButtons();
	}

	protected override void OnReady()
	{
		base.OnReady();
		// This runs after base.OnReady, so the ready step finishes before the scene load begins.
		StartSplash();
	}

	

    #endregion
    #region CustomMethods
    private void StartSplash()
	{	
		NextScene();
	}


	private void CheckPurchaserAvailable(bool isConnected)
	{
		if(isConnected == true)
		{
			DebugUtils.Log("User has internet connection");
			// If purchasing is already initialized, this connected branch does nothing further and
			// never reaches NextScene.
			if(!Purchaser.Instance.IsInitialized())
			{
				loader.SetActive(true);
				DebugUtils.Log("Initializing Unity IAP Plugin...");
				Purchaser.Instance.InitializePurchasing(PurchaserInitialization);
			}
		}
		else
		{
			loader.SetActive(false);
			DebugUtils.Log("User has not internet. Skipping Unity IAP Initialization...");
			NextScene();
		}
	}

	private void PurchaserInitialization(bool initialized)
	{
		loader.SetActive(false);
		DebugUtils.Log("Unity IAP Initialized? "+initialized);
		DebugUtils.Log("Changing Scene...");
		NextScene();
	}

	private void NextScene()
	{
		GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.INTRO_ANIMATED, ScreenIds.RESOURCES_SCREENS.INTRO_ANIMATED);
	}
    #endregion
}
