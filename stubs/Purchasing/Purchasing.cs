// Stand-in for Unity IAP (UnityEngine.Purchasing): the billing service the store screen buys the
// full version through. There is no store here. It answers unpaid: a purchase fails and a restore
// finds nothing, unless a test sets StoreStandIn.AnswersPaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>Test switch of this stand-in; nothing in the game sets it.</summary>
    public static class StoreStandIn
    {
        /// <summary>When true the store answers as if the player paid: purchases go through, restores and initialisation find the products.</summary>
        public static bool AnswersPaid { get; set; }
    }

    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; }

        public ProductType type { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }

        public ProductDefinition definition { get; }

        /// <summary>True once the store has a purchase of it for this player.</summary>
        public bool hasReceipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> _products = new List<Product>();

        public Product WithID(string id) { return _products.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }

        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    /// <summary>The App Store's restore.</summary>
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    /// <summary>Google Play's restore.</summary>
    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() { return _instance; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> _products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            _products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Answers the listener at once with the configured products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener);
            foreach (ProductDefinition definition in builder._products) {
                store.products._products.Add(new Product(definition) { hasReceipt = StoreStandIn.AnswersPaid });
            }
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store's controller and its extensions in one.</summary>
    internal class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions
    {
        private readonly IStoreListener _listener;

        internal StandInStore(IStoreListener listener) { _listener = listener; }

        public ProductCollection products { get; } = new ProductCollection();

        public void InitiatePurchase(Product product)
        {
            if (!StoreStandIn.AnswersPaid) {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.hasReceipt = true;
            _listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        /// <summary>Gives back each product the player paid for through ProcessPurchase, then reports the restore ran.</summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            if (StoreStandIn.AnswersPaid) {
                foreach (Product product in products._products) {
                    product.hasReceipt = true;
                    _listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
            }
            callback(true);
        }
    }
}
