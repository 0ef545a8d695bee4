/*
 * Page with one handler: a click opens the store review page for AppId, then increments
 * AppPreferences.CalcRate.
 */
using ArabicCalculator.Data;
using Plugin.StoreReview;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateUsPage : ContentPage
    {
        private readonly string AppId = "com.example.arabiccalculator";
        public RateUsPage()
        {
            InitializeComponent();
        }

        private void RateUs_Clicked(object sender, EventArgs e)
        {
            CrossStoreReview.Current.OpenStoreReviewPage(AppId);
            // This is counted on every click, whether or not a review is actually left.
            AppPreferences.CalcRate++;
        }
    }
}
