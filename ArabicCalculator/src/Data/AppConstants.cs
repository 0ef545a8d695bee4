/*
 * Exposes fixed strings through static read-only getters, for ad identifiers and a backspace
 * label; each getter returns one literal, so every read yields the same value.
 */
namespace ArabicCalculator.Data
{
    public static class AppConstants
    {
        public static string AppId
        {
            get
            {
                return "YOUR_ADMOB_APP_ID";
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
        /// With no setter on these properties, callers can read the identifiers but cannot reassign
        /// them at runtime.
        /// </summary>
        public static string BannerId
        {
            get
            {
                return "YOUR_BANNER_AD_UNIT_ID";
            }
        }

        public static string InterstitialId
        {
            get
            {
                return "YOUR_INTERSTITIAL_AD_UNIT_ID";
            }
        }

        public static string RewardedVideoId
        {
            get
            {
                return "YOUR_REWARDED_AD_UNIT_ID";
            }
        }
    }
}
