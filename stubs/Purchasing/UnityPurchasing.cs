// Stand-in for Unity IAP's store: it lists the catalogue's products and answers every purchase as not paid.
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    /// <summary>
    /// Initialize answers at once: the builder's products that the catalogue lists, or
    /// NoProductsAvailable when it lists none of them.
    /// </summary>
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener);
            foreach (ProductDefinition definition in builder.products_)
            {
                if (ProductCatalog.items_.TryGetValue(definition.id, out ProductCatalogItem item))
                {
                    store.products.products_[definition.id] = new Product(definition, item);
                }
            }
            if (store.products.products_.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            // The store doubles as the extension provider but offers no store extensions, while
            // Unity IAP's provider hands them out through GetExtension.
            listener.OnInitialized(store, store);
        }

        /// <summary>The store: every purchase it starts ends declined.</summary>
        private class Store : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener_;

            public Store(IStoreListener listener)
            {
                listener_ = listener;
            }

            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product product)
            {
                Debug.Log("Store stand-in: " + product.definition.id + " not paid");
                listener_.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            /// <summary>
            /// Does nothing here, while Unity IAP finishes a purchase that ProcessPurchase left
            /// Pending.
            /// </summary>
            public void ConfirmPendingPurchase(Product product)
            {
            }
        }
    }
}
