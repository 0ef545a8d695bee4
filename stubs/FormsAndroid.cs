// Stand-in for Xamarin.Forms.Platform.Android, whose renderers need a phone. Forms.Init gives Forms a
// plain platform (main-thread work runs at once), and the renderer is text: it creates the shell's
// current page as a phone would, sends it Appearing, and writes the screen out line by line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new Platform.Android.PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.PlatformServices>();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AppCompatActivity
    {
        public void LoadApplication(Application application) => Screen.Load(application);

        public void SetStatusBarColor(global::Android.Graphics.Color color) => Window.SetStatusBarColor(color);
    }

    class PlatformServices : IPlatformServices, ISystemResourcesProvider
    {
        public bool IsInvokeRequired => false;
        /// <summary>
        /// Always Light, whereas Forms on Android follows the device's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Runs the action at once on the calling thread, whereas Android posts it to the UI
        /// thread's queue.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// Every native view measures as an empty size here, whereas Android measures the rendered
        /// view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size == NamedSize.Micro ? 10 : size == NamedSize.Small ? 12 : size == NamedSize.Large ? 22 : size == NamedSize.Medium ? 17 : 14;

        /// <summary>
        /// The callback runs on a thread-pool thread after each interval, whereas Android runs it
        /// on the UI thread.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) =>
            Task.Run(async () => { do await Task.Delay(interval); while (callback()); });

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    /// <summary>
    /// The phone's screen as text.
    /// </summary>
    public static class Screen
    {
        static Page shown;

        public static Application Application { get; private set; }

        /// <summary>
        /// The open alert, or null.
        /// </summary>
        public static AlertArguments Alert { get; set; }

        internal static void Load(Application application)
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(application, Page.AlertSignalName, (page, alert) => Alert = alert);
            shown = null;
            Application = application;
            Console.WriteLine($"Forms: loaded {application.GetType().Name}, showing {Page.GetType().Name}");
        }

        /// <summary>
        /// The page on top; the current shell content's page is created first, as a phone would.
        /// </summary>
        public static Page Page
        {
            get
            {
                var shell = (Shell)Application.MainPage;
                ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
                if (shell.CurrentPage != shown)
                {
                    shown?.SendDisappearing();
                    shown = shell.CurrentPage;
                    ((IVisualElementController)shown).IsPlatformEnabled = true;
                    shown.SendAppearing();
                }
                return shown;
            }
        }

        /// <summary>
        /// The visible elements of the page, in the order they are laid out.
        /// </summary>
        public static IEnumerable<Element> Visible(Element element) =>
            element is VisualElement view && !view.IsVisible
                ? Enumerable.Empty<Element>()
                : new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Visible));

        public static string Render()
        {
            var page = Page;
            var text = new StringBuilder($"{((Shell)Application.MainPage).CurrentState.Location} ({Application.RequestedTheme})");
            Element row = null;
            foreach (var element in Visible(page))
            {
                if (element is Label label)
                    text.Append($"\n{Named(label, label.Text ?? label.FormattedText?.ToString())}");
                if (element is Button button)
                    text.Append($"{(button.Parent == row ? " " : "\n")}[{Named(button, button.Text)}{(button.IsEnabled ? "" : " (disabled)")}]");
                row = element is Button ? element.Parent : null;
            }
            text.AppendLine();
            if (Alert != null)
                text.AppendLine($"alert: {Alert.Title} / {Alert.Message} [{Alert.Accept}] [{Alert.Cancel}]");
            var snackBar = SnackBarExtensions.Shown;
            if (snackBar != null)
                text.AppendLine($"snackbar: {snackBar.MessageOptions.Message} [{string.Join("] [", snackBar.Actions.Select(a => a.Text))}]");
            return text.ToString();
        }

        static string Named(Element element, string text) => element.StyleId == null ? text : $"{element.StyleId}: {text}";
    }
}
