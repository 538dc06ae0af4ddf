/*
 * Wraps a billing service in a static, one-request-at-a-time purchase API whose results come back
 * through callbacks. Init starts the billing setup once and remembers whether it succeeded.
 * BuyItem checks for a pending purchase, a missing callback and a pending init, in that order,
 * then starts an init first if needed, or looks up the product id in _items and asks the billing
 * service to buy it. Both methods share static state, so only one init and one purchase can be
 * pending at a time across all callers.
 */
using UnityEngine;


public class AM_Purchase
{
    public delegate void DeferredResultDelegate(bool result);
    public delegate void DeferredResultDelegate2(bool result, int value);

    
    /// <summary>
    /// Product ids indexed by item number; a subclass must fill this before BuyItem reaches the
    /// lookup below.
    /// </summary>
    protected static string[] _items;
    private static bool _initCallbackWasAdded = false;
    private static DeferredResultDelegate _initResultCallback = null;
    private static DeferredResultDelegate2 _purchaseResultCallback = null;
    /// <summary>
    /// Set only by the billing init answer, so a failed init leaves it false and a later BuyItem
    /// will try to initialize again.
    /// </summary>
    private static bool _wasInit = false;
    
    public static AM_INIT_ERROR Init(DeferredResultDelegate callback)
    {
        if (_wasInit)
        {
            Debug.Log("AM_Purchase: Has been initializated.");
            return AM_INIT_ERROR.WAS_INIT;
        }
            
        // A non-null pending callback means an init is still waiting for the billing answer.
        if (_initResultCallback != null)
        {
            Debug.Log("AM_Purchase: Cannot call Init until previous call has returned success or failure.");
            return AM_INIT_ERROR.INITIALIZING;
        }

        // The billing service's answer sets _wasInit, clears the pending callback, then calls it.
        _initResultCallback += callback;
        Billing.Init((result) =>
        {
            _wasInit = result;
            DeferredResultDelegate initCallback = _initResultCallback;
            _initResultCallback = null;
            initCallback(result);
        });

        return AM_INIT_ERROR.OK;
    }
    
    /// <summary>
    /// The callback gets (true, item) when paid, or (false, -1) otherwise; the return value only
    /// reports why a request was refused before it started.
    /// </summary>
    public static AM_BUY_ERROR BuyItem(int item, DeferredResultDelegate2 callback)
    {
        if (_purchaseResultCallback != null)
        {
            Debug.LogError("AM_Purchase: Cannot call BuyItem until previous call has returned success or failure.");
            return AM_BUY_ERROR.NOT_PREVIOUS_COMPLETE;
        }
            
        if (callback == null)
        {
            Debug.LogError("AM_Purchase: No callback supplied to BuyItem.");
            return AM_BUY_ERROR.NO_CALLBACK;            
        }   

        // An init already in flight refuses the purchase instead of queueing it.
        if (_initResultCallback != null)
        {
            Debug.LogError("AM_Purchase: Wasn't initializated.");
            return AM_BUY_ERROR.WASNT_INIT;
        }

        if (!_wasInit)
        {
            // Starts an init first. On success it buys the item; on failure the callback gets
            // (false, -1).
            AM_Purchase.Init((result) =>
                             {
                if (result == true)
                    BuyItem(item, callback);
                else
                    callback(false, -1);

            });

            return AM_BUY_ERROR.OK;            
        }           

        // Holding the callback here is what blocks a second BuyItem until the billing answer
        // arrives.
        _purchaseResultCallback += callback;

        // item must be a valid index into _items, or this throws before any purchase starts.
        string productId = _items[item];
        Billing.Buy(productId, (paid) =>
        {
            DeferredResultDelegate2 purchaseCallback = _purchaseResultCallback;
            _purchaseResultCallback = null;
            purchaseCallback(paid, paid ? item : -1);
        });
            
        return AM_BUY_ERROR.OK;

    }
}

/// <summary>
/// Results of Init; only OK means an init was started.
/// </summary>
public enum AM_INIT_ERROR { OK, WAS_INIT, INITIALIZING }

public enum AM_BUY_ERROR { OK, NOT_PREVIOUS_COMPLETE, NO_CALLBACK, WASNT_INIT }
