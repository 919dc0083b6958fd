using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Purchaser.
/// The game's wrapper of Unity IAP for its one product, the full version that ScreenStore names,
/// bought once. It answers through the callbacks the store screen gives it; the store screen makes
/// the player premium on success. The error strings it passes on are localisation keys.
/// </summary>
public class Purchaser : IStoreListener
{
	#region Constants
	private const string PURCHASE_FAILED = "pfailed";
	private const string RESTORE_FAILED = "rfailed";
	#endregion Constants

	#region Attributes
	private static Purchaser _instance;

	private IStoreController _storeController;
	private IExtensionProvider _storeExtensionProvider;

	private Action<bool> _onInitialized;
	private Action _onRestoreSuccess;
	private Action _onPurchaseSuccess;
	private Action<string> _onPurchaseFailed;
	#endregion Attributes

	/// <summary>
	/// The instance, made on first use.
	/// </summary>
	public static Purchaser Instance {
		get {
			if (_instance == null) {
				_instance = new Purchaser ();
			}
			return _instance;
		}
	}

	#region Initialization
	public bool IsInitialized ()
	{
		return _storeController != null && _storeExtensionProvider != null;
	}

	/// <summary>
	/// Connects to the store with the full version as its product.
	/// </summary>
	/// <param name="onInitialized">Told whether the store is ready.</param>
	public void InitializePurchasing (Action<bool> onInitialized)
	{
		InitializePurchasing (onInitialized, null);
	}

	/// <summary>
	/// Connects to the store; where there is no restore button (WebGL), onRestoreSuccess is called
	/// when the store already holds the player's purchase of the full version.
	/// </summary>
	public void InitializePurchasing (Action<bool> onInitialized, Action onRestoreSuccess)
	{
		_onInitialized = onInitialized;
		_onRestoreSuccess = onRestoreSuccess;

		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (ScreenStore.kProductIDNonConsumable, ProductType.NonConsumable);
		UnityPurchasing.Initialize (this, builder);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		_storeController = controller;
		_storeExtensionProvider = extensions;
		_onInitialized (true);

		if (_onRestoreSuccess != null && HasFullVersion ()) {
			_onRestoreSuccess ();
		}
	}
	#endregion Initialization

	#region Purchase
	/// <summary>
	/// Buys the full version.
	/// </summary>
	public void BuyNonConsumable (Action onSuccess, Action<string> onFail)
	{
		if (!IsInitialized ()) {
			Debug.Log ("Purchaser: not initialized");
			onFail (PURCHASE_FAILED);
			return;
		}

		_onPurchaseSuccess = onSuccess;
		_onPurchaseFailed = onFail;
		_storeController.InitiatePurchase (_storeController.products.WithID (ScreenStore.kProductIDNonConsumable));
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		// Restores hand back owned products here too, with no purchase waiting.
		if (args.purchasedProduct.definition.id == ScreenStore.kProductIDNonConsumable && _onPurchaseSuccess != null) {
			Action onSuccess = _onPurchaseSuccess;
			_onPurchaseSuccess = null;
			onSuccess ();
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason reason)
	{
		Debug.Log ("Purchaser: purchase of " + product.definition.id + " failed: " + reason);
		_onPurchaseSuccess = null;
		_onPurchaseFailed (PURCHASE_FAILED);
	}
	#endregion Purchase

	#region Restore
	/// <summary>
	/// Asks the store for the purchases the player made before; onSuccess only when the full
	/// version is among them.
	/// </summary>
	public void RestorePurchases (Action onSuccess, Action<string> onFail)
	{
		if (!IsInitialized ()) {
			Debug.Log ("Purchaser: not initialized");
			onFail (RESTORE_FAILED);
			return;
		}

		Action<bool> onRestored = (bool restored) => {
			if (restored && HasFullVersion ()) {
				onSuccess ();
			} else {
				onFail (RESTORE_FAILED);
			}
		};
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_storeExtensionProvider.GetExtension<IAppleExtensions> ().RestoreTransactions (onRestored);
		} else {
			_storeExtensionProvider.GetExtension<IGooglePlayStoreExtensions> ().RestoreTransactions (onRestored);
		}
	}

	private bool HasFullVersion ()
	{
		Product product = _storeController.products.WithID (ScreenStore.kProductIDNonConsumable);
		return product != null && product.hasReceipt;
	}
	#endregion Restore
}
