/*
 * Android page renderer that gives the page its Android context, which DeviceOrientation_Android
 * reads later. It also keeps the native title in step with the page's own title properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using System.ComponentModel;

namespace GalreNix.Droid
{
    public class IndigoContentPageRenderer : PageRenderer
    {
        Context _mContext;

        public IndigoContentPageRenderer(Context context) : base(context)
        {
            _mContext = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            // Setup runs only when a new element arrives with no previous one, so a swap between
            // elements skips it.
            if (e.OldElement != null || Element == null)
            {
                return;
            }

            if (Element != null)
            {
                IndigoContentPage page = Element as IndigoContentPage;

                Element.Title = page.OliveTitle;

                ((IndigoContentPage)Element).AndroidContext = _mContext;
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            Update(e.PropertyName);
        }

        public void Update(string propertyName)
        {
            if (Element == null)
            {
                return;
            }

            // Only the property name "UpdateOliveTitle" triggers a refresh; the title then comes
            // from OliveTitleBinder rather than the OliveTitle used at attach.
            if (propertyName == "UpdateOliveTitle")
            {
                IndigoContentPage page = Element as IndigoContentPage;

                Element.Title = page.OliveTitleBinder;
            }
        }

    }


}
