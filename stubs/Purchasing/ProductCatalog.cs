// Stand-in for Unity IAP's product catalogue: the products listed in the Resources text asset "IAPProductCatalog".
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public class StoreID
    {
        public string store;
        public string id;
    }

    /// <summary>A product of the catalogue; price and currency are what the stand-in store shows for it.</summary>
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;
        public decimal price;
        public string currency;
        public ICollection<StoreID> allStoreIDs = new List<StoreID>();
    }

    /// <summary>
    /// The catalogue file is JSON: {"products": [{"id", "type" (a ProductType name), "price", "currency"}]}.
    /// Without the file the catalogue is empty.
    /// </summary>
    public class ProductCatalog
    {
        internal static readonly Dictionary<string, ProductCatalogItem> items_ = new Dictionary<string, ProductCatalogItem>();

        public ICollection<ProductCatalogItem> allValidProducts => items_.Values;

        public static ProductCatalog LoadDefaultCatalog()
        {
            items_.Clear();
            var text = Resources.Load<TextAsset>("IAPProductCatalog");
            if (text != null)
            {
                foreach (JsonElement product in JsonDocument.Parse(text.text).RootElement.GetProperty("products").EnumerateArray())
                {
                    var item = new ProductCatalogItem
                    {
                        id = product.GetProperty("id").GetString(),
                        type = System.Enum.Parse<ProductType>(product.GetProperty("type").GetString()),
                        price = product.GetProperty("price").GetDecimal(),
                        currency = product.GetProperty("currency").GetString()
                    };
                    items_[item.id] = item;
                }
            }
            return new ProductCatalog();
        }
    }
}
