/*
 * The serializable result of a finished purchase, holding the bought product's id.
 */
namespace JALNEDOR.Purchase {
    [System.Serializable]
    public class PurchaseJson {
        public string productId;
    }
}
