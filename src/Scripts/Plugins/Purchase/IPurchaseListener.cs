/*
 * Receives PurchaseManager's results: store setup success with the product list, purchase success,
 * and failures as reason text.
 */
namespace JALNEDOR.Purchase {
    public interface IPurchaseListener {
        void OnInitializeSeccess(ProductJson json);
        void OnInitializeFailed(string error);
        void OnPurchaseSeccess(PurchaseJson purchaseJson);
        void OnPurchaseFailed(string error);
        void OnRegisterPurchaseDeferred(UnityEngine.Purchasing.Product product);
        void OnRestoreTransactionsSuccess(bool result);
        void OnRestoreTransactionsFailed(string error);
    }
}
