// Stand-in for Unity IAP (UnityEngine.Purchasing) and its store: initialising answers the configured products on a
// following frame; a purchase is never paid: it prints "[billing] purchase ID: PaymentDeclined" and reports
// OnPurchaseFailed on a following frame. Only a test's own call to UnityPurchasing.TestPayNextPurchase(ID) makes the next
// purchase of ID paid ("[billing] purchase ID: paid by test"), reported through ProcessPurchase.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason { NoProductsAvailable }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
	public enum PurchaseProcessingResult { Complete }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ProductDefinition
	{
		public readonly string id;
		public readonly ProductType type;
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		internal readonly Product[] list;
		internal ProductCollection(IEnumerable<Product> products) { list = products.ToArray(); }
		public Product[] all { get { return list; } }
		public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		private ConfigurationBuilder() { }

		/// <summary>
		/// Ignores the modules it is given and returns a fresh builder on each call, whereas
		/// Unity's builder takes its store setup from those modules.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		private static readonly HashSet<string> paidByTest = new HashSet<string>();

		/// <summary>Test hook: the next purchase of productId is paid. The Player never calls it.</summary>
		public static void TestPayNextPurchase(string productId) { paidByTest.Add(productId); }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products.Select(d => new Product(d)));
			World.NextFrame(() =>
			{
				if (store.products.all.Length == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				else listener.OnInitialized(store, store);
			});
		}

		private class Store : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener listener;
			public ProductCollection products { get; private set; }

			public Store(IStoreListener listener, IEnumerable<Product> products)
			{
				this.listener = listener;
				this.products = new ProductCollection(products);
			}

			public void InitiatePurchase(string productId)
			{
				Product product = products.WithID(productId);
				// Unlike the real store, which asks the platform's billing service, the outcome
				// here comes only from the test hook. A hook for an ID not in the catalog stays
				// pending, because it is removed only when the product exists.
				bool paid = product != null && paidByTest.Remove(productId);
				PurchaseFailureReason reason = product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined;
				Debug.Log("[billing] purchase " + productId + ": " + (paid ? "paid by test" : reason.ToString()));
				World.NextFrame(() =>
				{
					if (paid) listener.ProcessPurchase(new PurchaseEventArgs(product));
					else listener.OnPurchaseFailed(product, reason);
				});
			}
		}
	}
}
