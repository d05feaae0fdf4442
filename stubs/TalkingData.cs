// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency,
// TDGAItem, TDGAMission): each call is logged with its values instead of being sent.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    /// <summary>
    /// Each value is formatted with the invariant culture, so SetLevel on account "a1" with level 3
    /// logs "TalkingData SetLevel(a1, 3)" where the SDK would send it.
    /// </summary>
    internal static void Log(string call, params object[] values) => Debug.Log("TalkingData " + call + "(" + string.Join(", ", values.Select(v => System.Convert.ToString(v, CultureInfo.InvariantCulture))) + ")");

    public static void OnStart(string appId, string channelId) => Log("OnStart", appId, channelId);

    public static void OnEnd() => Log("OnEnd");

    public static void OnEvent(string eventId, Dictionary<string, object> data)
    {
        // A null dictionary logs the event id alone; otherwise the pairs are logged
        // space-separated, e.g. "TalkingData OnEvent(win, gold=5 lv=2)".
        if (data == null) Log("OnEvent", eventId);
        else Log("OnEvent", eventId, string.Join(" ", data.Select(kv => kv.Key + "=" + kv.Value)));
    }
}

public class TDGAAccount
{
    readonly string accountId;

    TDGAAccount(string accountId) { this.accountId = accountId; }

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Log("SetAccount", accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountName(string accountName) => TalkingDataGA.Log("SetAccountName", accountId, accountName);

    public void SetLevel(int level) => TalkingDataGA.Log("SetLevel", accountId, level);
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) =>
        TalkingDataGA.Log("OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);

    public static void OnChargeSuccess(string orderId) => TalkingDataGA.Log("OnChargeSuccess", orderId);

    public static void OnReward(double virtualCurrencyAmount, string reason) => TalkingDataGA.Log("OnReward", virtualCurrencyAmount, reason);
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) => TalkingDataGA.Log("OnPurchase", item, itemNumber, priceInVirtualCurrency);
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) => TalkingDataGA.Log("OnBegin", missionId);

    public static void OnCompleted(string missionId) => TalkingDataGA.Log("OnCompleted", missionId);

    public static void OnFailed(string missionId, string cause) => TalkingDataGA.Log("OnFailed", missionId, cause);
}
