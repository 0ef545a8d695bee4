using ArabicCalculator.Data;
using ArabicCalculator.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // The saved theme is applied before the pages are built, and its colour goes to the
            // status bar, so a restart keeps the user's theme.
            UserAppTheme = (OSAppTheme)AppPreferences.CalcTheme;
            MainPage = new AppShell();
            DependencyService.Get<IStatusBar>().SetColor(AppPreferences.CalcThemeColorHex, (AppTheme)AppPreferences.CalcTheme);
        }
    }
}
