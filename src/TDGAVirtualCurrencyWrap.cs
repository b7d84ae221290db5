/*
 * Binds TDGAVirtualCurrency's static charge-request, charge-success and reward calls, plus a
 * parameterless constructor, into a Lua class table whose base is object. Each reporting callback
 * validates its argument count, reads strings and numbers from fixed stack slots, forwards them,
 * and returns 0 results. Failures become Lua errors via toluaL_exception rather than escaping into
 * native code.
 */
using System;
using LuaInterface;

public class TDGAVirtualCurrencyWrap
{
    public TDGAVirtualCurrencyWrap()
    {
    }

    public static void Register(LuaState L)
    {
        L.BeginClass(typeof (TDGAVirtualCurrency), typeof (object), null);
        L.RegFunction("OnChargeRequest", new LuaCSFunction(TDGAVirtualCurrencyWrap.OnChargeRequest));
        L.RegFunction("OnChargeSuccess", new LuaCSFunction(TDGAVirtualCurrencyWrap.OnChargeSuccess));
        L.RegFunction("OnReward", new LuaCSFunction(TDGAVirtualCurrencyWrap.OnReward));
        L.RegFunction("New", new LuaCSFunction(TDGAVirtualCurrencyWrap._CreateTDGAVirtualCurrency));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.EndClass();
    }

    /// <summary>
    /// Returns 1 after pushing the new instance. With one or more arguments it raises the
    /// invalid-arguments error instead.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int _CreateTDGAVirtualCurrency(IntPtr L)
    {
        int result;
        try
        {
            if (LuaDLL.lua_gettop(L) == 0)
            {
                TDGAVirtualCurrency o = new TDGAVirtualCurrency();
                ToLua.PushObject(L, o);
                result = 1;
            }
            else
            {
                result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TDGAVirtualCurrency.New");
            }
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnChargeRequest(IntPtr L)
    {
        int result;
        try
        {
            // Six arguments are read by position: order id, iap id, currency amount, currency
            // type, virtual currency amount and payment type. Swapping two of the strings still
            // passes CheckString but sends the wrong values.
            ToLua.CheckArgsCount(L, 6);
            string orderId = ToLua.CheckString(L, 1);
            string iapId = ToLua.CheckString(L, 2);
            // Both amounts stay doubles, unlike the item count in the item wrapper, so a
            // fractional value such as 4.99 is forwarded unchanged.
            double currencyAmount = LuaDLL.luaL_checknumber(L, 3);
            string currencyType = ToLua.CheckString(L, 4);
            double virtualCurrencyAmount = LuaDLL.luaL_checknumber(L, 5);
            string paymentType = ToLua.CheckString(L, 6);
            TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnChargeSuccess(IntPtr L)
    {
        int result;
        try
        {
            // Only the order id is passed on success; no amounts are read here.
            ToLua.CheckArgsCount(L, 1);
            string orderId = ToLua.CheckString(L, 1);
            TDGAVirtualCurrency.OnChargeSuccess(orderId);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnReward(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // Here the number comes first and the reason string second, the reverse of the
            // string-first order used by the other two calls.
            double virtualCurrencyAmount = LuaDLL.luaL_checknumber(L, 1);
            string reason = ToLua.CheckString(L, 2);
            TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, reason);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }
}
