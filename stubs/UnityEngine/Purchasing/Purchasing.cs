// Stand-in for Unity IAP (UnityEngine.Purchasing): a local store that knows the configured products and answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, Subscription }
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    // The switch of the stand-in store: false = every purchase is declined. Only a test's own call sets it.
    public static class StoreStandIn { public static bool Paid; }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    // The stand-in store has no price list: a product's metadata holds no price.
    public class ProductMetadata
    {
        public string localizedPriceString { get; }
        public decimal localizedPrice { get; }
        public string isoCurrencyCode { get; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public string receipt { get; internal set; }
        internal DateTime bought;
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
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
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }
    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        Dictionary<string, string> GetProductJSONDictionary();
    }
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new LocalStore(listener, builder.products.Select(d => new Product { definition = d }).ToArray());
            listener.OnInitialized(store, store);
        }
    }

    // The store lists (products.all) the products it has a listing for: with no price list, only those bought here,
    // so the game keeps its own table's prices.
    class LocalStore : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
    {
        static int transactions;
        readonly IStoreListener listener;
        readonly Product[] configured;
        public ProductCollection products { get; } = new ProductCollection { all = new Product[0] };
        public LocalStore(IStoreListener listener, Product[] configured) { this.listener = listener; this.configured = configured; }

        public void InitiatePurchase(string productId)
        {
            var product = configured.FirstOrDefault(p => p.definition.id == productId);
            if (product == null) { listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable); return; }
            if (!StoreStandIn.Paid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
            product.bought = DateTime.Now;
            product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"standin." + (++transactions) + "\",\"Payload\":\"" + productId + "\"}";
            if (!products.all.Contains(product)) products.all = products.all.Append(product).ToArray();
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;
        // No Google receipts here: the stand-in store is not Google Play.
        public Dictionary<string, string> GetProductJSONDictionary() => new Dictionary<string, string>();
    }

    // A subscription bought in this run lasts a week from its purchase; none is known from before (no Google receipts).
    public class SubscriptionInfo
    {
        internal TimeSpan remaining;
        public TimeSpan getRemainingTime() => remaining;
    }

    public class SubscriptionManager
    {
        readonly Product product;
        public SubscriptionManager(Product product, string intro_json) { this.product = product; }
        public SubscriptionInfo getSubscriptionInfo()
        {
            TimeSpan left = product.receipt == null ? TimeSpan.Zero : product.bought.AddDays(7) - DateTime.Now;
            return new SubscriptionInfo { remaining = left > TimeSpan.Zero ? left : TimeSpan.Zero };
        }
    }
}
