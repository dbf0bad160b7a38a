// Stand-in for Unity IAP, a billing service: the store starts, but every purchase answers unpaid (it
// fails). Only a test's own call may set the next purchase to succeed (UnityPurchasing.approveNextPurchase).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }
    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
        public string receipt;
    }
    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }
    public class IDs : Dictionary<string, string>
    {
        public void Add(string id, string store, int unused = 0) { base[store] = id; }
    }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition { id = id, type = type }); return this; }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIds) { return AddProduct(id, type); }
    }

    public static class UnityPurchasing
    {
        /// <summary>Set only by a test: the next purchase is paid, with this receipt.</summary>
        public static string approveNextPurchase;

        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            readonly ProductCollection collection = new ProductCollection();
            public ProductCollection products { get { return collection; } }
            internal Store(ConfigurationBuilder builder)
            {
                foreach (ProductDefinition d in builder.products) collection.all.Add(new Product { definition = d });
            }
            public void InitiatePurchase(Product product)
            {
                string receipt = approveNextPurchase;
                approveNextPurchase = null;
                if (receipt == null) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                product.receipt = receipt;
                // The returned result is ignored; in Unity IAP, Pending keeps the purchase to be
                // processed again until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            /// <summary>
            /// Always the default, which is null for an interface, where Unity IAP returns the
            /// store's extension.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension { return default(T); }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(builder) { listener = listener };
            // Unity IAP answers initialization asynchronously; here OnInitialized runs before
            // Initialize returns, and OnInitializeFailed is never called.
            listener.OnInitialized(store, store);
        }
    }
}
