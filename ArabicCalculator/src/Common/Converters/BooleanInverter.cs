/*
 * Value converter that negates a boolean in both directions, usable directly in XAML as a markup
 * extension because ProvideValue returns this same instance.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator.Common.Converters
{
    class BooleanInverter : IValueConverter, IMarkupExtension
    {
        /// <summary>
        /// The unchecked cast throws NullReferenceException on null and InvalidCastException on any
        /// non-bool value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((bool)value);
        }

        public object ProvideValue(IServiceProvider serviceProvider) => this;
    }
 
}
