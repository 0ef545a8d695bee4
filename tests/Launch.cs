using System;
using System.IO;
using Launcher;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

// The app and its stand-ins are one phone per process: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArabicCalculator.Tests
{
    /// <summary>
    /// Starts the app from the launcher, as a user would, and taps through it.
    /// </summary>
    static class Launch
    {
        public static StringWriter Log { get; private set; }

        /// <summary>
        /// A fresh start is a new install (no preferences); storeUrl points the store lookup
        /// elsewhere than the launcher's store page.
        /// </summary>
        public static void Start(bool fresh = true, string storeUrl = null, params string[] args)
        {
            if (fresh) File.Delete(Path.Combine(AppContext.BaseDirectory, "preferences.txt"));
            Environment.SetEnvironmentVariable("PLAY_STORE_URL", storeUrl);
            Log = new StringWriter();
            Console.SetOut(Log);
            Phone.Start(args);
        }

        public static void Tap(params string[] names)
        {
            foreach (var name in names) Phone.Run("tap " + name);
        }

        public static T Find<T>(string name) => Screen.Page.FindByName<T>(name);

        public static string Result => Read("lblResultArabic");

        /// <summary>
        /// A label's text as read, without the marks that keep its digits left to right.
        /// </summary>
        public static string Read(string label) => Find<Label>(label).Text.Replace("\u202A", "").Replace("\u202C", "");

        public static string Memory => Find<Label>("lblMemoryValueAR").Text;
    }
}
