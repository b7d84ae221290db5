// Stand-in for the TalkingData analytics SDK (not its code): no analytics service here; each report is
// written to the log and goes no further.
using UnityEngine;

public class TalkingDataGA { }

public class TDGAAccount { }

public enum AccountType { ANONYMOUS, REGISTERED, SINA_WEIBO, QQ, QQ_WEIBO, ND91, TYPE1, TYPE2, TYPE3, TYPE4, TYPE5, TYPE6, TYPE7, TYPE8, TYPE9, TYPE10 }

public enum Gender { UNKNOW, MALE, FEMALE }

public class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { Debug.Log("TalkingData item purchase: " + item + " x" + itemNumber); }

    public static void OnUse(string item, int itemNumber) { Debug.Log("TalkingData item use: " + item + " x" + itemNumber); }
}

public class TDGAMission
{
    public static void OnBegin(string missionId) { Debug.Log("TalkingData mission begin: " + missionId); }

    public static void OnCompleted(string missionId) { Debug.Log("TalkingData mission completed: " + missionId); }

    public static void OnFailed(string missionId, string cause) { Debug.Log("TalkingData mission failed: " + missionId + " " + cause); }
}

public class TDGAVirtualCurrency
{
    /// <summary>
    /// Logs only the order and product ids; the amounts, currency type and payment type are
    /// ignored, where the real SDK sends them with the charge report.
    /// </summary>
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TalkingData charge request: " + orderId + " " + iapId);
    }

    public static void OnChargeSuccess(string orderId) { Debug.Log("TalkingData charge success: " + orderId); }

    public static void OnReward(double virtualCurrencyAmount, string reason) { Debug.Log("TalkingData reward: " + virtualCurrencyAmount + " " + reason); }
}
