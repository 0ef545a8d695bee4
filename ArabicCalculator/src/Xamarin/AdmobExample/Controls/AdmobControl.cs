/*
 * A Xamarin.Forms view with no content of its own that holds an ad unit identifier as a bindable
 * string property.
 */
using Xamarin.Forms;

namespace Xamarin.AdmobExample.Controls
{
    //http://developer.xamarin.com/guides/cross-platform/xamarin-forms/custom-renderer/view/
    public class AdmobControl: View
    {
		public AdmobControl()
		{
		}

		/// <summary>
		/// Defaults to an empty string and binds one-way from source to view.
		/// </summary>
		public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(
			propertyName: "AdUnitId",
			returnType: typeof(string),
            declaringType: typeof(AdmobControl),
			defaultValue: string.Empty,
			defaultBindingMode: BindingMode.OneWay
		);

        public string AdUnitId
		{
			// Reads from the bindable property store, so a binding can supply the value.
			get => (string)GetValue(AdUnitIdProperty);
			set => SetValue(AdUnitIdProperty, value);
		}
    }
}
