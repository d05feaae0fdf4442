/*
 * Wraps TalkingData game analytics calls, reached through the component that GameRoot holds. Most
 * methods pass their arguments unchanged to static SDK classes for sessions, accounts, virtual
 * currency, items and missions. SetAccount stores the account object the SDK returns, and
 * SetAccountName and SetLevel act on that object, so SetAccount must run first. The table overload
 * of OnEvent turns a Lua table into a string-keyed dictionary before sending it.
 */
using SLua;
using UnityEngine;

namespace Drarario
{
    public class TalkingDataGAManager : MonoBehaviour
    {
        /// <summary>
        /// Returns the component that GameRoot holds; nothing is looked up or created here.
        /// </summary>
        public static TalkingDataGAManager Instance
        {
            get { return GameRoot.Instance.talkingDataGAManager; }
        }


        private TDGAAccount account;


        public void Init()
        {
            string appId = Constant.GetTalkingDataBIID();
        }

        public void OnStart(string appId, string channelId)
        {
            Debug.Log("TalkingDataGA start: appId = " + appId + " channelId = " + channelId);
            TalkingDataGA.OnStart(appId, channelId);
        }

        public void OnEnd()
        {
            TalkingDataGA.OnEnd();
        }

        public void SetAccount(string accountId)
        {
            Debug.Log("TalkingDataGA setAccount: accountId = " + accountId);
            account = TDGAAccount.SetAccount(accountId);
        }

        public void SetAccountName(string accountName)
        {
            // Checks that SetAccount has stored an account, because the call below dereferences
            // it.
            Assert.Be(account != null, "you should call method SetAccount( string accountId )");
            Debug.Log("TalkingDataGA setAccountName: accountName = " + accountName);
            account.SetAccountName(accountName);
        }

        public void SetLevel(int level)
        {
            Assert.Be(account != null, "you should call method SetAccount( string accountId )");
            Debug.Log("TalkingDataGA setLevel: level = " + level);
            account.SetLevel(level);
        }

        public void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
            double virtualCurrencyAmount, string paymentType)
        {
            TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount,
                paymentType);
        }

        public void OnChargeSuccess(string orderId)
        {
            TDGAVirtualCurrency.OnChargeSuccess(orderId);
        }

        public void OnReward(double virtualCurrencyAmount, string reason)
        {
            TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, reason);
        }

        public void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
        {
            TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
        }

        public void OnBegin(string id)
        {
            TDGAMission.OnBegin(id);
        }

        public void OnCompleted(string id)
        {
            TDGAMission.OnCompleted(id);
        }

        public void OnFailed(string id, string cause)
        {
            TDGAMission.OnFailed(id, cause);
        }

        //发送事件.  
        public void OnEvent(string eventId, LuaTable data)
        {
            //创建Table  
            var kv = new System.Collections.Generic.Dictionary<string, object>();
            //填入数据  
            foreach (var d in data)
            {
                // Keys become strings through ToString and values are kept as they are. Two Lua
                // keys that print the same, such as the number 1 and the string "1", make
                // Dictionary.Add throw ArgumentException.
                kv.Add(d.key.ToString(), d.value);
            }
            TalkingDataGA.OnEvent(eventId, kv); //发送事件  
        }

        public void OnEvent(string eventId) //发送事件.  
        {
            // Sends the event with a null parameter dictionary.
            TalkingDataGA.OnEvent(eventId, null); //发送事件  
        }
    }
}
