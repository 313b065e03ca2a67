// Stand-in for Unity IAP (billing), not rebuilt: Initialize hands the listener a store that holds the
// builder's products, and every purchase answers unpaid. Only a test's own call to Pay makes the
// store pay; nothing in the game, the example or a setting does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
	}

	public interface IPurchasingModule
	{
	}

	public sealed class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public sealed class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public sealed class Product
	{
		public ProductDefinition definition { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public sealed class ProductCollection
	{
		public Product[] all { get; internal set; }
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public sealed class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public sealed class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// The store handed to the last listener, where a test can reach it
		public static StandInStore store { get; private set; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			store = new StandInStore(listener, builder.products);
			listener.OnInitialized(store, store);
		}
	}

	public sealed class StandInStore : IStoreController, IExtensionProvider
	{
		readonly IStoreListener listener;

		internal StandInStore(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
		{
			this.listener = listener;
			products = new ProductCollection { all = definitions.Select(d => new Product { definition = d, availableToPurchase = true }).ToArray() };
		}

		public ProductCollection products { get; }

		// There is no billing here: every purchase is declined
		public void InitiatePurchase(Product product)
		{
			Debug.Log("Store: purchase of " + product.definition.id + " declined");
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		// For a test alone: the store pays for the product and hands it to the listener
		public PurchaseProcessingResult Pay(string id) => listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = products.WithID(id) });
	}
}
