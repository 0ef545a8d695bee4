/*
 * Converts the main display's pixel size into device-independent units and derives layout values
 * from it: the screen diagonal, a font size shrunk to fit a width, and an ad banner height chosen
 * by height band.
 */
using System;
using Xamarin.Essentials;

namespace ArabicCalculator
{
    class LayoutHelper
    {

        public static double PhoneDiagonal
        {
            get
            {
                // Both sides are in device-independent units, so the diagonal does not depend on
                // pixel density.
                var height = PhoneHeight;
                var width = PhoneWidth;

                var heightPow = Math.Pow(height, 2);
                var widthPow = Math.Pow(width, 2);
                // Rounded to whole device-independent units, e.g. 360 by 640 gives 734.
                var diagonal = Math.Round(Math.Sqrt(heightPow + widthPow));

                return diagonal;
            }
        }
        public static double PhoneWidth
        {
            get
            {
                // Dividing pixels by density gives device-independent units, e.g. 1080 px at
                // density 3 gives 360.
                return DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        public static double PhoneHeight
        {
            get
            {
                return DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        public static double FontSizeCanFit(double containerWidthSize, float fontSize, string text)
        {
            // Lowers the size by one per call until it is no larger than the container width, e.g.
            // width 30.5 and size 33 go 32, 31, 30 and return 30. A size already within the width
            // comes back unchanged.
            if (fontSize > containerWidthSize)
            {
                fontSize = fontSize - 1;
                return FontSizeCanFit(containerWidthSize, fontSize, text);
            }
            else
            {
                return fontSize;
            }
        }

        /// <summary>
        /// Height bands are in device-independent units: up to 400 gives 40, up to 1220 gives 60,
        /// above that 90.
        /// </summary>
        public static int GetSmartBannerDpHeight()
        {
            // Same value as PhoneHeight, e.g. 2340 px at density 3 gives 780, which falls in the
            // 60 band.
            var height = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;

            if (height <= 400)
            {
                return 40;
            }
            else if (height <= 1220)
            {
                return 60;
            }
            else
            {
                return 90;
            }
        }
    }
}
