// Stand-in for the Soomla Store billing SDK (Soomla.Store): a billing service, not rebuilt. Its app
// store answers unpaid; only a test's own AppStore.MarkPaid call makes a product paid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		PurchasableVirtualItem[] GetGoods();
	}

	public class PurchaseWithMarket
	{
		public readonly string ProductId;
		public PurchaseWithMarket(string productId) { ProductId = productId; }
	}

	public abstract class PurchasableVirtualItem
	{
		public readonly string Name, Description, ItemId;
		public readonly PurchaseWithMarket PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	/// <summary>A non-consumable good: its balance is 1 once bought.</summary>
	public class LifetimeVG : PurchasableVirtualItem
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
	}

	/// <summary>The app store behind the stand-in: nothing is paid.</summary>
	public static class AppStore
	{
		internal static readonly HashSet<string> paid = new HashSet<string>();
		static AppStore() { UnityEngine.Engine.reset += paid.Clear; }

		/// <summary>For a test's own call only.</summary>
		public static void MarkPaid(string productId) { paid.Add(productId); }
	}

	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();
		internal static readonly HashSet<string> owned = new HashSet<string>();
		static SoomlaStore() { UnityEngine.Engine.reset += () => { items.Clear(); owned.Clear(); }; }

		public static void Initialize(IStoreAssets assets)
		{
			foreach (PurchasableVirtualItem item in assets.GetGoods()) items[item.ItemId] = item;
			StoreEvents.OnSoomlaStoreInitialized();
		}

		/// <summary>
		/// Restoring fires no store events here, unlike Soomla, which reports its start and end
		/// through StoreEvents.
		/// </summary>
		public static void RestoreTransactions()
		{
			Console.WriteLine("[store] restore transactions");
			foreach (PurchasableVirtualItem item in items.Values.Where(i => AppStore.paid.Contains(i.PurchaseType.ProductId))) owned.Add(item.ItemId);
		}
	}

	public static class StoreInventory
	{
		public static int GetItemBalance(string itemId) { return SoomlaStore.owned.Contains(itemId) ? 1 : 0; }

		/// <summary>
		/// The purchase finishes inside this call with no store dialog, and an unpaid product just
		/// returns; in Soomla a market purchase goes through the platform store and reports success
		/// or failure later through StoreEvents.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			if (!SoomlaStore.items.TryGetValue(itemId, out PurchasableVirtualItem item)) throw new ArgumentException("no item " + itemId);
			bool paid = AppStore.paid.Contains(item.PurchaseType.ProductId);
			Console.WriteLine("[store] buy " + itemId + ": " + (paid ? "paid" : "not paid"));
			if (!paid) return;
			SoomlaStore.owned.Add(itemId);
			StoreEvents.OnItemPurchased(item, "");
		}
	}
}
