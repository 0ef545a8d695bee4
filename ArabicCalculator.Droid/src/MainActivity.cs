/*
 * Android activity that boots the app: it initialises Xamarin.Essentials, the current-activity
 * plug-in and Xamarin.Forms with the incoming state, registers this head's status bar and
 * analytics services, then hands control to the shared App.
 */
using Android.App;
using Android.OS;
using ArabicCalculator.Droid.Services;
using ArabicCalculator.Services;
using Plugin.CurrentActivity;
using Xamarin.Forms;

namespace ArabicCalculator.Droid
{
    [Activity(Label = "آلة حاسبة", Theme = "@style/MainTheme")]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);
            // Registration has to come before LoadApplication, because App's constructor asks
            // DependencyService for IStatusBar at once.
            DependencyService.Register<IStatusBar, StatusBar>();
            DependencyService.Register<IEventTracker, EventTracker>();

            LoadApplication(new App());
        }
    }
}
