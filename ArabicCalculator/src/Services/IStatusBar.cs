/*
 * Sets the status bar color for a given app theme, from either a hex string or a Xamarin.Forms
 * Color.
 */
using Xamarin.Essentials;

namespace ArabicCalculator.Services
{
    public interface IStatusBar
    {
        void SetColor(string hexColor , AppTheme appTheme);
        void SetColor(Xamarin.Forms.Color color, AppTheme appTheme);
    }
}
