/*
 * Checks analytics calls and in-app purchases made from C#. Results are read from the Unity log or
 * from the Lua table each purchase answers with. The two packs are added in the static
 * constructor, and each instance starts a fresh game. A purchase registers the listener, calls Buy
 * and runs frames until the answer arrives. Only a purchase announced through
 * StoreInventory.CompleteNextPurchase completes.
 */
using System;
using System.Collections.Generic;
using Drarario;
using SLua;
using Soomla.Store;
using Xunit;
using Assert = Xunit.Assert;

/// <summary>Analytics and in-app purchases, driven from C# as the game's code does (neither has a Lua binding).</summary>
public class StoreTests
{
    static readonly RechargeManager store = RechargeManager.Instance;
    // The store manager lives for the whole process, as in one run of the game: its packs are added once.
    static StoreTests()
    {
        // Each pack takes an id, a product id, a title, an amount and a price. 19.5 is what
        // GetMarketPrice shows before prices refresh.
        store.AddVirtualCurrency("gems60", "com.game.gems60", "60 Gems", 60, 5f);
        store.AddVirtualCurrency("gems300", "com.game.gems300", "300 Gems", 300, 19.5f);
        // The version appears in the store's initialisation log line.
        store.SetVersion(2);
    }

    public StoreTests()
    {
        TestGame.Start();
    }

    [Fact]
    public void Analytics_EachCallReachesTheSdkWithItsValues()
    {
        var ga = TalkingDataGAManager.Instance;
        ga.OnStart("app-1", "local");
        ga.SetAccount("u42");
        ga.SetAccountName("Ann");
        ga.SetLevel(7);
        ga.OnChargeRequest("o-9", "gems60", 4.5, "USD", 60, "market");
        ga.OnChargeSuccess("o-9");
        ga.OnReward(10, "daily");
        ga.OnPurchase("sword", 2, 150);
        ga.OnBegin("m1");
        ga.OnCompleted("m1");
        ga.OnFailed("m2", "timeout");
        ga.OnEvent("win", (LuaTable)TestGame.Lua("return { stage = 3 }"));
        ga.OnEvent("quit");
        ga.OnEnd();
        // SetAccountName and SetLevel also log the account id, so they use the one SetAccount set.
        // The Lua table is logged as stage=3.
        foreach (var call in new[] { "OnStart(app-1, local)", "SetAccount(u42)", "SetAccountName(u42, Ann)", "SetLevel(u42, 7)",
            "OnChargeRequest(o-9, gems60, 4.5, USD, 60, market)", "OnChargeSuccess(o-9)", "OnReward(10, daily)", "OnPurchase(sword, 2, 150)",
            "OnBegin(m1)", "OnCompleted(m1)", "OnFailed(m2, timeout)", "OnEvent(win, stage=3)", "OnEvent(quit)", "OnEnd()" })
            Assert.True(TestGame.Logged("TalkingData " + call), call);
    }

    [Fact]
    public void SetLevel_BeforeSetAccount_ReportsTheAssert()
    {
        // The manager logs the Assert message, then calls on its null account.
        Assert.Throws<NullReferenceException>(() => TalkingDataGAManager.Instance.SetLevel(3));
        Assert.True(TestGame.Logged("Error: you should call method SetAccount( string accountId )"));
        Assert.False(TestGame.Logged("TalkingData SetLevel"));
    }

    [Fact]
    public void RegisterListener_InitialisesTheStoreOnce_PricesThenTheRefreshedOnes()
    {
        // Resetting Initialized lets this test see initialisation even though the store is shared
        // across tests.
        SoomlaStore.Initialized = false; // the store as at the game's start
        store.RegisterListener(t => { }, "$");
        Assert.True(TestGame.Logged("Soomla store initialised: version 2, 2 packs"));
        // At first the price is the raw 19.5 after the symbol. After frames run, it becomes the
        // two-decimal $19.50.
        Assert.Equal("$19.5", store.GetMarketPrice("com.game.gems300"));
        TestGame.RunUntil(() => store.GetMarketPrice("com.game.gems300") == "$19.50");
        Assert.Equal("$5.00", store.GetMarketPrice("com.game.gems60"));
        // An unknown product id has no price.
        Assert.Null(store.GetMarketPrice("com.game.none"));
        // A second registration keeps the refreshed price.
        store.RegisterListener(t => { }, "$");
        Assert.Equal("$19.50", store.GetMarketPrice("com.game.gems300"));
    }

    static LuaTable Buy(string goodsId, string orderId)
    {
        // Registering first makes sure the store is set up before each buy. The answer arrives on
        // a later frame, so frames run until it is set.
        store.RegisterListener(t => { }, "$");
        LuaTable answer = null;
        store.Buy(goodsId, orderId, t => answer = t);
        TestGame.RunUntil(() => answer != null);
        return answer;
    }

    [Fact]
    public void Buy_UnpaidStoreAnswersCancelled()
    {
        var t = Buy("gems60", "order-1");
        Assert.Equal("purchaseCancelled", t["event"]);
    }

    [Fact]
    public void Buy_CompletedOnlyWhenTheTestSaysSo_WithIdsAndReceipt()
    {
        // Only a purchase announced here completes, carrying this transaction id and receipt plus
        // the order id given to Buy.
        StoreInventory.CompleteNextPurchase("GPA.1", "receipt-1");
        var t = Buy("gems300", "order-2");
        Assert.Equal("purchaseComplete", t["event"]);
        Assert.Equal("GPA.1", t["transId"]);
        Assert.Equal("receipt-1", t["receipt"]);
        Assert.Equal("order-2", t["orderId"]);
    }

    [Fact]
    public void Buy_ItemTheStoreDoesNotSell_StoreError()
    {
        var t = Buy("gems9999", "order-4");
        Assert.Equal("purchaseError", t["event"]);
        // Lua numbers come back as long, so the constant is cast to compare.
        Assert.Equal((long)StoreInventory.ItemNotFound, t["ec"]);
    }
}
