// Stand-in for Xamarin.Essentials, whose NuGet build throws off a phone: Preferences are kept in a file
// beside the program so values survive a restart; Share, Clipboard and Vibration print what they do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public enum AppTheme { Unspecified, Light, Dark }

    public static class Platform
    {
        /// <summary>
        /// Only prints, whereas Essentials keeps the activity for its later calls.
        /// </summary>
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) =>
            Console.WriteLine($"Essentials: initialised for {activity.GetType().Name}");
    }

    public static class Preferences
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "preferences.txt");
        static readonly object gate = new object();

        public static int Get(string key, int defaultValue) => Read(key, defaultValue);
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue);
        public static string Get(string key, string defaultValue) => Read(key, defaultValue);
        public static DateTime Get(string key, DateTime defaultValue) => Read(key, defaultValue);

        public static void Set(string key, int value) => Write(key, value);
        public static void Set(string key, bool value) => Write(key, value);
        public static void Set(string key, string value) => Write(key, value);
        /// <summary>
        /// A DateTime is stored as invariant text, which keeps whole seconds only and loses its
        /// Kind; Essentials stores DateTime.ToBinary, which keeps both.
        /// </summary>
        public static void Set(string key, DateTime value) => Write(key, value);

        static T Read<T>(string key, T defaultValue)
        {
            lock (gate)
                return Load().TryGetValue(key, out var text)
                    ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                    : defaultValue;
        }

        static void Write(string key, object value)
        {
            lock (gate)
            {
                var values = Load();
                values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
                File.WriteAllLines(path, values.Select(p => $"{p.Key}={p.Value}"));
            }
        }

        static Dictionary<string, string> Load() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
        public string Title { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"Share: {request.Title} {request.Uri}");
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        public static Task SetTextAsync(string text)
        {
            Console.WriteLine($"Clipboard: {text}");
            return Task.CompletedTask;
        }
    }

    public static class Vibration
    {
        public static void Vibrate(TimeSpan duration) => Console.WriteLine($"Vibration: {duration.TotalMilliseconds} ms");
    }

    public static class VersionTracking
    {
        /// <summary>
        /// The version name that the Android head's manifest states.
        /// </summary>
        public static string CurrentVersion => XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"))
            .Root.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")).Value;
    }

    public struct DisplayInfo
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Density { get; set; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// The stand-in phone's screen: 1080 by 1920 pixels at density 3.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo { Width = 1080, Height = 1920, Density = 3 };
    }
}
