// Stand-in for the Soomla store SDK: every purchase answers unpaid and nothing is ever bought.
using System;

namespace Soomla.Store
{
    public class VirtualGood
    {
        public string ItemId;
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId) => Console.WriteLine("purchase " + itemId + ": not paid");
    }

    public static class SoomlaStore
    {
        public static void RestoreTransactions() => Console.WriteLine("restore: nothing bought");
    }
}
