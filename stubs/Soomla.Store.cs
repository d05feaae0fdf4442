// Stand-in for the Soomla store (Soomla.Store) over a billing stand-in that answers unpaid: a purchase
// is cancelled unless a test's own call (StoreInventory.CompleteNextPurchase) has told it to complete.
// Store events reach the game on the frame thread through EngineLoop.Post, as the real store's do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrencyPack[] GetCurrencyPacks();
    }

    public abstract class PurchaseType { }

    public class MarketItem
    {
        public string ProductId;
        public double Price;
        public string MarketPriceAndCurrency;

        public MarketItem(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, price); }
    }

    public class VirtualCurrency
    {
        public VirtualCurrency(string name, string description, string itemId) { }
    }

    public class PurchasableVirtualItem
    {
        public string ItemId;
        public PurchaseType PurchaseType;
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
        {
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood { }

    public class VirtualCategory { }

    public static class StoreEvents
    {
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static event Action<int> OnUnexpectedStoreError;
        public static event Action<List<MarketItem>> OnMarketItemsRefreshFinished;

        internal static void Purchased(PurchasableVirtualItem item, string payload, Dictionary<string, string> extra) => EngineLoop.Post(() => OnMarketPurchase?.Invoke(item, payload, extra));
        internal static void Cancelled(PurchasableVirtualItem item) => EngineLoop.Post(() => OnMarketPurchaseCancelled?.Invoke(item));
        internal static void Error(int code) => EngineLoop.Post(() => OnUnexpectedStoreError?.Invoke(code));
        internal static void Refreshed(List<MarketItem> items) => EngineLoop.Post(() => OnMarketItemsRefreshFinished?.Invoke(items));
    }

    public static class SoomlaStore
    {
        /// <summary>Set by Initialize; a test may set it back to false to start from a store not yet initialised.</summary>
        public static bool Initialized;
        internal static IStoreAssets assets;

        public static void Initialize(IStoreAssets storeAssets)
        {
            assets = storeAssets;
            Initialized = true;
            Debug.Log("Soomla store initialised: version " + assets.GetVersion() + ", " + assets.GetCurrencyPacks().Length + " packs");
        }

        /// <summary>The market answers with the price of each pack the store was initialised with.</summary>
        public static void RefreshMarketItemsDetails()
        {
            var items = assets.GetCurrencyPacks().Select(p => ((PurchaseWithMarket)p.PurchaseType).MarketItem).ToList();
            foreach (var item in items) item.MarketPriceAndCurrency = "$" + item.Price.ToString("0.00", CultureInfo.InvariantCulture);
            StoreEvents.Refreshed(items);
        }
    }

    public static class StoreInventory
    {
        /// <summary>The error code of an item the store does not sell.</summary>
        public const int ItemNotFound = 1;

        static Dictionary<string, string> nextPaid;

        /// <summary>For tests only: the next BuyItem completes, its market order id and token given here.</summary>
        public static void CompleteNextPurchase(string marketOrderId, string token)
        {
            nextPaid = new Dictionary<string, string> { ["orderId"] = marketOrderId, ["token"] = token };
        }

        public static void BuyItem(string itemId, string payload)
        {
            var item = SoomlaStore.Initialized ? SoomlaStore.assets.GetCurrencyPacks().FirstOrDefault(p => p.ItemId == itemId) : null;
            var paid = nextPaid;
            nextPaid = null;
            Debug.Log("Soomla store: buy " + itemId + " (" + payload + "): " + (item == null ? "no such item" : paid == null ? "unpaid, cancelled" : "paid"));
            if (item == null) StoreEvents.Error(ItemNotFound);
            else if (paid == null) StoreEvents.Cancelled(item);
            else StoreEvents.Purchased(item, payload, paid);
        }
    }
}
