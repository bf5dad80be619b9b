// Stand-in for UnityEngine.Purchasing (Unity IAP): a small replacement written for this project,
// not the library's code. No store is reached. The stand-in store lists each product that the game
// configures, with a plain listing (title and description = the id, 0.99 USD) unless the host or a
// test sets its listing (BillingStandIn.SetListing). Every purchase is answered UNPAID
// (PaymentDeclined). A product is owned only after a test's own call to
// BillingStandIn.SetPurchasedForTest; no key, file, setting or date makes a product owned.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
        public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public string localizedDescription { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString; localizedTitle = title; localizedDescription = description;
            isoCurrencyCode = currencyCode; this.localizedPrice = localizedPrice;
        }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get { return true; } }
        /// <summary>True only while the stand-in store holds a purchase of it, which only a test's own call makes.</summary>
        public bool hasReceipt { get { return BillingStandIn.IsOwned(definition.id); } }
        public string receipt { get { return hasReceipt ? "stand-in receipt " + definition.id : null; } }
        public string transactionID { get { return hasReceipt ? "stand-in " + definition.id : null; } }
    }

    public class ProductCollection
    {
        readonly Product[] _all;
        internal ProductCollection(Product[] all) { _all = all; }
        public Product[] all { get { return _all; } }
        public Product WithID(string id) { return _all.FirstOrDefault(p => p.definition.id == id); }
        public Product WithStoreSpecificID(string id) { return _all.FirstOrDefault(p => p.definition.storeSpecificId == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IPurchasingModule { }
    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return _instance; }
    }

    public class ConfigurationBuilder
    {
        readonly List<ProductDefinition> _products = new List<ProductDefinition>();
        public HashSet<ProductDefinition> products { get { return new HashSet<ProductDefinition>(_products); } }
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (_products.All(p => p.id != id)) _products.Add(new ProductDefinition(id, type));
            return this;
        }
        internal List<ProductDefinition> Definitions { get { return _products; } }
    }

    public static class UnityPurchasing
    {
        /// <summary>Answers at once: the listener gets OnInitialized with the configured products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            BillingStandIn.Calls.Add("Initialize " + string.Join(",", builder.Definitions.Select(d => d.id)));
            if (builder.Definitions.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            var store = new BillingStandIn.Store(listener, builder.Definitions.Select(d => new Product(d, BillingStandIn.ListingOf(d.id))).ToArray());
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The stand-in store's state: listings, the test-only purchases, and the recorded calls.</summary>
    public static class BillingStandIn
    {
        public static readonly List<string> Calls = new List<string>();
        static readonly Dictionary<string, ProductMetadata> listings = new Dictionary<string, ProductMetadata>();
        static readonly HashSet<string> ownedForTest = new HashSet<string>();

        /// <summary>Sets what the store lists for a product (title, description, price, currency).</summary>
        public static void SetListing(string id, string title, string description, decimal price, string isoCurrencyCode)
        {
            listings[id] = new ProductMetadata(price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + isoCurrencyCode, title, description, isoCurrencyCode, price);
        }

        internal static ProductMetadata ListingOf(string id)
        {
            ProductMetadata m;
            return listings.TryGetValue(id, out m) ? m : new ProductMetadata("$0.99", id, id, "USD", 0.99m);
        }

        /// <summary>FOR TESTS ONLY: makes the store hold a purchase of this product.</summary>
        public static void SetPurchasedForTest(string productId) { ownedForTest.Add(productId); }

        /// <summary>FOR TESTS ONLY: forgets test purchases, listings and recorded calls.</summary>
        public static void ResetForTest() { ownedForTest.Clear(); listings.Clear(); Calls.Clear(); }

        internal static bool IsOwned(string id) { return id != null && ownedForTest.Contains(id); }

        internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener _listener;
            readonly ProductCollection _products;
            public Store(IStoreListener listener, Product[] products) { _listener = listener; _products = new ProductCollection(products); }
            public ProductCollection products { get { return _products; } }
            public void InitiatePurchase(string productId) { InitiatePurchase(_products.WithID(productId), productId); }
            public void InitiatePurchase(Product product) { InitiatePurchase(product, product == null ? null : product.definition.id); }

            /// <summary>Unpaid: the purchase fails (an owned one as a duplicate, an unknown one as unavailable).</summary>
            void InitiatePurchase(Product product, string id)
            {
                Calls.Add("InitiatePurchase " + id);
                var reason = product == null ? PurchaseFailureReason.ProductUnavailable
                    : product.hasReceipt ? PurchaseFailureReason.DuplicateTransaction : PurchaseFailureReason.PaymentDeclined;
                Calls.Add("PurchaseFailed " + id + " " + reason);
                _listener.OnPurchaseFailed(product, reason);
            }

            public void ConfirmPendingPurchase(Product product) { Calls.Add("ConfirmPendingPurchase " + (product == null ? null : product.definition.id)); }
            public T GetExtension<T>() where T : IStoreExtension { return this is T ? (T)(object)this : default(T); }

            /// <summary>Hands each product the store holds a purchase of back to ProcessPurchase, then reports success.</summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                Calls.Add("RestoreTransactions");
                foreach (var p in _products.all.Where(p => p.hasReceipt)) _listener.ProcessPurchase(new PurchaseEventArgs(p));
                if (callback != null) callback(true);
            }
        }
    }
}
