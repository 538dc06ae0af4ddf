/*
 * Fills the shared product table for this game and maps its item enum onto the base purchase API.
 * Init must run before BuyItem so that each product id is in place.
 */
using UnityEngine;

public class APvDZ_Purchase : AM_Purchase
{
    /// <summary>
    /// Any refused request becomes an immediate callback of (false, -1), so callers handle failure
    /// in one place.
    /// </summary>
    public static void BuyItem(APvDZ_ITEM item, DeferredResultDelegate2 callback)
    {
        if (AM_Purchase.BuyItem((int)item, callback) != AM_BUY_ERROR.OK)
            callback(false, -1);
    }
    
    private static DeferredResultDelegate initLogCallback = (bool res) => { Debug.Log("APvDZ_Purchase Init result:" + res); };
    
    public static AM_INIT_ERROR Init()
    {
        // Entry order matches APvDZ_ITEM, so (int)item in BuyItem is the right index; changing
        // either list means changing both.
        _items = new string[11];

        _items[0] = APvDZ_Platform.prefix + ".gorstkamonet";
        _items[1] = APvDZ_Platform.prefix + ".meshocheksmonetami";
        _items[2] = APvDZ_Platform.prefix + ".gorshoksmonetami";
        _items[3] = APvDZ_Platform.prefix + ".syndyksmonetami";
        _items[4] = APvDZ_Platform.prefix + ".gorasmonetami";
        _items[5] = APvDZ_Platform.prefix + ".donate3";
        _items[6] = APvDZ_Platform.prefix + ".donate5";
        _items[7] = APvDZ_Platform.prefix + ".unlock";
        _items[8] = APvDZ_Platform.prefix + ".secret1";
        _items[9] = APvDZ_Platform.prefix + ".secret2";
        _items[10] = APvDZ_Platform.prefix + ".secret3";

        // The result is only logged; callers that need it read the returned error code.
        return AM_Purchase.Init(initLogCallback);
    }
    
    /// <summary>
    /// Returns false whatever has been bought.
    /// </summary>
    public static bool WasUpgrade()
    {
        return false;
    }
    
    public static bool WasBought(APvDZ_ITEM item)
    {
        return false;
    }
}

public enum APvDZ_ITEM
{
    GORSTKAMONET, MESHOCHEKSMONETAMI, GORSHOKSMONETAMI, SYNDYKSMONETAMI, GORASMONETAMI, DONATE3,
    DONATE5, UNLOCK, SECRET1, SECRET2, SECRET3
}
