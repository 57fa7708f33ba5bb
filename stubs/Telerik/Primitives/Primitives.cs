// Stand-in for Telerik.XamarinForms.Primitives: RadBorder, RadBusyIndicator, RadCheckBox, RadHighlightLabel, RadPopup.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    /// <summary>
    /// Only stores the border settings. Nothing in this stub draws a border or rounds corners,
    /// unlike Telerik's RadBorder, which renders them around its content.
    /// </summary>
    public class RadBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RadBorder), Color.Default);

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(Thickness), typeof(RadBorder), default(Thickness));

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(RadBorder), default(Thickness));

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Thickness BorderThickness
        {
            get => (Thickness)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }

    /// <summary>
    /// IsBusy and AnimationContentColor are only stored here. The content stays shown and no busy
    /// animation is drawn, whereas Telerik's indicator shows its animation while IsBusy is true.
    /// </summary>
    public class RadBusyIndicator : ContentView
    {
        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), false);

        public static readonly BindableProperty AnimationContentColorProperty =
            BindableProperty.Create(nameof(AnimationContentColor), typeof(Color), typeof(RadBusyIndicator), Color.Default);

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public Color AnimationContentColor
        {
            get => (Color)GetValue(AnimationContentColorProperty);
            set => SetValue(AnimationContentColorProperty, value);
        }
    }

    /// <summary>A check box: the Forms CheckBox.</summary>
    public class RadCheckBox : CheckBox
    {
    }

    /// <summary>A label whose text is UnformattedText; HighlightText names the part drawn in HighlightTextColor.</summary>
    public class RadHighlightLabel : Label
    {
        /// <summary>
        /// Copies UnformattedText straight into Text. HighlightText and HighlightTextColor are
        /// stored but never applied, so no part of the text is drawn highlighted, unlike Telerik's
        /// label.
        /// </summary>
        public static readonly BindableProperty UnformattedTextProperty =
            BindableProperty.Create(nameof(UnformattedText), typeof(string), typeof(RadHighlightLabel), null,
                propertyChanged: (b, o, n) => ((Label)b).Text = (string)n);

        public static readonly BindableProperty HighlightTextProperty =
            BindableProperty.Create(nameof(HighlightText), typeof(string), typeof(RadHighlightLabel), null);

        public static readonly BindableProperty HighlightTextColorProperty =
            BindableProperty.Create(nameof(HighlightTextColor), typeof(Color), typeof(RadHighlightLabel), Color.Default);

        public string UnformattedText
        {
            get => (string)GetValue(UnformattedTextProperty);
            set => SetValue(UnformattedTextProperty, value);
        }

        public string HighlightText
        {
            get => (string)GetValue(HighlightTextProperty);
            set => SetValue(HighlightTextProperty, value);
        }

        public Color HighlightTextColor
        {
            get => (Color)GetValue(HighlightTextColorProperty);
            set => SetValue(HighlightTextColorProperty, value);
        }
    }

    public enum PlacementMode
    {
        Center,
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>
    /// A popup: its Content shows while IsOpen is true. It is attached to a host element through
    /// RadPopup.Popup; it takes the host as parent and follows the host's BindingContext.
    /// </summary>
    public class RadPopup : ContentView
    {
        public static readonly BindableProperty PopupProperty =
            BindableProperty.CreateAttached("Popup", typeof(RadPopup), typeof(RadPopup), null, propertyChanged: OnPopupChanged);

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(RadPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsModalProperty =
            BindableProperty.Create(nameof(IsModal), typeof(bool), typeof(RadPopup), false);

        public static readonly BindableProperty PlacementProperty =
            BindableProperty.Create(nameof(Placement), typeof(PlacementMode), typeof(RadPopup), PlacementMode.Center);

        public static readonly BindableProperty VerticalOffsetProperty =
            BindableProperty.Create(nameof(VerticalOffset), typeof(double), typeof(RadPopup), 0d);

        public static readonly BindableProperty OutsideBackgroundColorProperty =
            BindableProperty.Create(nameof(OutsideBackgroundColor), typeof(Color), typeof(RadPopup), Color.Default);

        public static RadPopup GetPopup(BindableObject host) => (RadPopup)host.GetValue(PopupProperty);

        public static void SetPopup(BindableObject host, RadPopup popup) => host.SetValue(PopupProperty, popup);

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public bool IsModal
        {
            get => (bool)GetValue(IsModalProperty);
            set => SetValue(IsModalProperty, value);
        }

        public PlacementMode Placement
        {
            get => (PlacementMode)GetValue(PlacementProperty);
            set => SetValue(PlacementProperty, value);
        }

        public double VerticalOffset
        {
            get => (double)GetValue(VerticalOffsetProperty);
            set => SetValue(VerticalOffsetProperty, value);
        }

        public Color OutsideBackgroundColor
        {
            get => (Color)GetValue(OutsideBackgroundColorProperty);
            set => SetValue(OutsideBackgroundColorProperty, value);
        }

        static void OnPopupChanged(BindableObject host, object oldValue, object newValue)
        {
            if (oldValue is RadPopup old)
            {
                host.BindingContextChanged -= old.OnHostBindingContextChanged;
                old.Parent = null;
            }
            if (newValue is RadPopup popup)
            {
                popup.Parent = host as Element;
                host.BindingContextChanged += popup.OnHostBindingContextChanged;
            }
        }

        void OnHostBindingContextChanged(object sender, System.EventArgs e)
        {
            SetInheritedBindingContext(this, ((BindableObject)sender).BindingContext);
        }
    }
}
