/*
 * Lazily created singleton that bridges Soomla store events to Lua callbacks. The constructor
 * creates the store assets and subscribes to purchase, cancel, error and refresh events. Packs
 * added through AddVirtualCurrency before RegisterListener are seen when the store is initialized.
 * That first initialization seeds a price per product from defaultCurrency plus the configured
 * price, then asks the market for details whose prices overwrite the seeds. Buy stores the
 * callback that the purchase events then call with a LuaTable whose "event" field names the
 * outcome.
 */
using System.IO;
using SLua;
using Soomla.Store;
using System;
using System.Collections.Generic;
using Drarario;

public class RechargeManager
{
    static RechargeManager _instance = null;
    static string SavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "unverified.json");

    Action<LuaTable> listener;
    Action<LuaTable> callback;
    RechargeAssets rechargeAssets;

    public Dictionary<string, string> marketPrices = new Dictionary<string, string>();

    public void AddVirtualCurrency(string id, string prdid, string name, int count, float price)
    {
        if(rechargeAssets != null)
        {
            rechargeAssets.AddVirtualCurrency(id, prdid, name, count, price);
        }
    }

    public void SetVersion(int version)
    {
        rechargeAssets.version = version;
    }

    public static RechargeManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new RechargeManager();
            }
            return _instance;
        }
    }

    public void RegisterListener(Action<LuaTable> cb, string defaultCurrency = "")
    {
        // Initialization and price seeding happen only while the store is uninitialized.
        if(!SoomlaStore.Initialized && rechargeAssets != null)
		{
			SoomlaStore.Initialize(rechargeAssets);
            InitPrices(defaultCurrency);
            SoomlaStore.RefreshMarketItemsDetails();
		}
        listener = cb;
    }

    private RechargeManager()
    {
        rechargeAssets = new RechargeAssets();
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
        StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;

        StoreEvents.OnMarketItemsRefreshFinished += OnMarketItemsRefreshFinished;
    }

    private void InitPrices(string defaultCurrency)
    {
        marketPrices = new Dictionary<string, string>();
        var pcks = rechargeAssets.GetCurrencyPacks();
        foreach(var pack in pcks)
        {
            var marketItem = (pack.PurchaseType as PurchaseWithMarket);
            // Keys are product ids, so duplicate product ids make Add throw; defaultCurrency "$"
            // with price 5 seeds "$5".
            marketPrices.Add(marketItem.MarketItem.ProductId, defaultCurrency + marketItem.MarketItem.Price);
        }
    }

    public string GetMarketPrice(string proId)
    {
        string val;
        // An unknown product id returns null.
        marketPrices.TryGetValue(proId, out val);
        return val;
    }

    void OnMarketItemsRefreshFinished(List<MarketItem> items)
    {
        foreach(var item in items)
        {
            string val = item.MarketPriceAndCurrency;
            // Only products already seeded are updated; other market items are ignored.
            if (marketPrices.ContainsKey(item.ProductId))
            {
                 marketPrices[item.ProductId] = val;
            }
        }
    }

    void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        LuaTable t = new LuaTable(LuaEngine.Instance.LuaState);
        t["event"] = "purchaseCancelled";
        if (callback!=null) callback(t);
    }

    void OnMarketPurchase(PurchasableVirtualItem pvi, string orderId, Dictionary<string, string> extra){
        LuaTable t = new LuaTable(LuaEngine.Instance.LuaState);
        t["event"] = "purchaseComplete";

        string transId = string.Empty;
        string receipt = string.Empty;

        // TryGetValue sets the out value to null when the key is missing, so absent entries become
        // null rather than empty strings.
        extra.TryGetValue("orderId", out transId);
        extra.TryGetValue("token", out receipt);

        t["transId"] = transId;
        t["receipt"] = receipt;
        t["orderId"] = orderId;
        if (callback!=null) callback(t);
    }

    void OnUnexpectedStoreError(int ec)
    {
        LuaTable t = new LuaTable(LuaEngine.Instance.LuaState);
        t["event"] = "purchaseError";
        t["ec"] = ec;
        if (callback!=null) callback(t);
    }

    public void Buy(string goodsId, string orderId, Action<LuaTable> cb)
    {
        // Each Buy replaces the callback, so every store event goes to the most recent buyer.
        callback = cb;
        StoreInventory.BuyItem(goodsId, orderId);
    }
}
