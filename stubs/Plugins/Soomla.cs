// Stand-in for the com.soomla.unity store plug-in (billing service; not the real plug-in): it
// charges nothing, so every purchase answers unpaid.
using System;

namespace com.soomla.unity
{
	public class VirtualCurrencyPack
	{
		public string ItemId;
		public VirtualCurrencyPack(string itemId, int cantidad) { ItemId = itemId; }
	}

	public interface IStoreAssets
	{
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public static class StoreController
	{
		public static void Initialize(IStoreAssets assets) { }
		public static void StoreOpening() { }
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			throw new InvalidOperationException("Purchase not completed: no payment for " + itemId);
		}
	}
}
