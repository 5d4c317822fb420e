// Stand-in for Unity IAP's products: what the stand-in store knows of each product it lists.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            storeSpecificId = id;
            this.type = type;
        }

        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
        public string localizedPriceString;
        public string isoCurrencyCode;
    }

    /// <summary>A product of the store. Nothing is ever paid here, so it has no receipt.</summary>
    public class Product
    {
        internal Product(ProductDefinition definition, ProductCatalogItem item)
        {
            this.definition = definition;
            metadata = new ProductMetadata
            {
                localizedPrice = item.price,
                localizedPriceString = item.price.ToString(CultureInfo.InvariantCulture) + " " + item.currency,
                isoCurrencyCode = item.currency
            };
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool hasReceipt => false;
        public string receipt => null;
        public string transactionID => null;
    }

    public class ProductCollection
    {
        internal readonly Dictionary<string, Product> products_ = new Dictionary<string, Product>();

        /// <summary>The product of the id, or null.</summary>
        public Product WithID(string id)
        {
            products_.TryGetValue(id, out Product product);
            return product;
        }
    }
}
