/*
 * Gives pages a shared look and a way to pass platform objects and signals. It is a ContentPage
 * that applies the application's "InternetTemplate" control template when it is built, and it
 * holds two platform objects and a title as two-way bindable properties. UpdateNavBarColor and
 * UpdateOliveTitle raise PropertyChanged with their own method names, which match no property, so
 * any subscriber that checks PropertyName can treat them as signals.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public class IndigoContentPage : ContentPage
    {
        /// <summary>
        /// Typed as object with a null default, so any platform object can be stored; callers must
        /// cast it back themselves.
        /// </summary>
        public static readonly BindableProperty AndroidContextProperty = BindableProperty.Create(nameof(AndroidContext), typeof(object), typeof(IndigoContentPage), null, BindingMode.TwoWay);
        public static readonly BindableProperty ViewiOSControllerProperty = BindableProperty.Create(nameof(ViewiOSController), typeof(object), typeof(IndigoContentPage), null, BindingMode.TwoWay);
        public static readonly BindableProperty OliveTitleProperty = BindableProperty.Create(nameof(OliveTitle), typeof(string), typeof(IndigoContentPage), "", BindingMode.TwoWay);
        public string OliveTitleBinder { get; set; }
        public object AndroidContext
        {
            get
            {
                return GetValue(AndroidContextProperty);
            }
            set
            {
                SetValue(AndroidContextProperty, value);
            }
        }
        public int PlatformType { get; set; }

        public IndigoContentPage()
        {
            // Needs Application.Current to exist with its resources loaded. The resource indexer
            // throws if the key is missing, and the "as" cast leaves ControlTemplate null if the
            // resource is not a ControlTemplate.
            this.ControlTemplate = Application.Current.Resources["InternetTemplate"] as ControlTemplate;

        }

        public object ViewiOSController
        {
            get
            {
                return GetValue(ViewiOSControllerProperty);
            }
            set
            {
                SetValue(ViewiOSControllerProperty, value);
            }
        }

        public string OliveTitle
        {
            get
            {
                return (string)GetValue(OliveTitleProperty);
            }
            set
            {
                SetValue(OliveTitleProperty, value);
            }
        }

        public void UpdateNavBarColor()
        {
            // "UpdateNavBarColor" names no bindable property, so only listeners that compare
            // PropertyName to this exact string will react.
            OnPropertyChanged("UpdateNavBarColor");
        }
        public void UpdateOliveTitle()
        {
            OnPropertyChanged("UpdateOliveTitle");
        }
    }
}
