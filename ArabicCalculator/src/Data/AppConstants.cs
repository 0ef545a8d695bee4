using Xamarin.Forms;

namespace ArabicCalculator.Data
{
    public static class AppConstants
    {
        /// <summary>
        /// Both branches return the same value, so the platform check does not change the result.
        /// </summary>
        public static string AppId
        {
            get
            {
                var isReal = Device.RuntimePlatform == Device.Android;

                return (isReal) ? "YOUR_ADMOB_APP_ID" : "YOUR_ADMOB_APP_ID";

            }
        }
        /// <summary>
        /// Glyph string keeps a trailing space after the icon character.
        /// </summary>
        public static string BackSpace
        {
            get
            {
                return "\uf55a ";

            }
        }

        /// <summary>
        /// The test id is assigned then overwritten, so the returned value is always the unit id
        /// above.
        /// </summary>
        public static string BannerId
        {
            get
            {
                var adUnitId = "YOUR_BANNER_AD_UNIT_ID";
                var adTestId = "ca-app-pub-3940256099942544/6300978111";
                var adUnitIdAndroid = "";
                adUnitIdAndroid = adTestId;
                adUnitIdAndroid = adUnitId;
                var isReal = Device.RuntimePlatform == Device.Android;
                return adUnitIdAndroid;
            }
        }

        /// <summary>
        /// As with the banner, the final assignment wins and the unit id is returned.
        /// </summary>
        public static string InterstitialId
        {
            get
            {
                var adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
                var adTestId = "ca-app-pub-3940256099942544/1033173712";
                var adUnitIdAndroid = "";
                adUnitIdAndroid = adTestId;
                adUnitIdAndroid = adUnitId;
                var isReal = Device.RuntimePlatform == Device.Android;
                return adUnitIdAndroid;

            }
        }

        /// <summary>
        /// Returns the rewarded unit id on every platform; the platform flag is not read.
        /// </summary>
        public static string RewardedVideoId
        {
            get
            {
                var adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
                var adUnitIdAndroid = "";
                adUnitIdAndroid = adUnitId;
                var isReal = Device.RuntimePlatform == Device.Android;
                return adUnitIdAndroid;
            }
        }
    }
}
