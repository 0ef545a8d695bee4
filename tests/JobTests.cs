/*
 * xUnit scenarios that run the whole app through the text launcher. Each test boots it with Start,
 * taps keys by name, and sends menu and wait commands through Phone.Run. It then checks the
 * rendered screen, the console log, the activity window and AppPreferences. Start(fresh: false) is
 * used where a value must outlast a restart, and Start's args and storeUrl set up the store page
 * for the version check. Results use Arabic-Indic digits with a comma as the decimal separator.
 */
using System.Linq;
using ArabicCalculator.Data;
using Launcher;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static ArabicCalculator.Tests.Launch;

namespace ArabicCalculator.Tests
{
    public class JobTests
    {
        [Fact]
        public void StartShowsTheCalculatorThroughMainActivity()
        {
            Start();

            var log = Log.ToString();
            // StartActivity logs each activity it starts, so this order shows that the splash
            // activity ran before MainActivity.
            Assert.True(log.IndexOf("starting SplashActivity") < log.IndexOf("starting MainActivity"));
            Assert.IsType<App>(Screen.Application);
            Assert.IsType<AppShell>(Screen.Application.MainPage);
            Assert.IsType<CalculatorPage>(Screen.Page);
            // A render begins with the shell route and the requested theme; a fresh start shows
            // Light.
            Assert.StartsWith("//animals/Calculator (Light)", Screen.Render());
            Assert.Contains("[٧]", Screen.Render());
        }

        [Fact]
        public void ArithmeticKeys()
        {
            Start();

            // 12 + 3.5 = 15.5, written ١٥,٥; the status line keeps the whole expression.
            Tap("1", "2", "+", "3", "btnDecimal", "5", "=");
            Assert.Equal("١٥,٥", Result);
            Assert.Equal("١٢ + ٣,٥", Read("lblCalcStatus"));
            // A decimal point with no digit before it reads as 0.5, so 12 + 0.5 = 12.5.
            Tap("btnClear", "1", "2", "+", "btnDecimal", "5", "=");
            Assert.Equal("١٢,٥", Result);
            Tap("btnClear", "2", "×", "3", "-", "4", "=");
            Assert.Equal("٢", Result);
            // There is no clear between these cases: a digit typed after = starts a new
            // calculation, and dividing by zero shows a fixed text instead of a number.
            Tap("8", "÷", "0", "=");
            Assert.Equal("  العالم كله💫", Result);
            Tap("9", "÷", "4", "=");
            Assert.Equal("٢,٢٥", Result);
            // 1 ÷ 1000000 is shown in full as 0.000001, not in exponent form.
            Tap("1", "÷", "1", "0", "0", "0", "0", "0", "0", "=");
            Assert.Equal("٠,٠٠٠٠٠١", Result);
        }

        [Fact]
        public void EditingKeys()
        {
            Start();

            // ± on 5 gives -٥, with an ASCII minus sign.
            Tap("5", "btnPlusMinus");
            Assert.Equal("-٥", Result);
            Tap("btnClear", "5", "0", "%");
            Assert.Equal("٠,٥", Result);
            // After an operator, percent is taken of the first operand: 10% of 200 is 20, so 200 +
            // 20 = 220.
            Tap("btnClear", "2", "0", "0", "+", "1", "0", "%");
            Assert.Equal("٢٢٠", Result);
            Tap("btnClear", "1", "2", "3", "btnBack");
            Assert.Equal("١٢", Result);
            Tap("btnClear");
            Assert.Equal("", Result);
            // The sixteenth 7 is dropped because the entry keeps 15 characters; it holds ASCII
            // digits while Result shows Arabic-Indic ones.
            Tap(Enumerable.Repeat("7", 16).ToArray());
            Assert.Equal(new string('7', 15), Find<Entry>("resultText").Text);
        }

        [Fact]
        public void MemoryKeysAndTheirValueSurviveARestart()
        {
            Start();
            Assert.False(Find<Grid>("MemoryGrid").IsVisible);

            // 5 M+ then 2 M− leaves 3 in memory.
            Tap("btnMemory", "5", "PlusMemory", "btnClear", "2", "MinusMemory");
            Assert.Equal("٣", Memory);

            // After a restart, both the memory row's visibility and the stored 3 come back.
            Start(fresh: false);
            Assert.True(Find<Grid>("MemoryGrid").IsVisible);
            Assert.Equal("٣", Memory);
            Tap("RecallMemory");
            Assert.Equal("٣", Result);
            // Clearing resets memory to 0, and btnMemory hides the row again.
            Tap("MemoryClear", "btnMemory");
            Assert.Equal("٠", Memory);
            Assert.False(Find<Grid>("MemoryGrid").IsVisible);
        }

        [Fact]
        public void CopyTheResult()
        {
            Start();

            Tap("btnCopy");
            Assert.Equal("لا توجد قيمة متاحة للنسخ", Memory);
            Tap("4", "2", "btnCopy");
            Assert.Equal("تم نسخ القيمة", Memory);
            // Tapping the result label also copies, so "Clipboard: ٤٢" appears twice; Split then
            // gives three parts, hence 2.
            Tap("lblResultArabic");
            Assert.Equal(2, Log.ToString().Split("Clipboard: ٤٢").Length - 1);
        }

        [Fact]
        public void ThemeToggleReachesTheStatusBarAndIsRestored()
        {
            Start();
            var window = CrossCurrentActivity.Current.Activity.Window;
            Assert.Equal("#FFECECEC", window.StatusBarColor.ToString());

            // Toggling saves Dark (2 in AppTheme), recolours TopGrid at once and repaints the
            // status bar. SystemUiVisibility 0 clears LightStatusBar, so the status bar icons turn
            // light.
            Tap("btnLightDarkTheme");
            Assert.Equal((int)Xamarin.Essentials.AppTheme.Dark, AppPreferences.CalcTheme);
            Assert.Equal(Color.FromHex("#1C1C1C"), Find<Grid>("TopGrid").BackgroundColor);
            Assert.Equal("#FF1C1C1C", window.StatusBarColor.ToString());
            Assert.Equal(Android.Views.StatusBarVisibility.Visible, window.DecorView.SystemUiVisibility);

            // After a restart, the saved Dark theme wins over the platform's Light, and the window
            // is read again from the current activity.
            Start(fresh: false);
            Assert.Equal(OSAppTheme.Dark, Screen.Application.RequestedTheme);
            Assert.Equal(Color.FromHex("#1C1C1C"), Find<Grid>("TopGrid").BackgroundColor);
            Assert.Equal("#FF1C1C1C", CrossCurrentActivity.Current.Activity.Window.StatusBarColor.ToString());
        }

        [Fact]
        public void RateAsksAndOpensTheReviewPage()
        {
            Start();

            // The rate button asks first; cancelling leaves CalcRate at 0.
            Tap("btnStars");
            Assert.Contains("alert: تقييم تطبيق", Screen.Render());
            Tap("إلغاء");
            Assert.Equal(0, AppPreferences.CalcRate);
            // Accepting counts the rating, opens the review page and logs RatingClick=1 in the
            // Bundle's key=value text.
            Tap("btnStars", "نعم");
            Assert.Equal(1, AppPreferences.CalcRate);
            Assert.Contains("Store: review page of com.welmeria.arabiccalculator opened", Log.ToString());
            Assert.Contains("Firebase Analytics: Calculator RatingClick=1", Log.ToString());

            // The RateUsPage reached from the flyout has its own Learn more button, which raises
            // CalcRate to 2 under a different app id.
            Phone.Run("menu تقييم التطبيق");
            Tap("Learn more");
            Assert.Equal(2, AppPreferences.CalcRate);
            Assert.Contains("Store: review page of com.example.arabiccalculator opened", Log.ToString());
        }

        [Fact]
        public void ShareTheApp()
        {
            Start();

            // Sharing sends the Play Store link with the app id, counts the share and logs it.
            Tap("btnShare");
            Assert.Contains("Share: مشاركة التطبيق https://play.google.com/store/apps/details?id=com.welmeria.arabiccalculator", Log.ToString());
            Assert.Equal(1, AppPreferences.CalcShare);
            Assert.Contains("Firebase Analytics: Calculator ShareClick=1", Log.ToString());
        }

        [Fact]
        public void GiftAdLoadsThenShows()
        {
            Start();

            // The gift button stays disabled while the ad loads. The load event comes after 1000
            // ms, so waiting 1500 ms covers it, and by then the ad is shown and the button is
            // enabled again.
            Tap("btnGiftAds");
            Assert.Contains("[btnGiftAds: 🎁 (disabled)]", Screen.Render());
            Phone.Run("wait 1500");
            Assert.Contains("Ads: interstitial shown", Log.ToString());
            Assert.True(Find<Button>("btnGiftAds").IsEnabled);
        }

        [Fact]
        public void NewVersionNoticeOpensTheListing()
        {
            // A store version of 9.9 is above the app's, so after the background check a snackbar
            // offers an update, and its action opens the listing.
            Start(args: new[] { "--store-version", "9.9" });
            Phone.Run("wait 1000");
            Assert.Contains("snackbar: تم العثور على تحديثات جديدة [تحديث]", Screen.Render());
            Tap("تحديث");
            Assert.Contains("Store: listing of com.welmeria.arabiccalculator opened", Log.ToString());

            // With a store address where the fetch fails, the lookup gives Error and no snackbar
            // is printed.
            Start(storeUrl: "http://127.0.0.1:1/");
            Phone.Run("wait 1000");
            Assert.DoesNotContain("Snackbar:", Log.ToString());
        }

        [Fact]
        public void RateAndShareHintsShowAfterStart()
        {
            Start();
            var stars = Find<Button>("btnStars").FontSize;

            // About 2.8 s after Start the rate hint shows and the stars grow to 1.5 times their
            // size; about 2.2 s later the share hint replaces it and the size returns to normal.
            Phone.Run("wait 2800");
            Assert.Equal("انقر هنا لتقييم التطبيق", Memory);
            Assert.Equal(stars * 1.5, Find<Button>("btnStars").FontSize);
            Phone.Run("wait 2200");
            Assert.Equal("انقر هنا لمشاركة التطبيق", Memory);
            Assert.Equal(stars, Find<Button>("btnStars").FontSize);
        }

        [Fact]
        public void FlyoutAndSettingsNavigation()
        {
            Start();

            Phone.Run("menu تفقيط");
            Assert.StartsWith("//animals/tafqueet", Screen.Render());
            Phone.Run("menu أبجد");
            Assert.StartsWith("//animals/adad", Screen.Render());
            Phone.Run("menu تقييم التطبيق");
            Assert.IsType<RateUsPage>(Screen.Page);
            Phone.Run("menu آلة حاسبة");
            // Settings is pushed above the calculator route and is served by a RateUsPage. Back
            // pops it, and the trailing space in the check keeps /settingspage from matching.
            Phone.Run("menu الإعدادات");
            Assert.StartsWith("//animals/Calculator/settingspage", Screen.Render());
            Assert.IsType<RateUsPage>(Screen.Page);
            Phone.Run("back");
            Assert.StartsWith("//animals/Calculator ", Screen.Render());
        }

        [Fact]
        public void AnalyticsEventsReachFirebase()
        {
            Start();

            // With memory on, 2 + 2 logs Calculation=4 and M+ logs OnMemory=4, alongside
            // CalcNOTO=1 and the first-install date in CalculatorHelper.DateTimeNow's text.
            Tap("btnMemory", "2", "+", "2", "=", "PlusMemory");
            var log = Log.ToString();
            Assert.Contains("Firebase Analytics: Calculator CalcNOTO=1", log);
            Assert.Contains("Firebase Analytics: Calculator FirstInstallDate=" + CalculatorHelper.DateTimeNow(), log);
            Assert.Contains("Firebase Analytics: Calculator Calculation=4", log);
            Assert.Contains("Firebase Analytics: Calculator OnMemory=4", log);
        }
    }
}
