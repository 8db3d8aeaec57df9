// Plain stand-in for the Soomla store (billing): it answers unpaid. Balances start at 0, a purchase
// is never completed, and an item that the store's assets don't name is refused. Only a test's own
// call, StoreInventory.GiveItem, raises a balance.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        VirtualGood[] GetGoods();
    }

    public class VirtualGood
    {
        public string Name, ItemId;

        public VirtualGood(string name, string itemId)
        {
            Name = name;
            ItemId = itemId;
        }
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
    }

    public static class SoomlaStore
    {
        internal static Dictionary<string, int> balances = new Dictionary<string, int>();

        public static void StartIabServiceInBg()
        {
        }

        /// <summary>
        /// Opens a balance of 0 for each good that the assets name.
        /// </summary>
        public static void Initialize(IStoreAssets storeAssets)
        {
            balances = storeAssets.GetGoods().ToDictionary(good => good.ItemId, good => 0);
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }
    }

    public static class StoreInventory
    {
        public static int GetItemBalance(string itemId)
        {
            if (!SoomlaStore.balances.TryGetValue(itemId, out int balance))
            {
                throw new KeyNotFoundException("no item " + itemId + " in the store's assets");
            }
            return balance;
        }

        public static void BuyItem(string itemId)
        {
            GetItemBalance(itemId);
            throw new InvalidOperationException("purchase of " + itemId + " not completed: no billing service");
        }

        /// <summary>
        /// For tests only: gives the item as a completed purchase would.
        /// </summary>
        public static void GiveItem(string itemId, int amount)
        {
            SoomlaStore.balances[itemId] = GetItemBalance(itemId) + amount;
        }
    }
}
