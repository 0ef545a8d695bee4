/*
 * Code-behind for a flyout header view; the constructor only loads its XAML-defined layout.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator.Controls
{
    public partial class FlyoutHeader : ContentView
    {
        public FlyoutHeader()
        {
            InitializeComponent();
        }
    }
}
