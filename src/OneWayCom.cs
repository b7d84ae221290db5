/*
 * Wraps the OneWaySDK ad library for Lua. Init configures it once with an app id and key and
 * prepares rewarded, interstitial and interstitial image ads. It then subscribes handlers that log
 * each SDK event and call the function of the same name in the Lua module named by luaModule. The
 * static Show methods display an ad only when the SDK reports it ready, and the Is...Ready methods
 * expose those same checks so Lua can poll before showing.
 */
using UnityEngine;


public class OneWayCom : MonoBehaviour
{
    /// <summary>
    /// Guards Init so the event handlers are subscribed only once; a second subscription would call
    /// each Lua handler twice per event.
    /// </summary>
    static bool bInited = false;

    public static void Init()
    {
        if (bInited) {
            return;
        }

        string appId = "ONEWAY_APP_ID_PLACEHOLDER";
        string key = "ONEWAY_KEY_PLACEHOLDER";
        // Unless the running app's identifier equals AppConst.PackageNameBaoBaoXueAnQuan, the
        // alternate app id replaces the default; the key is the same in both cases.
        if (!LuaFramework.AppConst.PackageNameBaoBaoXueAnQuan.Equals(UnityEngine.Application.identifier))
        {
            appId = "ONEWAY_ALT_APP_ID_PLACEHOLDER";
        }

        // Configuration comes before the three init calls, which prepare each ad kind before any
        // handler is attached.
        OneWaySDK.configure(key, appId);

        OneWaySDK.initRewardedAd();
        OneWaySDK.initInterstitialAd();
        OneWaySDK.initInterstitialImageAd();

        OneWaySDK.onRewardedAdReadyEvent += delegate() {
            Debug.Log ("OneWaySDK RewardedAd Ready");
			// Each handler forwards its arguments unchanged to the Lua function whose name matches
			// the SDK event.
			LuaFramework.Util.CallMethod(luaModule, "onRewardedAdReadyEvent");
		};
		
		OneWaySDK.onRewardedAdShowEvent  += delegate(string tag) {
			Debug.Log("OneWaySDK RewardedAd Show for tag: "+tag);
			LuaFramework.Util.CallMethod(luaModule, "onRewardedAdShowEvent", tag);
        };
		        
        OneWaySDK.onRewardedAdClickEvent += delegate(string tag) {
            Debug.Log ("OneWaySDK RewardedAd Click for tag: "+tag);
            LuaFramework.Util.CallMethod(luaModule, "onRewardedAdClickEvent", tag);
		};
		        
        // Close events pass a state string to Lua along with the tag.
        OneWaySDK.onRewardedAdCloseEvent += delegate(string tag, string state) {
            Debug.Log("OneWaySDK RewardedAd Close for tag: "+tag+" state is: "+state);
            LuaFramework.Util.CallMethod(luaModule, "onRewardedAdCloseEvent", tag, state);
        };

        // interstitial

        OneWaySDK.onInterstitialAdReadyEvent += delegate() {
            Debug.Log ("OneWaySDK InterstitialAd Ready ");
            LuaFramework.Util.CallMethod(luaModule, "onInterstitialAdReadyEvent");
		};
		
		OneWaySDK.onInterstitialAdShowEvent  += delegate(string tag) {
			Debug.Log("OneWaySDK InterstitialAd Show for tag: "+tag);
			LuaFramework.Util.CallMethod(luaModule, "onInterstitialAdShowEvent", tag);
        };
		        
        OneWaySDK.onInterstitialAdClickEvent += delegate(string tag) {
            Debug.Log ("OneWaySDK InterstitialAd Click for tag: "+tag);
            LuaFramework.Util.CallMethod(luaModule, "onInterstitialAdClickEvent", tag);
		};
		        
        OneWaySDK.onInterstitialAdCloseEvent += delegate(string tag, string state) {
            Debug.Log("OneWaySDK InterstitialAd Close for tag: "+tag+" state is: "+state);
            LuaFramework.Util.CallMethod(luaModule, "onInterstitialAdCloseEvent", tag, state);
        };


        // interstitial image

        OneWaySDK.onInterstitialImageAdReadyEvent += delegate() {
            Debug.Log ("OneWaySDK InterstitialImageAd Ready ");
            LuaFramework.Util.CallMethod(luaModule, "onInterstitialImageAdReadyEvent");
		};
		
		OneWaySDK.onInterstitialImageAdShowEvent  += delegate(string tag) {
			Debug.Log("OneWaySDK InterstitialImageAd Show for tag: "+tag);
			LuaFramework.Util.CallMethod(luaModule, "onInterstitialImageAdShowEvent", tag);
        };
		        
        OneWaySDK.onInterstitialImageAdClickEvent += delegate(string tag) {
            Debug.Log ("OneWaySDK InterstitialImageAd Click for tag: "+tag);
            LuaFramework.Util.CallMethod(luaModule, "onInterstitialImageAdClickEvent", tag);
		};
		        
        OneWaySDK.onInterstitialImageAdCloseEvent += delegate(string tag, string state) {
            Debug.Log("OneWaySDK InterstitialImageAd Close for tag: "+tag+" state is: "+state);
            LuaFramework.Util.CallMethod(luaModule, "onInterstitialImageAdCloseEvent", tag, state);
        };

        // SDK errors reach Lua as an error string and a message.
        OneWaySDK.onOneWaySDKDidErrorEvent += delegate(string err, string msg) {
            Debug.Log ("OneWaySDK is err: "+err+ " , message: "+ msg);
            LuaFramework.Util.CallMethod(luaModule, "onOneWaySDKDidErrorEvent", err, msg);
		};

        // Set only after every subscription, so an exception partway through leaves Init able to
        // run again.
        bInited = true;
    }

    /// <summary>
    /// Lua module that receives every forwarded event; static initialisers run before Init, so its
    /// position below Init does not matter.
    /// </summary>
    static string luaModule = "ADOneWayAPI"; 

    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
    }

    /// <summary>
    /// Does nothing when no rewarded ad is ready and gives the caller no signal, so check
    /// IsRewardedAdReady first if the outcome matters.
    /// </summary>
    public static void ShowRewardedAdd(string tag)
    {
        if (OneWaySDK.isRewardedAdReady())
        {
            OneWaySDK.showRewardedAd(tag);
        }
    }

    public static void ShowInterstitialAd(string tag)
    {
        if (OneWaySDK.isInterstitialAdReady())
        {
            OneWaySDK.showInterstitialAd(tag);
        }
    }

    public static void ShowInterstitialImageAd(string tag)
    {
        if (OneWaySDK.isInterstitialImageAdReady())
        {
            OneWaySDK.showInterstitialImageAd(tag);
        }
    }

    /// <summary>
    /// The readiness methods return the SDK's answer directly, the same checks the Show methods
    /// make.
    /// </summary>
    public static bool IsRewardedAdReady()
    {
        return OneWaySDK.isRewardedAdReady();
    }

    public static bool IsInterstitialAdReady()
    {
        return OneWaySDK.isInterstitialAdReady();
    }

    public static bool IsInterstitialImageAdReady()
    {
        return OneWaySDK.isInterstitialImageAdReady();
    }
}
