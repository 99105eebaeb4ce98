/*
 * Wraps Unity IAP behind static calls. Initialize adds every product of the default catalog and
 * starts store setup. The store then calls back an instance of this class, which stores the
 * controller and product list in static fields and passes each result to the one shared listener.
 * Purchase reaches the store only once the status is Complete.
 */
using System.Linq;
using UnityEngine.Purchasing;

namespace JALNEDOR.Purchase {
    public class PurchaseManager : IStoreListener {
        public enum InitializeStatus {
            None,
            Initializing,
            Complete,
            Failed,
        }

        /// <summary>
        /// The status is None before the first Initialize. Failed lets a later Initialize start
        /// setup again.
        /// </summary>
        public static InitializeStatus IsInitialized { get; private set; }

        static IPurchaseListener listener;
        static IStoreController controller;
        static ProductJson productJson;

        public static void Initialize(IPurchaseListener listener, string userId) {
            // The listener is replaced on every call, so callbacks from a setup already running go
            // to the latest listener.
            PurchaseManager.listener = listener;
            // When setup is already done, the saved product list is replayed to the new listener
            // at once.
            if (IsInitialized == InitializeStatus.Complete) {
                listener.OnInitializeSeccess(productJson);
                return;
            }
            if (IsInitialized == InitializeStatus.Initializing) { return; }

            IsInitialized = InitializeStatus.Initializing;
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (ProductCatalogItem item in ProductCatalog.LoadDefaultCatalog().allProducts) {
                builder.AddProduct(item.id, item.type);
            }
            UnityPurchasing.Initialize(new PurchaseManager(), builder);
        }

        public static void Purchase(string productId) {
            if (IsInitialized != InitializeStatus.Complete) {
                // Before setup completes, the purchase is refused through the listener's failure
                // callback instead of reaching the store.
                if (listener != null) { listener.OnPurchaseFailed("not initialized"); }
                return;
            }
            controller.InitiatePurchase(productId);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
            PurchaseManager.controller = controller;
            productJson = new ProductJson();
            productJson.productList = controller.products.all.Select(p => new ProductJson.Status { productId = p.definition.id }).ToArray();
            IsInitialized = InitializeStatus.Complete;
            listener.OnInitializeSeccess(productJson);
        }

        public void OnInitializeFailed(InitializationFailureReason error) {
            IsInitialized = InitializeStatus.Failed;
            listener.OnInitializeFailed(error.ToString());
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
            PurchaseJson purchaseJson = new PurchaseJson();
            purchaseJson.productId = e.purchasedProduct.definition.id;
            listener.OnPurchaseSeccess(purchaseJson);
            // Returning Complete tells the store the purchase is finished as soon as the listener
            // has been told.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
            listener.OnPurchaseFailed(reason.ToString());
        }
    }
}
