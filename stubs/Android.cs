// Stand-in for Android's own classes (Mono.Android) and AndroidX AppCompat, which can't be had off a
// phone. Activities are created and run through OnCreate and OnResume, and the window keeps the status
// bar colour and flags that it is given so a run can read them back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
    }

    public static class Application
    {
        public static Content.Context Context { get; } = new Content.Context();
    }

    public class Activity : Content.Context
    {
        public Views.Window Window { get; } = new Views.Window();

        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }

        public virtual void OnCreate(OS.Bundle savedInstanceState, OS.PersistableBundle persistentState) { }

        protected virtual void OnResume() { }

        public virtual void OnBackPressed() { }

        internal void Launch()
        {
            // This always passes a null bundle, so every launch acts as a first start, whereas
            // Android gives a recreated activity its saved state.
            OnCreate(null);
            OnResume();
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// Creates the intent's activity and runs it through OnCreate and OnResume.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            Console.WriteLine($"Activity: starting {intent.Component.Name}");
            ((App.Activity)Activator.CreateInstance(intent.Component)).Launch();
        }
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type) => Component = type;

        public Type Component { get; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value) => values[key] = value;

        public override string ToString() => string.Join(" ", values.Select(p => $"{p.Key}={p.Value}"));
    }

    public class PersistableBundle { }

    public enum BuildVersionCodes { M = 23, R = 30 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at API 30, whereas a phone reports its own level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb) => this.argb = argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(-1);

        /// <summary>
        /// Reads #RRGGBB or #AARRGGBB; anything else throws, as on Android.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            // Here the '#' may be missing or repeated, and colour names throw; Android needs
            // exactly one '#' before hex and also accepts names such as red.
            var hex = colorString.TrimStart('#');
            if (hex.Length == 6) hex = "FF" + hex;
            if (hex.Length != 8 || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
                throw new ArgumentException("Unknown color");
            return new Color(argb);
        }

        public override string ToString() => $"#{argb:X8}";
    }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags { TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }

    public enum StatusBarVisibility { Visible = 0 }

    [Flags]
    public enum SystemUiFlags { Visible = 0, LightStatusBar = 0x2000 }

    public class View
    {
        StatusBarVisibility systemUiVisibility;

        public StatusBarVisibility SystemUiVisibility
        {
            get => systemUiVisibility;
            set
            {
                systemUiVisibility = value;
                Console.WriteLine($"Window: system UI flags {(SystemUiFlags)value}");
            }
        }
    }

    public class Window
    {
        public View DecorView { get; } = new View();

        public WindowManagerFlags Flags { get; private set; }

        public Graphics.Color StatusBarColor { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

        public void SetStatusBarColor(Graphics.Color color)
        {
            // The colour is kept whatever the window flags are, whereas Android shows it only with
            // DrawsSystemBarBackgrounds set and TranslucentStatus clear.
            StatusBarColor = color;
            Console.WriteLine($"Window: status bar colour {color}");
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity { }
}
