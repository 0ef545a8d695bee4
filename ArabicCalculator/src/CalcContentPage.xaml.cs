/*
 * Declares an empty ContentPage subclass whose only constructor is private, so only the class
 * itself can create it.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.StoreReview;

namespace ArabicCalculator
{
    public class CalcContentPage : ContentPage
    {
        CalcContentPage() {
        }
    }
}
