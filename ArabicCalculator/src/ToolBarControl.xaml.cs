/*
 * Builds a toolbar of three buttons. Once the XAML loads, their captions are converted to Arabic
 * digits, and their margins and font sizes are scaled from the phone diagonal. The share button
 * opens the platform share sheet and afterwards increments a stored share count.
 */
using ArabicCalculator.Data;

using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToolBarControl : ContentView
    {
        private readonly string MemoryLabel = " ذاكرة";
        private readonly string PageName = "Calculator";

        /* ============ Constructor ============ */
        public ToolBarControl()
        {
            // This must run first, because btnShare, btnStars and btnUnlock are created from the
            // XAML and are used straight after.
            InitializeComponent();
            btnShare.Text = NumeralHelper.ToArabic(btnShare.Text);
            btnStars.Text = NumeralHelper.ToArabic(btnStars.Text);
            btnUnlock.Text = NumeralHelper.ToArabic(btnUnlock.Text);

            // Example: with a diagonal of 800, 800 / 16 * 0.5 gives 25, so the stars button gets
            // 30, share gets 25 and unlock gets 27.5.
            double menuSize = LayoutHelper.PhoneDiagonal / 16f * 0.5;
            Thickness toolsThickness = new Thickness(4, 0, 4, 0);
            
            btnStars.Margin = toolsThickness;
            btnStars.FontSize = menuSize * 1.2;

            btnShare.Margin = toolsThickness;
            btnShare.FontSize = menuSize ;

            btnUnlock.Margin = toolsThickness;
            btnUnlock.FontSize = menuSize * 1.1;
        }

        /* =============== EventHanders ================ */
        void OnStars(object sender, EventArgs e)
        {
        }

        void OnUnlock(object sender, EventArgs e)
        {
        }

        async void OnShare(object sender, EventArgs e)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = "https://play.google.com/store/apps/details?id=com.welmeria.arabiccalculator",
                Title = "مشاركة التطبيق"
            }).ConfigureAwait(false);

            // This runs only after the share request completes without throwing, and because of
            // ConfigureAwait(false) it may run off the UI thread.
            AppPreferences.CalcShare++;
        }
    }
}
