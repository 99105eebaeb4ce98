// Stand-in for Unity IAP's product catalog (UnityEngine.Purchasing.ProductCatalog): the products the app sells, read
// from Resources/IAPProductCatalog.json ({"products":[{"id":"...","type":0}]}).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public class ProductCatalogItem
	{
		public string id;
		public ProductType type;
	}

	public class ProductCatalog
	{
		public List<ProductCatalogItem> products = new List<ProductCatalogItem>();

		public ICollection<ProductCatalogItem> allProducts { get { return products; } }

		public static ProductCatalog LoadDefaultCatalog()
		{
			TextAsset asset = Resources.Load<TextAsset>("IAPProductCatalog");
			return asset == null ? new ProductCatalog() : JsonUtility.FromJson<ProductCatalog>(asset.text);
		}
	}
}
