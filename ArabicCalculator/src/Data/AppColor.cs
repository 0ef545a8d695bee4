/*
 * Shared color value; HexOrange returns Xamarin.Forms Color.Orange, not a hex string.
 */
namespace ArabicCalculator.Data
{
    public static class AppColor
    {
        public static Xamarin.Forms.Color HexOrange => Xamarin.Forms.Color.Orange;
    }
}
