// Stand-ins for the plug-ins that no registry serves here: Plugin.CurrentActivity, Plugin.StoreReview,
// MarcTron's Admob interstitials and Firebase Analytics. Each prints what it does instead of reaching
// the store, the ad network or Google's servers.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; private set; }

        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}

namespace Plugin.StoreReview
{
    public class CrossStoreReview
    {
        public static CrossStoreReview Current { get; } = new CrossStoreReview();

        public void OpenStoreListing(string appId) => Console.WriteLine($"Store: listing of {appId} opened");

        public void OpenStoreReviewPage(string appId) => Console.WriteLine($"Store: review page of {appId} opened");
    }
}

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        public event EventHandler OnInterstitialLoaded;

        /// <summary>
        /// The ad arrives a second later, as from the network, and raises OnInterstitialLoaded.
        /// </summary>
        public void LoadInterstitial(string adUnitId)
        {
            Console.WriteLine($"Ads: loading interstitial {adUnitId}");
            Task.Delay(1000).ContinueWith(_ => OnInterstitialLoaded?.Invoke(this, EventArgs.Empty));
        }

        public void ShowInterstitial() => Console.WriteLine("Ads: interstitial shown");
    }
}

namespace Firebase.Analytics
{
    public class FirebaseAnalytics
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

        public static FirebaseAnalytics GetInstance(Context context) => instance;

        public void LogEvent(string name, Bundle parameters) => Console.WriteLine($"Firebase Analytics: {name} {parameters}");
    }
}
