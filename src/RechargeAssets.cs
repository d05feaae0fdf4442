/*
 * Supplies the Soomla store with one virtual currency, no goods or categories, and currency packs
 * registered at runtime through AddVirtualCurrency.
 */
using System.Collections.Generic;
using Soomla.Store;

public class RechargeAssets : IStoreAssets {

	/// <summary>
	/// Item id of the single currency; every pack names it as the currency it grants.
	/// </summary>
	public static string RM_ID = "1000002";
    private VirtualCurrencyPack[] _currencyPacks;

    /// <summary>
    /// Packs build up here until GetCurrencyPacks copies them into an array.
    /// </summary>
    List<VirtualCurrencyPack> tmp = new List<VirtualCurrencyPack>();

    public int GetVersion(){
        return version;
    }

    public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[] {
			new VirtualCurrency("", "", RM_ID)};
	}

    public VirtualGood[] GetGoods() {
		return new VirtualGood[]{};
	}

    public int version = 1;

    public void AddVirtualCurrency(string id, string prdid, string name, int count, float price)
    {
        // The pack is bought through the market under product id prdid at price, converted to
        // double, with an empty description.
        var c =  new VirtualCurrencyPack(name, "", id, count, RM_ID, (PurchaseType)new PurchaseWithMarket(prdid, System.Convert.ToDouble(price)));
        tmp.Add(c);
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return tmp.ToArray();
    }

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
}
