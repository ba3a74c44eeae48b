/*
 * Unity code that drives an Android ad library through JNI and hands its callbacks back to the
 * game. ObdetecAdManager is the static entry point. Its Init chooses AndroidBridge on Android and
 * DummyBridge elsewhere, then creates Loom, and every other call checks that Init ran, logs, and
 * forwards to that bridge. AndroidBridge posts most Java calls to the Android UI thread and
 * registers AndroidJavaProxy listeners. The Java side calls those listeners on its own threads,
 * and they only enqueue the game's callbacks on Loom, whose Update runs them on Unity's main
 * thread in a later frame. Init must come before every other ObdetecAdManager call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Stark.Library {
    /// <summary>
    /// Singleton bridge. The static constructor runs only when Instance is first read, and
    /// ObdetecAdManager.Init reads it only on Android, so the Java classes are never looked up on
    /// other platforms.
    /// </summary>
    internal class AndroidBridge : IBridge {
        /// <summary>
        /// The joined names must match the Java class names exactly, because each AndroidJavaClass
        /// below is resolved by this string.
        /// </summary>
        private const string PackageName = "org.saturn.stark.game.openapi.";
        private const string StarkGameAdSdkClassName = PackageName + "StarkGameAdSDK";
        private const string InterstitialClassName = PackageName + "InterstitialAd";
        private const string RewardClassName = PackageName + "RewardVideoAd";
        private const string BannerClassName = PackageName + "BannerAd";
        private readonly AndroidJavaClass _interstitialJavaClass; //渐全屏
        private readonly AndroidJavaClass _rewardJavaClass;
        private readonly AndroidJavaClass _bannerJavaClass;
        private readonly AndroidJavaClass _starkGameAdSdkClass;
        public static readonly IBridge Instance;
        /// <summary>
        /// Fetched once, when the bridge is built, from the UnityPlayer's current activity. It is
        /// reused for every UI-thread post and for the consent call, so the bridge keeps the
        /// activity that was current at that time.
        /// </summary>
        private readonly AndroidJavaObject _currentActivity;

        static AndroidBridge() {
            Instance = new AndroidBridge();
        }

        private AndroidBridge() {
            _interstitialJavaClass = new AndroidJavaClass(InterstitialClassName);
            _rewardJavaClass = new AndroidJavaClass(RewardClassName);
            _starkGameAdSdkClass = new AndroidJavaClass(StarkGameAdSdkClassName);
            _bannerJavaClass = new AndroidJavaClass(BannerClassName);
            _currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
                .GetStatic<AndroidJavaObject>("currentActivity");
        }
        
        /// <summary>
        /// Wraps the action in an AndroidJavaRunnable and returns at once, so the Java call happens
        /// later on the Android UI thread. If there is no activity, the action is silently dropped
        /// and nothing reports it.
        /// </summary>
        void RunOnUiThread(Action action) {
            if (_currentActivity != null) {
                _currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(action));
            }
        }

        /// <summary>
        /// The application object is fetched on the calling thread and captured by the lambda. Only
        /// initADSDK itself runs later on the UI thread.
        /// </summary>
        public void Init() {
            var androidApplication = _currentActivity.Call<AndroidJavaObject>("getApplication");
            if (_starkGameAdSdkClass != null) {
                RunOnUiThread(() => {
                    _starkGameAdSdkClass.CallStatic("initADSDK", androidApplication);
                });
            }
        }

        public void SetStarkConsentEnable(bool enable) {
            if (_starkGameAdSdkClass != null) {
                RunOnUiThread(() => {
                    _starkGameAdSdkClass.CallStatic("setStarkConsentEnable", _currentActivity, enable);
                });
            }
        }

        /// <summary>
        /// Called synchronously on the calling thread because a value must be returned. A
        /// SetStarkConsentEnable issued just before is posted to the UI thread and may not have run
        /// yet, so this can still return the old value.
        /// </summary>
        public bool GetStarkConsentEnable() {
            if (_starkGameAdSdkClass != null) {
                return _starkGameAdSdkClass.CallStatic<bool>("isStarkConsentEnable");
            }
            return false;
        }

        /// <summary>
        /// Each call builds a new LoadListener around these callbacks. The proxy is created on the
        /// calling thread but handed to Java on the UI thread.
        /// </summary>
        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail) {
            if (_interstitialJavaClass != null) {
                RunOnUiThread(() => {
                    _interstitialJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        public void LoadInterstitialAd() {
            if (_interstitialJavaClass != null) {
                RunOnUiThread(() => {
                    _interstitialJavaClass.CallStatic("loadAd");
                });
            }
        }

        /// <summary>
        /// Ready checks run synchronously, while LoadInterstitialAd only posts its call. A false
        /// right after loading therefore does not mean the load failed; the load listener reports
        /// the outcome.
        /// </summary>
        public bool IsInterstitialAdReady() {
            return _interstitialJavaClass != null && _interstitialJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// InterstitialListener's constructor takes close, click, show, the reverse of this
        /// method's order, so the arguments are passed reversed. Keep the two in step if either
        /// signature changes.
        /// </summary>
        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed) {
            if (_interstitialJavaClass != null) {
                RunOnUiThread(() => {
                    _interstitialJavaClass.CallStatic("setAdListener",
                        new InterstitialListener(onAdClosed, onAdClicked, onAdShowed));
                });
            }
        }

        public void ShowInterstitialAd() {
            if (_interstitialJavaClass != null) {
                RunOnUiThread(() => {
                    _interstitialJavaClass.CallStatic("showAd");
                });
            }
        }

        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail) {
            if (_rewardJavaClass != null) {
                RunOnUiThread(() => {
                    _rewardJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        public void LoadRewardAd() {
            if (_rewardJavaClass != null) {
                RunOnUiThread(() => {
                    _rewardJavaClass.CallStatic("loadAd");
                });
            }
        }

        public bool IsRewardAdReady() {
            return _rewardJavaClass != null && _rewardJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// RewardListener takes its arguments in the same order as this method, unlike the
        /// interstitial case above.
        /// </summary>
        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward) {
            if (_rewardJavaClass != null) {
                RunOnUiThread(() => {
                    _rewardJavaClass.CallStatic("setAdListener",
                        new RewardListener(onAdShowed, onAdClicked, onAdClosed, onAdReward));
                });
            }
        }

        public void ShowRewardAd() {
            if (_rewardJavaClass != null) {
                RunOnUiThread(() => {
                    _rewardJavaClass.CallStatic("showAd");
                });
            }
        }

        public void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail) {
            if (_bannerJavaClass != null) {
                RunOnUiThread(() => {
                    _bannerJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        public void LoadBannerAd() {
            if (_bannerJavaClass != null) {
                RunOnUiThread(() => {
                    _bannerJavaClass.CallStatic("loadAd");
                });
            }
        }

        public bool IsBannerAdReady() {
            return _bannerJavaClass != null && _bannerJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// Unlike the other setters, this calls Java directly on the calling thread instead of
        /// posting, so the Java call has finished when this returns.
        /// </summary>
        public void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked) {
            if (_bannerJavaClass != null) {
                _bannerJavaClass.CallStatic("setAdListener", new BannerListener(onAdImpressed, onAdClicked));
            }
        }

        /// <summary>
        /// The position is converted inside the posted lambda, so showAd receives only "t" or "b".
        /// </summary>
        public void ShowBannerAd(BannerAdPosition bannerAdPosition) {
            if (_bannerJavaClass != null) {
                RunOnUiThread(() => {
                    var position = VerifyBannerType(bannerAdPosition);
                    _bannerJavaClass.CallStatic("showAd", position);
                });
            }
        }

        public void HideBannerAd() {
            if (_bannerJavaClass != null) {
                RunOnUiThread(() => {
                    _bannerJavaClass.CallStatic("hideBannerAd");
                });
            }
        }

        /// <summary>
        /// Maps the position to the one-letter code passed to showAd. Any value other than Top,
        /// including values outside the enum, gets the bottom code.
        /// </summary>
        private static string VerifyBannerType(BannerAdPosition bannerAdPosition) {
            switch (bannerAdPosition) {
                case BannerAdPosition.Top:
                    return "t";
                case BannerAdPosition.Bottom:
                    return "b";
                default:
                    return "b";
            }
        }

        /// <summary>
        /// Runs synchronously on the calling thread. ObdetecAdManager.Destroy forwards here, which
        /// is also the path taken when the Loom object is destroyed.
        /// </summary>
        public void Destroy() {
            if (_starkGameAdSdkClass != null) {
                _starkGameAdSdkClass.CallStatic("onDestory");
            }
        }
    }

    /// <summary>
    /// Proxy for the Java load-listener interface named in the base call. Java invokes onAdFail and
    /// onAdLoadSuccess by name, so these method names must match that interface. The calls arrive
    /// on a Java thread, which is why each method only enqueues work.
    /// </summary>
    public class LoadListener : AndroidJavaProxy {
        private readonly Action _onSuccess;
        private readonly Action<string> _onFail;

        public LoadListener(Action onSuccess, Action<string> onFail) : base(
            "org.saturn.stark.game.ads.listener.AdLoadListener") {
            _onSuccess = onSuccess;
            _onFail = onFail;
        }

        /// <summary>
        /// Needs Loom.Instance to exist, which ObdetecAdManager.Init ensures. An event that arrives
        /// before that throws here.
        /// </summary>
        public void onAdFail(string errorMsg) {
            Loom.Instance.ExecuteOnMainThread(() => { _onFail?.Invoke(errorMsg); });
        }

        /// <summary>
        /// A null _onSuccess is discarded by ExecuteOnMainThread. onAdFail instead always enqueues
        /// its lambda and checks _onFail only when it runs.
        /// </summary>
        public void onAdLoadSuccess() {
            Loom.Instance.ExecuteOnMainThread(_onSuccess);
        }
    }

    /// <summary>
    /// Java's onAdImpressed is routed to the show callback, so "showed" in the manager API means an
    /// impression was reported.
    /// </summary>
    public class InterstitialListener : AndroidJavaProxy {
        private readonly Action _onShow;
        private readonly Action _onClick;
        private readonly Action _onClose;

        public InterstitialListener(Action onClose, Action onClick, Action onShow) : base(
            "org.saturn.stark.game.ads.listener.GameInterstitialAdListener") {
            _onShow = onShow;
            _onClick = onClick;
            _onClose = onClose;
        }

        public void onAdClicked() {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }

        public void onAdImpressed() {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClosed() {
            Loom.Instance.ExecuteOnMainThread(_onClose);
        }
    }

    /// <summary>
    /// onRewarded arrives separately from onAdClosed. Each one is enqueued on its own, and Loom
    /// runs them in the order Java delivered them.
    /// </summary>
    public class RewardListener : AndroidJavaProxy {
        private readonly Action _onReward;
        private readonly Action _onShow;
        private readonly Action _onClick;
        private readonly Action _onClose;

        public RewardListener(Action onShow, Action onClick, Action onClose, Action onReward) : base(
            "org.saturn.stark.game.ads.listener.GameRewardAdListener") {
            _onReward = onReward;
            _onShow = onShow;
            _onClick = onClick;
            _onClose = onClose;
        }

        public void onAdClicked() {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }

        public void onAdImpressed() {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClosed() {
            Loom.Instance.ExecuteOnMainThread(_onClose);
        }

        public void onRewarded() {
            Loom.Instance.ExecuteOnMainThread(_onReward);
        }
    }

    /// <summary>
    /// Handles only impression and click; the banner API has no close callback.
    /// </summary>
    public class BannerListener : AndroidJavaProxy {
        private readonly Action _onImpressed;
        private readonly Action _onClick;

        public BannerListener(Action onImpressed, Action onClick) : base(
            "org.saturn.stark.game.ads.listener.GameBannerEventAdListener") {
            _onImpressed = onImpressed;
            _onClick = onClick;
        }

        public void onAdImpressed() {
            Loom.Instance.ExecuteOnMainThread(_onImpressed);
        }

        public void onAdClicked() {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }
    }

    /// <summary>
    /// Used on every platform other than Android. Every action does nothing and every query returns
    /// false, so no listener ever fires and ready checks never pass.
    /// </summary>
    internal class DummyBridge : IBridge {
        public DummyBridge() {
        }

        public void Destroy() {
        }

        public bool GetStarkConsentEnable() {
            return false;
        }

        public void HideBannerAd() {
        }

        public void Init() {
        }

        public bool IsBannerAdReady() {
            return false;
        }

        public bool IsInterstitialAdReady() {
            return false;
        }

        public bool IsRewardAdReady() {
            return false;
        }

        public void LoadBannerAd() {
        }

        public void LoadInterstitialAd() {
        }

        public void LoadRewardAd() {
        }

        public void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail) {
        }

        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail) {
        }

        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail) {
        }

        public void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked) {
        }

        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed) {
        }

        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward) {
        }

        public void SetStarkConsentEnable(bool enable) {
        }

        public void ShowBannerAd(BannerAdPosition bannerAdPosition) {
        }

        public void ShowInterstitialAd() {
        }

        public void ShowRewardAd() {
        }
    }

    /// <summary>
    /// Carries work from other threads to Unity's main thread. The queue is static and doubles as
    /// the lock object, so Init and every enqueue or dequeue serialize on it.
    /// </summary>
    public class Loom : MonoBehaviour {
        public static Loom Instance;
        private static readonly Queue<Action> ExecuteOnMainThreadQueue = new Queue<Action>();
        /// <summary>
        /// Must run on the main thread because it creates a GameObject. The lock plus the null
        /// check mean repeated calls create one Loom. AddComponent runs Awake immediately, so the
        /// object survives scene loads from the start.
        /// </summary>
        public static void Init() {
            lock (ExecuteOnMainThreadQueue) {
                if (Instance == null) {
                    var obj = new GameObject("Loom");
                    Instance = obj.AddComponent<Loom>();
                }
            }
        }

        void Awake() {
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Callable from Java threads because it enqueues under the lock. Null actions are ignored,
        /// so listeners can pass absent callbacks straight through.
        /// </summary>
        public void ExecuteOnMainThread(Action action) {
            if (action != null) {
                lock (ExecuteOnMainThreadQueue) {
                    ExecuteOnMainThreadQueue.Enqueue(action);
                }
            }
        }

        void Update() {
            // Drains the whole queue each frame in enqueue order. If an action enqueues another,
            // the new one also runs in the same frame. Each action is taken under the lock that
            // the SDK's threads enqueue under, and run outside it.
            while (true) {
                Action action;
                lock (ExecuteOnMainThreadQueue) {
                    if (ExecuteOnMainThreadQueue.Count == 0) {
                        break;
                    }
                    action = ExecuteOnMainThreadQueue.Dequeue();
                }
                // If an action throws, the exception leaves Update and stops the drain. The
                // actions still queued stay there and run on the next frame.
                action.Invoke();
            }
        }

        /// <summary>
        /// Losing the Loom object also tears down the native SDK. ObdetecAdManager.Destroy throws
        /// if Init never ran, but Loom is only created by that Init.
        /// </summary>
        void OnDestroy() {
            Destroy(gameObject);
            ObdetecAdManager.Destroy();
        }
    }

    public static class ObdetecAdManager {
        /// <summary>
        /// Evaluates to "ObdetecAdManager" and prefixes every log line.
        /// </summary>
        static readonly string LOG_TAG = nameof(ObdetecAdManager);

        /// <summary>
        /// Null until Init assigns it, and nothing here resets it. checkSDKInit tests it before
        /// every other call.
        /// </summary>
        private static IBridge _bridge;

        /// <summary>
        /// Safe to repeat: on Android it reuses AndroidBridge.Instance, elsewhere it makes a fresh
        /// DummyBridge, and Loom.Init keeps a single Loom. In the Unity editor Application.platform
        /// is an editor value, so the editor gets DummyBridge too.
        /// </summary>
        public static void Init() {
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] Init() called");
            }

            _bridge = Application.platform == RuntimePlatform.Android ? AndroidBridge.Instance : new DummyBridge();

            Loom.Init();
        }

        /// <summary>
        /// Throws a plain Exception instead of ignoring the call, so any manager call made before
        /// Init fails loudly at the call site.
        /// </summary>
        private static void checkSDKInit() {
            if (_bridge == null) {
                throw new Exception("ObdetecSDK Is Not Initialized, Please call ObdetecSDK.init()");
            }
        }

        /// <summary>
        /// Both log lines are gated on a debug build, so release builds only make the bridge call.
        /// </summary>
        public static bool IsInterstitialAdReady() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] IsInterstitialAdReady() called");
            }

            var interstitialAdReady = _bridge.IsInterstitialAdReady();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] IsInterstitialAdReady() return {interstitialAdReady}");
            }

            return interstitialAdReady;
        }

        /// <summary>
        /// The "called" line is debug-only, but the result is logged in every build.
        /// </summary>
        public static bool IsRewardAdReady() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] IsRewardAdReady() called");
            }

            var rewardAdReady = _bridge.IsRewardAdReady();
            Debug.Log($"[{LOG_TAG}] IsRewardAdReady() return {rewardAdReady}");
            return rewardAdReady;
        }

        /// <summary>
        /// Both log lines here are written in every build, not just debug builds.
        /// </summary>
        public static bool IsBannerAdReady() {
            checkSDKInit();
            Debug.Log($"[{LOG_TAG}] IsBannerAdReady() called");
            bool isReady = _bridge.IsBannerAdReady();
            Debug.Log($"[{LOG_TAG}] IsBannerAdReady() return {isReady}");
            return isReady;
        }

        /// <summary>
        /// Interpolating a delegate prints its type name, such as System.Action, not the target
        /// method. These logs only show that a callback was passed.
        /// </summary>
        public static void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] SetLoadInterstitialAdListener() called with: onSuccess={onSuccess}, onFail={onFail}");
            }

            _bridge.SetLoadInterstitialAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// Parameter order is showed, clicked, closed; AndroidBridge reorders these for
        /// InterstitialListener.
        /// </summary>
        public static void SetShowInterstitialAdListener(Action onAdShowed,
            Action onAdClicked, Action onAdClosed) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log(
                    $"[{LOG_TAG}] SetShowInterstitialAdListener() called with: onAdShowed={onAdShowed}, onAdClicked={onAdClicked}, onAdClosed={onAdClosed}");
            }

            _bridge.SetShowInterstitialAdListener(onAdShowed, onAdClicked, onAdClosed);
        }

        public static void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] SetLoadRewardAdListener() called with: onSuccess={onSuccess}, onFail={onFail}");
            }

            _bridge.SetLoadRewardAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// The reward callback is forwarded last and fires from the Java onRewarded event,
        /// separately from close.
        /// </summary>
        public static void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked,
            Action onAdClosed, Action onAdReward) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log(
                    $"[{LOG_TAG}] SetShowRewardAdListener() called with: onAdShowed={onAdShowed}, onAdClicked={onAdClicked}, onAdClosed={onAdClosed}");
            }

            _bridge.SetShowRewardAdListener(onAdShowed, onAdClicked, onAdClosed, onAdReward);
        }

        public static void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] SetLoadBannerAdListener() called with: onSuccess={onSuccess}, onFail={onFail}");
            }

            _bridge.SetLoadBannerAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// On Android the Java registration has already finished when this returns, because the
        /// bridge calls it directly.
        /// </summary>
        public static void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] SetShowBannerAdListener() called with: onAdImpressed={onAdImpressed}, onAdClicked={onAdClicked}");
            }

            _bridge.SetShowBannerAdListener(onAdImpressed, onAdClicked);
        }

        /// <summary>
        /// Returns before Java acts, since the bridge posts the call to the UI thread. Success or
        /// failure comes later through the load listener, on the main thread.
        /// </summary>
        public static void LoadInterstitialAd() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] LoadInterstitialAd() called");
            }

            _bridge.LoadInterstitialAd();
        }

        /// <summary>
        /// Also posted to the UI thread; the show listener's callbacks report what happened.
        /// </summary>
        public static void ShowInterstitialAd() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] ShowInterstitialAd() called");
            }

            _bridge.ShowInterstitialAd();
        }

        public static void LoadRewardAd() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] LoadRewardAd() called");
            }

            _bridge.LoadRewardAd();
        }

        /// <summary>
        /// The reward itself is signalled only through the onAdReward callback given to
        /// SetShowRewardAdListener.
        /// </summary>
        public static void ShowRewardAd() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] ShowRewardAd() called");
            }

            _bridge.ShowRewardAd();
        }

        public static void LoadBannerAd() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] LoadBannerAd() called");
            }

            _bridge.LoadBannerAd();
        }

        /// <summary>
        /// The enum value is logged as passed in; the bridge maps it to the one-letter code.
        /// </summary>
        public static void ShowBannerAd(BannerAdPosition bannerAdPosition) {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] ShowBannerAd() called with: bannerAdPosition={bannerAdPosition}");
            }

            _bridge.ShowBannerAd(bannerAdPosition);
        }

        /// <summary>
        /// Posted to the UI thread like show, so a hide right after a show runs after it, in
        /// posting order.
        /// </summary>
        public static void HideBannerAd() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] HideBannerAd() called");
            }

            _bridge.HideBannerAd();
        }

        /// <summary>
        /// _bridge stays assigned after this, so later calls still pass checkSDKInit and reach the
        /// same bridge.
        /// </summary>
        public static void Destroy() {
            checkSDKInit();
            if (Debug.isDebugBuild) {
                Debug.Log($"[{LOG_TAG}] Destroy() called");
            }

            _bridge.Destroy();
        }
    }
}
