/*
 * Static bridge from Unity C# to an Android Java ad library whose singleton is fetched through
 * getInstance on the class named by WPRESAGE_ID. Most methods post their work to the Android UI
 * thread through the current activity's runOnUiThread, so they return before the Java call runs;
 * CanShow alone calls on the caller's thread and returns a value. Results come back through two
 * AndroidJavaProxy classes that implement the Java interfaces named by WHANDLER_ID and WEULA_ID
 * and forward each call to a C# handler.
 */
using System;
using UnityEngine;

/// <summary>
/// Wrapper for Presage
/// </summary>
public class WPresage
{
    /// <summary>
    /// Fully qualified Java class names resolved at runtime; they must match Java classes present
    /// in the built app.
    /// </summary>
    private const String WPRESAGE_ID = "io.presage.Presage";
    private const String WHANDLER_ID = "io.presage.IADHandler";
    private const String WEULA_ID   = "io.presage.IEulaHandler";

    public static void Initialize() {
        // UnityPlayer.currentActivity is the running Android activity, captured so the lambda can
        // post to its UI thread and pass it as the context.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Returns at once; the lambda body runs later on the UI thread.
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                instance.Call("setContext", activity);
                instance.Call("start");
            }
        ));
    }

    /// <summary>
    /// Same as Initialize() but passes apiKey to the Java start call.
    /// </summary>
    public static void Initialize(string apiKey) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                instance.Call("setContext", activity);
                instance.Call("start", apiKey);
            }
        ));
    }

    /// <summary>
    /// A new proxy wraps handler on every call, and the Java side reports the outcome through the
    /// IADHandler methods it forwards to.
    /// </summary>
    public static void AdToServe(IADHandler handler) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                IADHandlerProxy proxy = new IADHandlerProxy(handler);
                instance.Call("adToServe", proxy);
            }
        ));
    }

    /// <summary>
    /// Like AdToServe but invokes the Java load method with the proxy.
    /// </summary>
    public static void Load(IADHandler handler) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                IADHandlerProxy proxy = new IADHandlerProxy(handler);
                instance.Call("load", proxy);
            }
        ));
    }

    /// <summary>
    /// Same as Load(handler) with adsToPrecache passed as the first argument to the Java load.
    /// </summary>
    public static void Load(int adsToPrecache, IADHandler handler) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                IADHandlerProxy proxy = new IADHandlerProxy(handler);
                instance.Call("load", adsToPrecache, proxy);
            }
        ));
    }

    /// <summary>
    /// Unlike the other methods this runs synchronously on the calling thread and returns the Java
    /// canShow result directly.
    /// </summary>
    public static bool CanShow(){
        AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
        AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
        return instance.Call<bool>("canShow");
    }

    /// <summary>
    /// Invokes the Java show method; display and close events arrive through the handler.
    /// </summary>
    public static void Show(IADHandler handler) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                IADHandlerProxy proxy = new IADHandlerProxy(handler);
                instance.Call("show", proxy);
            }
        ));
    }

    /// <summary>
    /// Passes an IEulaHandlerProxy so EULA outcomes reach the IEulaHandler methods.
    /// </summary>
    public static void LaunchWithEula(IEulaHandler handler) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(
            () => {
                AndroidJavaClass wpresageClass = new AndroidJavaClass(WPRESAGE_ID);
                AndroidJavaObject instance = wpresageClass.CallStatic<AndroidJavaObject>("getInstance");
                IEulaHandlerProxy proxy = new IEulaHandlerProxy(handler);
                instance.Call("launchWithEula", proxy);
            }
        ));
    }

    /// <summary>
    /// Implemented by game code to receive ad events; each method is reached from one matching
    /// lowercase method of IADHandlerProxy.
    /// </summary>
    public interface IADHandler {
        void OnAdNotAvailable();
        void OnAdAvailable();
        void OnAdLoaded();
        void OnAdClosed();
        void OnAdError(int code);
        void OnAdDisplayed();
    }

    public interface IEulaHandler {
        void OnEulaFound();
        void OnEulaNotFound();
        void OnEulaClosed();
    }

    /// <summary>
    /// AndroidJavaProxy dispatches incoming Java interface calls by method name, so the lowercase
    /// onAd methods must keep their Java names even though C# sees no caller; each forwards to the
    /// handler method bound in the constructor.
    /// </summary>
    public class IADHandlerProxy : AndroidJavaProxy {
        private delegate void AdNotAvailable();
        private delegate void AdAvailable();
        private delegate void AdLoaded();
        private delegate void AdClosed();
        private delegate void AdError(int code);
        private delegate void AdDisplayed();

        private AdNotAvailable adNotAvailable;
        private AdAvailable adAvailable;
        private AdLoaded adLoaded;
        private AdClosed adClosed;
        private AdError adError;
        private AdDisplayed adDisplayed;
   
         /// <summary>
         /// Binds every handler method to a delegate up front, so a null handler makes the
         /// constructor throw before anything reaches Java.
         /// </summary>
         public IADHandlerProxy(IADHandler handler) : base(WHANDLER_ID) {
             adNotAvailable = new AdNotAvailable(handler.OnAdNotAvailable);
             adAvailable = new AdAvailable(handler.OnAdAvailable);
             adLoaded = new AdLoaded(handler.OnAdLoaded);
             adClosed = new AdClosed(handler.OnAdClosed);
             adError = new AdError(handler.OnAdError);
             adDisplayed = new AdDisplayed(handler.OnAdDisplayed);
         }

         void onAdNotAvailable() {
             adNotAvailable();
         }
         void onAdAvailable() {
             adAvailable();
         }
         void onAdLoaded() {
             adLoaded();
         }
         void onAdClosed() {
             adClosed();
         }
         /// <summary>
         /// The error code from Java is passed to the handler unchanged.
         /// </summary>
         void onAdError(int code) {
             adError(code);
         }
         void onAdDisplayed() {
             adDisplayed();
         }
    }

    /// <summary>
    /// Same forwarding pattern as IADHandlerProxy, for the three EULA callbacks of the interface
    /// named by WEULA_ID.
    /// </summary>
    public class IEulaHandlerProxy : AndroidJavaProxy {
        private delegate void EulaFound();
        private delegate void EulaNotFound();
        private delegate void EulaClosed();

        private EulaFound eulaFound;
        private EulaNotFound eulaNotFound;
        private EulaClosed eulaClosed;
   
        public IEulaHandlerProxy(IEulaHandler handler) : base(WEULA_ID) {
            eulaFound = new EulaFound(handler.OnEulaFound);
            eulaNotFound = new EulaNotFound(handler.OnEulaNotFound);
            eulaClosed = new EulaClosed(handler.OnEulaClosed);
        }

        void onEulaFound() {
            eulaFound();
        }
        void onEulaNotFound() {
            eulaNotFound();
        }
        void onEulaClosed() {
            eulaClosed();
        }
    }
}
