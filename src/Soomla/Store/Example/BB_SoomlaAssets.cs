namespace Soomla.Store.Example
{
	/// <summary>
	/// The store's one item: the non-consumable "no_ads", bought through the app store.
	/// </summary>
	public class BB_SoomlaAssets : IStoreAssets {
		public const string NO_ADS_ITEM_ID = "no_ads";

		public static LifetimeVG NO_ADS = new LifetimeVG("No Ads", "Removes the ads", NO_ADS_ITEM_ID, new PurchaseWithMarket(NO_ADS_ITEM_ID));

		public PurchasableVirtualItem[] GetGoods(){
			return new PurchasableVirtualItem[] { NO_ADS };
		}
	}
}
