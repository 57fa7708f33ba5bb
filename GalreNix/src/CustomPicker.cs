/*
 * A Picker with one extra bindable string property, Image, which defaults to empty. The class adds
 * no other behavior.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomPicker: Picker
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
        propertyName: "Image",
        returnType: typeof(string),
        declaringType: typeof(CustomPicker),
        defaultValue: string.Empty);

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
    }
}
