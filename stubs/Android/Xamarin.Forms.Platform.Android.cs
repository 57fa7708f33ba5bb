// Stand-in for Xamarin.Forms.Platform.Android (no device): the Forms start-up entry points, the renderers that
// the app exports (ExportRenderer) made for the elements shown and handed their element, the renderer base classes
// that the Android head derives from, and the Color and resource helpers it calls.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Widget;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static AndroidPlatformServices PlatformServices { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (PlatformServices == null)
            {
                PlatformServices = new AndroidPlatformServices();
                Device.PlatformServices = PlatformServices;
                // The idiom is always Phone here, while Xamarin.Forms picks Phone or Tablet from
                // the device's screen size.
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<Internals.ISystemResourcesProvider, SystemResourcesProvider>();
                Internals.Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    // The activity that shows a Forms app: LoadApplication makes it the current app and puts its main page on the
    // stand-in screen; the lifecycle reaches the app as Android's does (start, sleep, resume, the back key).
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        Application m_application;
        Screen m_screen;
        bool m_started;

        protected void LoadApplication(Application application)
        {
            m_application = application ?? throw new ArgumentNullException(nameof(application));
            Application.Current = application;
            m_screen = new Screen(this, application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (m_application == null)
                return;
            if (m_started)
                m_application.SendResume();
            else
                m_application.SendStart();
            m_started = true;
        }

        protected override void OnResume()
        {
            base.OnResume();
            m_screen?.Resume();
        }

        protected override void OnPause()
        {
            m_screen?.Pause();
            base.OnPause();
        }

        protected override void OnStop()
        {
            m_application?.SendSleep();
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            m_screen?.Close();
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            if (m_screen == null || !m_screen.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self) =>
            global::Android.Graphics.Color.Argb((int)(self.A * 255), (int)(self.R * 255), (int)(self.G * 255), (int)(self.B * 255));
    }

    public static class ResourceManager
    {
        // The stand-in app packages no drawables, so no name resolves to a bitmap.
        public static Task<global::Android.Graphics.Bitmap> GetBitmapAsync(Resources resource, string name, Context context) =>
            Task.FromResult<global::Android.Graphics.Bitmap>(null);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context) { }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        global::Android.Views.View View { get; }
        void SetElement(VisualElement element);
    }

    /// <summary>
    /// Makes and keeps the renderers: an element gets the renderer that the app exports for its type (or a base
    /// type) when it is first shown.
    /// </summary>
    public static class Platform
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers =
            new System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer GetRenderer(VisualElement element) =>
            renderers.TryGetValue(element, out IVisualElementRenderer renderer) ? renderer : null;

        public static void SetRenderer(VisualElement element, IVisualElementRenderer renderer)
        {
            renderers.Remove(element);
            renderers.Add(element, renderer);
        }

        // Null when the app exports no renderer for the element's type.
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            // Xamarin.Forms falls back to a default renderer when nothing is exported for the
            // type, so its callers never get null as they can here.
            Type type = Internals.Registrar.Registered.GetHandlerType(element.GetType());
            if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type))
                return null;
            var renderer = (IVisualElementRenderer)Activator.CreateInstance(type, context);
            SetRenderer(element, renderer);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        global::Android.Views.View IVisualElementRenderer.View => this;

        /// <summary>
        /// Nothing in this stub reads AutoPackage, so a renderer never makes renderers for the
        /// element's children, as Xamarin.Forms does when it is true.
        /// </summary>
        protected bool AutoPackage { get; set; } = true;

        public void SetElement(VisualElement element)
        {
            TElement old = Element;
            if (old != null)
                old.PropertyChanged -= OnElementPropertyChanged;
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
            if (Element != null)
                Element.PropertyChanged += OnElementPropertyChanged;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context) { }

        // The native edit box is made for the first element; it shows the element's text.
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;
            if (Control == null)
                SetNativeControl(new FormsEditText(Context));
            Control.Text = e.NewElement.Text ?? "";
        }

        /// <summary>
        /// Text flows only from the element to the edit box here; typing in the box never changes
        /// Entry.Text, which the Xamarin.Forms renderer keeps in step.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Entry.TextProperty.PropertyName && Control != null)
                Control.Text = Element.Text ?? "";
        }
    }

    public class PageRenderer : VisualElementRenderer<Page>
    {
        public PageRenderer(Context context) : base(context) { }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use PageRenderer(Context) instead.")]
        public PageRenderer() : base(Forms.Context) { }
    }
}
