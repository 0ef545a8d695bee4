/*
 * Sets the Android status bar's icon style and background color for the current activity. Each
 * method posts its window work to the main thread and gets the window through GetCurrentWindow.
 * The Forms-color overload converts to hex and passes the value to the string overload.
 */
using Android.Graphics;
using Android.OS;
using ArabicCalculator.Services;
using Plugin.CurrentActivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Android.Graphics.Color;
using Window = Android.Views.Window;

namespace ArabicCalculator.Droid.Services
{
    public class StatusBar : IStatusBar
    {
        public void SetDarkTheme()
        {
            // Below API 23 (M), this method does nothing.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Window window = GetCurrentWindow();
                    // Visible is zero, which clears LightStatusBar so the icons draw light over
                    // the black bar.
                    window.DecorView.SystemUiVisibility = Android.Views.StatusBarVisibility.Visible;
                    window.SetStatusBarColor(Color.Black);
                });
            }
        }

        public void SetLightTheme()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Window window = GetCurrentWindow();
                    // Dark icons over the white bar; this flag exists only from API 23.
                    window.DecorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)Android.Views.SystemUiFlags.LightStatusBar;
                    window.SetStatusBarColor(Color.White);
                });
            }
        }

        public void SetColor(string hexColor, AppTheme appTheme)
        {
            (CrossCurrentActivity.Current.Activity as MainActivity).SetStatusBarColor(Color.ParseColor(hexColor));

            Device.BeginInvokeOnMainThread(() =>
            {
                Window window = GetCurrentWindow();
                // The dark theme needs light icons, so the flag is cleared; any other theme sets
                // it.
                if (appTheme == AppTheme.Dark) window.DecorView.SystemUiVisibility = Android.Views.StatusBarVisibility.Visible;
                else window.DecorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)Android.Views.SystemUiFlags.LightStatusBar;
            });
        }

        public void SetColor(Xamarin.Forms.Color color, AppTheme appTheme)
        {
            // ToHex gives an #AARRGGBB string, which ParseColor accepts.
            SetColor(color.ToHex(), appTheme);
        }

        void ThemeChange(Xamarin.Forms.OSAppTheme oSAppTheme) { }

        Window GetCurrentWindow()
        {
            Window window = CrossCurrentActivity.Current.Activity.Window;
            // A translucent window, or one that does not draw system bar backgrounds, ignores
            // SetStatusBarColor.
            window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
            window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
            return window;
        }
    }
}
