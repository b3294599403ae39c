// Stand-in for Unity IAP (UnityEngine.Purchasing), as far as IAPPurchaserManager calls it. No store
// is reached: the store starts at once with the products asked for, and declines every purchase
// unless a test's own call sets TestPays. Local prices exist only where a test gives them.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; } = new ProductDefinition();
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) => all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance() => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Product p = new Product();
            p.definition.id = id;
            products.all.Add(p);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Set by a test: the store then pays for each purchase.</summary>
        public static bool TestPays { get; set; }

        /// <summary>Set by a test: local price strings by product id.</summary>
        public static Dictionary<string, string> TestPrices { get; } = new Dictionary<string, string>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            foreach (Product p in builder.products.all) p.metadata.localizedPriceString = TestPrices.GetValueOrDefault(p.definition.id, "");
            listener.OnInitialized(new Store { listener = listener, products = builder.products });
        }

        class Store : IStoreController
        {
            public IStoreListener listener;

            public ProductCollection products { get; set; }

            public void InitiatePurchase(Product product)
            {
                if (TestPays) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
