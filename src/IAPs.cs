/*
 * Sends in-app purchase requests to AndroidInAppPurchaseManager once billing has been set up
 * through GPaymnetManagerExample. Start calls its init, and the public init method can call it
 * again. Every purchase and consume method does nothing while isInited is false. Instance finds
 * the scene's IAPs component on first use and then keeps it.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPs : MonoBehaviour
{
    protected static IAPs _instance = null;
    public static IAPs Instance
    {
        get
        {
            // Returns null if the scene has no IAPs component, and the lookup repeats on each
            // access until one is found.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(IAPs)) as IAPs;
            }
            return _instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        GPaymnetManagerExample.init();
    }
    void Update()
    {

    }

    public void init()
    {
        GPaymnetManagerExample.init();
    }
    public void TestPurchase()
    {

        if (GPaymnetManagerExample.isInited)
        {
            AndroidInAppPurchaseManager.Instance.Purchase("android.test.Purchased");
        }
    }

    public void Purchase_CoinPackOne()
    {

        if (GPaymnetManagerExample.isInited)
        {
            AndroidInAppPurchaseManager.Instance.Purchase("android.test.refunded");
        }
    }

    public void Purchase_NonConsumable(string InAppID)
    {

        if (GPaymnetManagerExample.isInited)
        {
            AndroidInAppPurchaseManager.Instance.Purchase(InAppID);
        }
    }

    public void Purchase_Consumable(string InAppID)
    {

        if (GPaymnetManagerExample.isInited)
        {
            // If the product is already in the inventory, it is consumed instead of bought, so
            // buying it again takes a second call.
            if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(InAppID))
            {
                GPaymnetManagerExample.consume(InAppID);
            }
            else
            {
                AndroidInAppPurchaseManager.Instance.Purchase(InAppID);
            }

        }
    }

    public void FailPurchase()
    {
        if (GPaymnetManagerExample.isInited)
        {
            AndroidInAppPurchaseManager.Instance.Purchase("android.test.item_unavailable");
        }
    }

    public void ConsumeProduct()
    {

        if (GPaymnetManagerExample.isInited)
        {

            if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("android.test.refunded"))
            {
                GPaymnetManagerExample.consume("android.test.Purchased");
            }

        }
    }
    
}
