// Stand-in for the engine's in-app purchase package: a billing stand-in with no store behind it. It initialises
// with the products it is given and answers every purchase unpaid (failed); only a test's own hook may answer otherwise.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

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
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IExtensionProvider { }

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void ConfirmPendingPurchase(Product product);
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id; this.type = type;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; set; } = true;
		public string transactionID { get; set; }
		public string receipt { get; set; }

		public Product(ProductDefinition definition)
		{
			this.definition = definition;
		}
	}

	public class ProductCollection
	{
		readonly List<Product> mProducts;

		public ProductCollection(List<Product> products)
		{
			mProducts = products;
		}

		public Product WithID(string id)
		{
			return mProducts.Find(a => a.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule sInstance = new StandardPurchasingModule();

		StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance() { return sInstance; }
	}

	public class ConfigurationBuilder
	{
		class GooglePlayConfiguration : IGooglePlayConfiguration
		{
			/// <summary>
			/// The key is dropped here, while the real Google Play configuration keeps it for the
			/// store.
			/// </summary>
			public void SetPublicKey(string key) { }
		}

		readonly GooglePlayConfiguration mGooglePlay = new GooglePlayConfiguration();
		internal readonly List<Product> mProducts = new List<Product>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public T Configure<T>() where T : IStoreConfiguration
		{
			// Only IGooglePlayConfiguration or IStoreConfiguration can be asked for here; any
			// other configuration type fails the cast with InvalidCastException, while the real
			// builder returns that store's configuration.
			return (T)(IStoreConfiguration)mGooglePlay;
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			mProducts.Add(new Product(new ProductDefinition(id, type)));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// For tests only: when set and it returns true for a product, that purchase is answered as paid
		/// (the listener's ProcessPurchase). Unset, or false, the purchase fails with PaymentDeclined.
		/// </summary>
		public static Func<Product, bool> TestPurchaseHandler;

		/// <summary>Initialises at once with the products added to the builder.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			listener.OnInitialized(new StoreController(listener, builder.mProducts), new ExtensionProvider());
		}

		class ExtensionProvider : IExtensionProvider { }

		class StoreController : IStoreController
		{
			readonly IStoreListener mListener;

			public StoreController(IStoreListener listener, List<Product> products)
			{
				mListener = listener;
				this.products = new ProductCollection(products);
			}

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(Product product)
			{
				if (TestPurchaseHandler != null && TestPurchaseHandler(product))
				{
					// The returned PurchaseProcessingResult is ignored and the product gets no
					// transactionID or receipt here, while the real store sets them and keeps a
					// Pending purchase open until ConfirmPendingPurchase.
					mListener.ProcessPurchase(new PurchaseEventArgs(product));
					return;
				}
				Debug.Log("UnityPurchasing: purchase not paid: " + (product != null ? product.definition.id : "(none)"));
				mListener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			/// <summary>
			/// The real controller finishes the pending transaction with the store; here nothing
			/// happens.
			/// </summary>
			public void ConfirmPendingPurchase(Product product) { }
		}
	}
}

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
	public interface IStoreConfiguration { }
}
