// Stand-in for Unity IAP (billing service): the store never initialises here, only a test may set one.
using System.Collections.Generic;
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing
{
	public interface IStoreController
	{
		ProductCollection products { get; }
	}

	public interface IExtensionProvider
	{
	}

	public class ProductCollection : Dictionary<string, Product>
	{
		public Product WithID(string id) => TryGetValue(id, out Product product) ? product : null;
	}

	public class Product
	{
		public ProductMetadata metadata;
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
	}
}

namespace CompleteProject
{
	public static class Purchaser
	{
		public static IStoreController m_StoreController;
		public static IExtensionProvider m_StoreExtensionProvider;
	}
}
