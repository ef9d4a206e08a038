// Stand-in for Prime31 Google billing: billing is supported, the inventory is empty, and every purchase fails (unpaid); a consumed product is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }
		public static void queryInventory(string[] skus) { GoogleIABManager.InventoryQueried(); }
		/// <summary>
		/// Every purchase fails at once with no purchase screen, unlike the plugin, which opens
		/// Google Play's purchase flow.
		/// </summary>
		public static void purchaseProduct(string sku)
		{
			Engine.Print("purchase " + sku + ": not paid");
			GoogleIABManager.PurchaseFailed("not paid");
		}
		public static void consumeProduct(string sku) { Engine.Print("consume " + sku); }
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
		internal static void InventoryQueried() { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
	}

	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId, price;
	}
}
