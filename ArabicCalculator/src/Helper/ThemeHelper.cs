using Xamarin.Essentials;
using Xamarin.Forms;

namespace ArabicCalculator.Helper
{
    public static class ThemeHelper
    {
        /// <summary>
        /// Applies the other theme to the app and returns it; theme-bound colours follow at once.
        /// </summary>
        public static AppTheme Switch(AppTheme theme)
        {
            var other = theme == AppTheme.Dark ? AppTheme.Light : AppTheme.Dark;
            Application.Current.UserAppTheme = (OSAppTheme)other;
            return other;
        }
    }
}
