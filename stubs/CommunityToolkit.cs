// Stand-in for Xamarin.CommunityToolkit's snackbar, which no registry serves here. It prints the message
// and its actions, and the launcher shows it on the screen until its action is tapped or it times out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    public class MessageOptions
    {
        public Color Foreground { get; set; }
        public Font Font { get; set; }
        public string Message { get; set; }
    }

    public class SnackBarActionOptions
    {
        public Color ForegroundColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Font Font { get; set; }
        public string Text { get; set; }
        public Func<Task> Action { get; set; }
    }

    public class SnackBarOptions
    {
        public MessageOptions MessageOptions { get; set; }
        public IEnumerable<SnackBarActionOptions> Actions { get; set; }
        public TimeSpan Duration { get; set; }
        public Color BackgroundColor { get; set; }
        public bool IsRtl { get; set; }
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class SnackBarExtensions
    {
        static TaskCompletionSource<bool> tapped;

        /// <summary>
        /// The snackbar on the screen, or null.
        /// </summary>
        public static SnackBarOptions Shown { get; private set; }

        /// <summary>
        /// True when an action was tapped, false when the duration ran out.
        /// </summary>
        public static async Task<bool> DisplaySnackBarAsync(this VisualElement visualElement, SnackBarOptions snackBarOptions)
        {
            Console.WriteLine($"Snackbar: {snackBarOptions.MessageOptions.Message} [{string.Join("] [", snackBarOptions.Actions.Select(a => a.Text))}]");
            tapped = new TaskCompletionSource<bool>();
            Shown = snackBarOptions;
            var result = await Task.WhenAny(tapped.Task, Task.Delay(snackBarOptions.Duration)) == tapped.Task;
            Shown = null;
            return result;
        }

        public static async Task Tap(SnackBarActionOptions action)
        {
            await action.Action();
            tapped.TrySetResult(true);
        }
    }
}
