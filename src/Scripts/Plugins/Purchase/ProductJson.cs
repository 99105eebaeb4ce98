/*
 * A serializable list of product ids, one Status for each, filled when the store is set up.
 */
namespace JALNEDOR.Purchase {
    [System.Serializable]
    public class ProductJson {
        public Status[] productList;

        [System.Serializable]
        public class Status {
            public string productId;
        }
    }
}
