using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using Android.OS;
using System.Threading.Tasks;

namespace ArabicCalculator.Droid
{
    /// <summary>
    /// NoHistory drops the splash from the back stack, so backing out of the main screen never
    /// returns here.
    /// </summary>
    [Activity(Theme = "@style/MyTheme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : AppCompatActivity
    {
        static readonly string TAG = "X:" + typeof(SplashActivity).Name;

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, so returning to this activity starts the main screen again.
            Task startupWork = new Task(() => { SimulateStartup(); });

            startupWork.Start();
        }

        // Prevent the back button from canceling the startup process
        public override void OnBackPressed() {}

        // Simulates background work that happens behind the splash screen
        async void SimulateStartup()
        {
            await Task.Delay(50); // Simulate a bit of startup work.

            // Called from a background task; uses the application context so the intent does not
            // hold this activity.
            StartActivity(new Intent(Application.Context, typeof(MainActivity)));
        }
    }
}
