// Stand-in for Unity IAP's configuration: the products the game asks the store for.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    /// <summary>The store module; there is one, the stand-in store.</summary>
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance_ = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() => instance_;
    }

    /// <summary>A product's ids in the stores, by store name.</summary>
    public class IDs
    {
        internal readonly Dictionary<string, string> byStore_ = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                byStore_[store] = id;
            }
        }
    }

    /// <summary>The products to ask the store for, in the order added.</summary>
    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products_ = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products_.Add(new ProductDefinition(id, type));
            return this;
        }
    }
}
