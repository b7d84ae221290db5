/*
 * Bridges the EasyStoreKit in-app purchase component to a Lua class. Static methods let Lua load,
 * buy and restore products, and store events come back as calls into named Lua functions. Awake
 * adds the EasyStoreKit component and looks up the Lua handlers, Start subscribes this component's
 * callbacks to EasyStoreKit's static events, and OnDestroy disposes the handlers. Each callback
 * passes the Lua instance first, so the Lua functions receive it as self.
 */
using UnityEngine;
using LuaInterface;

public class EasyStoreKitCom : LuaFramework.LuaBehaviour {

    EasyStoreKit storeKit;

    LuaFunction _luaProductsLoaded;

    LuaFunction _luaTransactionPurchased;
    LuaFunction _luaTransactionFailed;
    LuaFunction _luaTransactionRestored;
    LuaFunction _luaTransactionCancelled;

    LuaFunction _luaRestoreCompleted;
    LuaFunction _luaRestoreFailed;

    /// <summary>
    /// Both overloads attach this component type through the base helper. One names the Lua class
    /// by string and the other passes its table, and both hand paramDict or paramTb along
    /// unchanged.
    /// </summary>
    public static LuaTable AddLuaComponent(GameObject gmObj, string luaClsName, LuaTable paramDict)
    {
        return _AddLuaComponent(gmObj, typeof(EasyStoreKitCom), luaClsName, paramDict);
    }

    public static LuaTable AddLuaComponent(GameObject gmObj, LuaTable luaClsTable, LuaTable paramTb)
    {
        return _AddLuaComponent(gmObj, typeof(EasyStoreKitCom), luaClsTable, paramTb);
    }

    void Awake()
    {
        // The EasyStoreKit component is added ahead of base.Awake, so it is already on this object
        // before any setup in the base class runs.
        storeKit = gameObject.AddComponent<EasyStoreKit>();
        
        base.Awake();

        // Each handler is fetched by name from _luaClsInst once. The callbacks below check their
        // field for null before each call, so a handler left null is skipped.
        _luaProductsLoaded = _luaClsInst.GetLuaFunction("ProductsLoaded");

        _luaTransactionPurchased = _luaClsInst.GetLuaFunction("TransactionPurchased");
        _luaTransactionFailed = _luaClsInst.GetLuaFunction("TransactionFailed");
        _luaTransactionRestored = _luaClsInst.GetLuaFunction("TransactionRestored");
        _luaTransactionCancelled = _luaClsInst.GetLuaFunction("TransactionCancelled");

        _luaRestoreCompleted = _luaClsInst.GetLuaFunction("RestoreCompleted");
        _luaRestoreFailed = _luaClsInst.GetLuaFunction("RestoreFailed");
    }

    void Start() {
        base.Start();
        // Subscription happens in Start, after Awake has filled the handler fields that the
        // callbacks use.
        ConfigureStoreKitEvents();
    }

    void OnDestroy()
    {
        // Each handler is disposed and then set to null, so any callback arriving afterwards finds
        // null and does nothing.
        if (_luaProductsLoaded != null)
        { _luaProductsLoaded.Dispose(); _luaProductsLoaded = null; }

        if (_luaTransactionPurchased != null)
        { _luaTransactionPurchased.Dispose(); _luaTransactionPurchased = null; }
        if (_luaTransactionFailed != null)
        { _luaTransactionFailed.Dispose(); _luaTransactionFailed = null; }
        if (_luaTransactionRestored != null)
        { _luaTransactionRestored.Dispose(); _luaTransactionRestored = null; }
        if (_luaTransactionCancelled != null)
        { _luaTransactionCancelled.Dispose(); _luaTransactionCancelled = null; }

        if (_luaRestoreCompleted != null)
        { _luaRestoreCompleted.Dispose(); _luaRestoreCompleted = null; }
        if (_luaRestoreFailed != null)
        { _luaRestoreFailed.Dispose(); _luaRestoreFailed = null; }

        base.OnDestroy();
    }


    /// <summary>
    /// These static wrappers forward straight to EasyStoreKit's static API, so Lua can call them
    /// without holding this component.
    /// </summary>
    public static void AssignIdentifiers(string[] identifiers)
    {
        EasyStoreKit.AssignIdentifiers(identifiers);
    }

    public static bool CanMakePayments()
    {
        return EasyStoreKit.CanMakePayments();
    }

    public static void LoadProducts()
    {
        EasyStoreKit.LoadProducts();
    }

    /// <summary>
    /// Returns whatever EasyStoreKit reports for starting a purchase of quantity units of
    /// identifier. The outcome arrives later through the transaction callbacks.
    /// </summary>
    public static bool BuyProductWithIdentifier(string identifier, int quantity)
    {
        return EasyStoreKit.BuyProductWithIdentifier(identifier, quantity);
    }

    public static void RestoreProducts()
    {
        EasyStoreKit.RestoreProducts();
    }

    /// <summary>
    /// Each event gets one handler, and each handler calls the Lua function of the same name
    /// fetched in Awake.
    /// </summary>
    void ConfigureStoreKitEvents()
    {
        EasyStoreKit.productsLoadedEvent += ProductsLoaded;
        EasyStoreKit.transactionPurchasedEvent += TransactionPurchased;
        EasyStoreKit.transactionFailedEvent += TransactionFailed;
        EasyStoreKit.transactionRestoredEvent += TransactionRestored;
        EasyStoreKit.transactionCancelledEvent += TransactionCancelled;
        EasyStoreKit.restoreCompletedEvent += RestoreCompleted;
        EasyStoreKit.restoreFailedEvent += RestoreFailed;
    }

    void ProductsLoaded(StoreKitProduct[] products)
    {
        if (_luaProductsLoaded != null)
        {
            // Passes the product array to Lua, with the component's Lua instance as the first
            // argument.
            _luaProductsLoaded.Call<LuaTable, StoreKitProduct[]>(_luaClsInst, products);
        }
    }

    void TransactionPurchased(string productIdentifier)
    {
        if (_luaTransactionPurchased != null)
        {
            _luaTransactionPurchased.Call<LuaTable, string>(_luaClsInst, productIdentifier);
        }
    }

    void TransactionFailed(string productIdentifier, string errorMessage)
    {
        if (_luaTransactionFailed != null)
        {
            // A failed transaction reports both the product identifier and the store's error
            // message.
            _luaTransactionFailed.Call<LuaTable, string, string>(_luaClsInst, productIdentifier, errorMessage);
        }
    }

    void TransactionRestored(string productIdentifier)
    {
        if (_luaTransactionRestored != null)
        {
            _luaTransactionRestored.Call<LuaTable, string>(_luaClsInst, productIdentifier);
        }
    }

    void TransactionCancelled(string productIdentifier)
    {
        if (_luaTransactionCancelled != null)
        {
            _luaTransactionCancelled.Call<LuaTable, string>(_luaClsInst, productIdentifier);
        }
    }

    void RestoreFailed(string errorMessage)
    {
        if (_luaRestoreFailed != null)
        {
            _luaRestoreFailed.Call<LuaTable, string>(_luaClsInst, errorMessage);
        }
    }

    void RestoreCompleted()
    {
        if (_luaRestoreCompleted != null)
        {
            // Restore completion carries no data, so only the Lua instance is passed.
            _luaRestoreCompleted.Call<LuaTable>(_luaClsInst);
        }
    }
}
