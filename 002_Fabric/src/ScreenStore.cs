/*
 * Store pop-up for a premium unlock. When the screen is ready, a non-premium user triggers a
 * connection check. With a connection, purchasing is initialized if needed; without one, an error
 * pop-up opens whose callback closes the store. Buy and restore both show the loading overlay.
 * Their success handlers mark the user premium, show a result pop-up that closes the store, unlock
 * regions and save. Failures show the error text in a pop-up whose callback does nothing, so the
 * store stays open for another try. Each callback hides the loading overlay first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;


public class ScreenStore: BaseScreen
{
	internal static string kProductIDNonConsumable = "com.telbera.matchbox.inapp.fullversion";

	#region STORE_COMPONENTS
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	#endregion
	/// <summary>
	/// When set, the buy button skips the purchaser and goes straight to the success path.
	/// </summary>
	public bool forceBuy;
	public Button btnBuy;
	public Button btnRestore;
	public Button btnClose;
	public GameObject buttons;
	public GameObject textDescription;
	public GameObject alreadyBought;
	public GameObject loading;

    #region Screen_Events
    /// <summary>
    /// Optionality to read the parameters passed in the "ScreenManager"
    /// via "GoToScreen" or "OpenPopUp" lifting it in all OnCanvas screens
    /// and subscreens
    /// </summary>
    protected override void OnReadingParameters(object data)
	{
		AnalyticsManager.Instance.LogCustomEvent("screen_store");
		base.OnReadingParameters(data);
	}

	protected override void OnPreparing()
	{
		loading.SetActive(false);
		// Premium users see the already-bought panel instead of the buttons and description.
		buttons.SetActive(!GameController.Instance.UserInfo.IsPremium);
		textDescription.SetActive(!GameController.Instance.UserInfo.IsPremium);
		alreadyBought.SetActive( GameController.Instance.UserInfo.IsPremium);

		// The restore button is hidden on WebGL. There, initialization is given OnRestoreSuccess
		// instead (see CheckPurchaserAvailable).
		if(Application.platform == RuntimePlatform.WebGLPlayer) 
		{
			btnRestore.gameObject.SetActive(false);
		}
		
		base.OnPreparing();
	}

	protected override void OnRegisteringButtons()
	{
		RegisterButton(btnBuy, PurchaseButton);
		RegisterButton(btnRestore, RestorePurchases);
		RegisterButton(btnClose, CloseStore);
		base.OnRegisteringButtons();
	}

	protected override void OnReady()
	{
		if(!GameController.Instance.UserInfo.IsPremium)
		{
			DebugUtils.Log("User is not Premium. Checking Internet Connection...");
			loading.SetActive(true);
			// Loading stays visible until CheckPurchaserAvailable answers.
			InternetAccess.Instance.CheckConnection(CheckPurchaserAvailable);
		}
		else
		{
			DebugUtils.Log("User is Premium. Nothing to do.");
		}
		base.OnReady();
	}

    #endregion
    #region CustomMethods
    private void CheckPurchaserAvailable(bool isConnected)
	{
		// The overlay is hidden first and shown again only if initialization starts, so an
		// already-initialized purchaser just clears it.
		loading.SetActive(false);
		if(isConnected == true)
		{
			DebugUtils.Log("User has internet connection");
			if(!Purchaser.Instance.IsInitialized())
			{
				DebugUtils.Log("Initializing Unity IAP Plugin...");
				loading.SetActive(true);

				if(Application.platform == RuntimePlatform.WebGLPlayer) 
				{
					// On WebGL, OnRestoreSuccess goes to initialization as a second callback. This
					// is its only route there, since the restore button is hidden.
					Purchaser.Instance.InitializePurchasing(PurchaseAvailable,OnRestoreSuccess);
				}
				else
				{
					Purchaser.Instance.InitializePurchasing(PurchaseAvailable);
				}
			}
		}
		else
		{
			DebugUtils.Log("User has not internet. Skipping Unity IAP Initialization...");
			// CloseStore is the pop-up's callback, so dismissing the no-connection message closes
			// the store too.
			PopUpData newData = new PopUpData(CloseStore, "nconnection");
			OpenPopUp(ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP,newData);
		}
	}

	private void PurchaseAvailable(bool available)
	{
		loading.SetActive(false);
		DebugUtils.Log("Unity IAP Initialized? "+available);
		// When initialization succeeds, the store stays open for buying. On failure, the pop-up's
		// callback closes the store as well.
		if(!available)
		{
			PopUpData newData = new PopUpData(CloseStore, "pfailed");
			OpenPopUp(ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP,newData);
		}
	}

	private void CloseStore()
	{
		ClosePopUp();
	}
		
	public void PurchaseButton()
	{
		loading.SetActive(true);
		AnalyticsManager.Instance.LogCustomEvent("screen_store_clickPurchase");
		DebugUtils.Log("Purchasing Game.........");
		if(!forceBuy)
		{
			Purchaser.Instance.BuyNonConsumable(OnPurchaseSuccess, OnPurchaseFailed);
		}
		else
		{
			OnPurchaseSuccess();
		}
	}

	private void RestorePurchases()
	{
		loading.SetActive(true);
		DebugUtils.Log("Restoring Purchases.........");
		AnalyticsManager.Instance.LogCustomEvent("screen_store_clickRestore");
		Purchaser.Instance.RestorePurchases(OnRestoreSuccess,OnRestoreFailed);
	}

	private void OnPurchaseSuccess()
	{
		loading.SetActive(false);
		DebugUtils.Log("Purchase Success!");
		// Premium is set before the result pop-up opens. AvailablePremiumFeatures then unlocks
		// regions and saves.
		GameController.Instance.UserInfo.MakePremium(true);
		PopUpData newData = new PopUpData(CloseStore, "psuccess");
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP, newData);
		AvailablePremiumFeatures();
	}

	private void OnPurchaseFailed(string error)
	{
		loading.SetActive(false);
		DebugUtils.Log("Purchase Failed! "+error);
		AnalyticsManager.Instance.LogCustomEvent("screen_store_purchaseFailed");
		// VoidMethod as the callback means closing this error pop-up leaves the store open.
		PopUpData newData = new PopUpData(VoidMethod, error);
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP, newData);
	}

	private void OnRestoreSuccess()
	{
		loading.SetActive(false);
		DebugUtils.Log("Restore Success!");
		GameController.Instance.UserInfo.MakePremium(true);
		PopUpData newData = new PopUpData(CloseStore, "rsuccess");
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP, newData);
		AnalyticsManager.Instance.LogCustomEvent("screen_store_restoreSuccess");
		AvailablePremiumFeatures();
	}

	private void OnRestoreFailed(string error)
	{
		loading.SetActive(false);
		DebugUtils.Log("Restore Failed! "+error);
		PopUpData newData = new PopUpData(VoidMethod, error);
		OpenPopUp(ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP, newData);
		AnalyticsManager.Instance.LogCustomEvent("screen_store_restoreFailed");
	}

	private void VoidMethod()
	{

	}

	/// <summary>
	/// Shared by purchase and restore success, so the purchase-success event is logged in both
	/// cases. Saving comes after the unlock so the unlocked regions are stored.
	/// </summary>
	private void AvailablePremiumFeatures()
	{
		AnalyticsManager.Instance.LogCustomEvent("screen_store_purchaseSuccess");
		IslandB.instance.UnlockAllPosibleRegions();
		GameController.Instance.persistData.SaveUserJsonData();
	}
	#endregion
}
