// The launcher, which plays the phone: it starts the activity marked MainLauncher, then reads commands
// (tap X, menu X, back, wait N, quit), one a line, and prints the screen after each.
using System;
using System.Linq;
using System.Threading;
using Android.App;
using Application = Android.App.Application;
using Android.Content;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Launcher
{
    public static class Phone
    {
        public static void Main(string[] args)
        {
            Start(args);
            for (var line = Console.ReadLine(); line != null && line != "quit"; line = Console.ReadLine())
                Run(line);
        }

        /// <summary>
        /// Starts the launcher activity and waits for the app to load. --store-version V serves the
        /// Play Store page with version V; without it, and with no PLAY_STORE_URL set, the page shows
        /// the app's own version.
        /// </summary>
        public static void Start(params string[] args)
        {
            // A phone starts background work at once: enough pool threads that the app's
            // Task.Run work is not queued behind its own busy waits.
            ThreadPool.SetMinThreads(16, 16);
            var version = args.SkipWhile(a => a != "--store-version").Skip(1).FirstOrDefault();
            if (version != null || Environment.GetEnvironmentVariable("PLAY_STORE_URL") == null)
                Environment.SetEnvironmentVariable("PLAY_STORE_URL", StorePage.Start(version ?? VersionTracking.CurrentVersion));

            var loaded = Screen.Application;
            var launcher = typeof(ArabicCalculator.Droid.MainActivity).Assembly.GetTypes()
                .First(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            Application.Context.StartActivity(new Intent(Application.Context, launcher));
            SpinWait.SpinUntil(() => Screen.Application != loaded, 10000);
            Run("wait 300");
        }

        /// <summary>
        /// Runs one command and prints the screen.
        /// </summary>
        public static void Run(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 2);
            var argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "tap": Tap(argument); break;
                case "menu": Menu(argument); break;
                case "back": Screen.Application.MainPage.SendBackButtonPressed(); break;
                case "wait": Thread.Sleep(int.Parse(argument)); break;
                default: Console.WriteLine($"unknown command: {command}"); return;
            }
            Thread.Sleep(50);
            Console.WriteLine(Screen.Render());
        }

        static void Tap(string name)
        {
            var alert = Screen.Alert;
            if (alert != null && (name == alert.Accept || name == alert.Cancel))
            {
                Screen.Alert = null;
                alert.SetResult(name == alert.Accept);
                return;
            }
            var action = SnackBarExtensions.Shown?.Actions.FirstOrDefault(a => a.Text == name);
            if (action != null)
            {
                _ = SnackBarExtensions.Tap(action);
                return;
            }
            var element = Screen.Visible(Screen.Page).OfType<View>()
                .Where(v => v is Button || v.GestureRecognizers.Count > 0).OrderBy(v => v is Button ? 0 : 1)
                .FirstOrDefault(v => v.StyleId == name || ToAsciiDigits((v as Button)?.Text ?? (v as Label)?.Text) == name);
            if (element is Button button && button.IsEnabled)
                ((IButtonController)button).SendClicked();
            else if (element != null)
                element.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault()?.SendTapped(element);
            else
                Console.WriteLine($"nothing to tap: {name}");
        }

        static void Menu(string title)
        {
            var shell = (IShellController)Screen.Application.MainPage;
            var item = shell.GenerateFlyoutGrouping().SelectMany(g => g)
                .FirstOrDefault(e => (e as BaseShellItem)?.Title == title || (e as MenuItem)?.Text == title);
            if (item != null)
                shell.OnFlyoutItemSelected(item);
            else
                Console.WriteLine($"no menu item: {title}");
        }

        static string ToAsciiDigits(string text) =>
            new string((text ?? "").Select(c => char.IsDigit(c) ? (char)('0' + (int)char.GetNumericValue(c)) : c).ToArray());
    }
}
