// Stand-in for the EasyStoreKit in-app purchase plugin (not its code): a store with nobody signed in. It
// cannot take payments, loads no products, and every purchase or restore fails; the answer comes to the
// events in the next frame of an EasyStoreKit component, as the native store's would. Nothing here can
// make a purchase succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

public struct StoreKitProduct
{
    public string localizedTitle;
    public string localizedDescription;
    public string priceSymbol;
    public string localPrice;
    public string identifier;
}

public class EasyStoreKit : MonoBehaviour
{
    const string NotSignedIn = "Payments are not allowed: no store account is signed in";

    public static event Action<StoreKitProduct[]> productsLoadedEvent;
    public static event Action<string> transactionPurchasedEvent;
    public static event Action<string, string> transactionFailedEvent;
    public static event Action<string> transactionRestoredEvent;
    public static event Action<string> transactionCancelledEvent;
    public static event Action restoreCompletedEvent;
    public static event Action<string> restoreFailedEvent;

    static readonly Queue<Action> answers = new Queue<Action>();

    public static void AssignIdentifiers(string[] identifiers) { }

    public static bool CanMakePayments() { return false; }

    public static void LoadProducts()
    {
        answers.Enqueue(() => { if (productsLoadedEvent != null) productsLoadedEvent(new StoreKitProduct[0]); });
    }

    public static bool BuyProductWithIdentifier(string identifier, int quantity)
    {
        answers.Enqueue(() => { if (transactionFailedEvent != null) transactionFailedEvent(identifier, NotSignedIn); });
        return true;
    }

    public static void RestoreProducts()
    {
        answers.Enqueue(() => { if (restoreFailedEvent != null) restoreFailedEvent(NotSignedIn); });
    }

    void Update()
    {
        while (answers.Count > 0) answers.Dequeue()();
    }
}
