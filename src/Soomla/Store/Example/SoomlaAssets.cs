using Soomla.Store;

namespace Soomla.Store.Example
{
    /// <summary>
    /// The store's assets: the one good sold, the VIP item that Vip polls.
    /// </summary>
    public class SoomlaAssets : IStoreAssets
    {
        public VirtualGood[] GetGoods()
        {
            return new VirtualGood[] { new VirtualGood("VIP", "turn_green_item_id") };
        }
    }
}
