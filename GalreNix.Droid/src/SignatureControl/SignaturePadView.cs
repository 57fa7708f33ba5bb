/*
 * Holds the signature pad's look and its results as bindable properties, for a platform renderer
 * to read and write. Save and Clear store nothing: each raises PropertyChanged under a name that
 * matches no property, and the listening renderer reacts to that name. Values the renderer writes
 * into the TwoWay properties flow back to whatever they are bound to.
 */
using Xamarin.Forms;

namespace SignatureControl
{
    /// <summary>
    /// The Forms side of the signature pad that SignaturePadRenderer draws as a SignaturePad (or a
    /// SignaturePadPrinted, with the signer's printed name, when IsPrintedText is set before the
    /// pad is shown). SignatureGIFBase64 holds the saved signature as Base64 PNG text and
    /// SignaturePrinted the printed name; Save and Clear reach the pad as the property names
    /// "SaveButtonPressed" and "ClearButtonPressed".
    /// </summary>
    public class SignaturePadView : View
    {
        /// <summary>
        /// Without a BindingMode, a property binds one way, so the caption, prompt, colour and
        /// stroke settings only flow into the view.
        /// </summary>
        public static readonly BindableProperty CaptionTextProperty = BindableProperty.Create(nameof(CaptionText), typeof(string), typeof(SignaturePadView), "");
        public static readonly BindableProperty CaptionTextColorProperty = BindableProperty.Create(nameof(CaptionTextColor), typeof(Color), typeof(SignaturePadView), Color.Default);
        public static readonly BindableProperty PromptTextProperty = BindableProperty.Create(nameof(PromptText), typeof(string), typeof(SignaturePadView), "");
        public static readonly BindableProperty PromptTextColorProperty = BindableProperty.Create(nameof(PromptTextColor), typeof(Color), typeof(SignaturePadView), Color.Default);
        public static readonly BindableProperty SignatureLineColorProperty = BindableProperty.Create(nameof(SignatureLineColor), typeof(Color), typeof(SignaturePadView), Color.Default);
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(SignaturePadView), Color.Default);
        /// <summary>
        /// The default stroke width is 0 until a value is set or bound.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SignaturePadView), 0f);
        /// <summary>
        /// TwoWay, so the Base64 text written here by the pad reaches the bound source; an empty
        /// string is the "no signature" default.
        /// </summary>
        public static readonly BindableProperty SignatureGIFBase64Property = BindableProperty.Create(nameof(SignatureGIFBase64), typeof(string), typeof(SignaturePadView), "", BindingMode.TwoWay);
        /// <summary>
        /// TwoWay for the same reason, carrying the printed name back to the bound source.
        /// </summary>
        public static readonly BindableProperty SignaturePrintedProperty = BindableProperty.Create(nameof(SignaturePrinted), typeof(string), typeof(SignaturePadView), "", BindingMode.TwoWay);
        /// <summary>
        /// Each Setter is one-way into the view, and its Getter partner (below) is TwoWay, so a
        /// value set on the view can flow back out; both start false.
        /// </summary>
        public static readonly BindableProperty SignatureGIFBase64ReadySetterProperty = BindableProperty.Create(nameof(SignatureGIFBase64ReadySetter), typeof(bool), typeof(SignaturePadView), false);
        public static readonly BindableProperty SignatureGIFBase64ReadyGetterProperty = BindableProperty.Create(nameof(SignatureGIFBase64ReadyGetter), typeof(bool), typeof(SignaturePadView), false, BindingMode.TwoWay);
        public static readonly BindableProperty SignatureGIFBase64SetSetterProperty = BindableProperty.Create(nameof(SignatureGIFBase64SetSetter), typeof(bool), typeof(SignaturePadView), false);
        public static readonly BindableProperty SignatureGIFBase64SetGetterProperty = BindableProperty.Create(nameof(SignatureGIFBase64SetGetter), typeof(bool), typeof(SignaturePadView), false, BindingMode.TwoWay);
        /// <summary>
        /// One-way into the view, defaulting to false.
        /// </summary>
        public static readonly BindableProperty SignatureGIFBase64UseProperty = BindableProperty.Create(nameof(SignatureGIFBase64Use), typeof(bool), typeof(SignaturePadView), false);

        /// <summary>
        /// A plain property, not bindable: a binding cannot target it, and setting it raises no
        /// PropertyChanged, so a pad already shown does not see the change.
        /// </summary>
        public bool IsPrintedText { get; set; }

        public string CaptionText { get => (string)GetValue(CaptionTextProperty); set => SetValue(CaptionTextProperty, value); }
        public Color CaptionTextColor { get => (Color)GetValue(CaptionTextColorProperty); set => SetValue(CaptionTextColorProperty, value); }
        public string PromptText { get => (string)GetValue(PromptTextProperty); set => SetValue(PromptTextProperty, value); }
        public Color PromptTextColor { get => (Color)GetValue(PromptTextColorProperty); set => SetValue(PromptTextColorProperty, value); }
        public Color SignatureLineColor { get => (Color)GetValue(SignatureLineColorProperty); set => SetValue(SignatureLineColorProperty, value); }
        public Color StrokeColor { get => (Color)GetValue(StrokeColorProperty); set => SetValue(StrokeColorProperty, value); }
        public float StrokeWidth { get => (float)GetValue(StrokeWidthProperty); set => SetValue(StrokeWidthProperty, value); }
        public string SignatureGIFBase64 { get => (string)GetValue(SignatureGIFBase64Property); set => SetValue(SignatureGIFBase64Property, value); }
        public string SignaturePrinted { get => (string)GetValue(SignaturePrintedProperty); set => SetValue(SignaturePrintedProperty, value); }
        public bool SignatureGIFBase64ReadySetter { get => (bool)GetValue(SignatureGIFBase64ReadySetterProperty); set => SetValue(SignatureGIFBase64ReadySetterProperty, value); }
        public bool SignatureGIFBase64ReadyGetter { get => (bool)GetValue(SignatureGIFBase64ReadyGetterProperty); set => SetValue(SignatureGIFBase64ReadyGetterProperty, value); }
        public bool SignatureGIFBase64SetSetter { get => (bool)GetValue(SignatureGIFBase64SetSetterProperty); set => SetValue(SignatureGIFBase64SetSetterProperty, value); }
        public bool SignatureGIFBase64SetGetter { get => (bool)GetValue(SignatureGIFBase64SetGetterProperty); set => SetValue(SignatureGIFBase64SetGetterProperty, value); }
        public bool SignatureGIFBase64Use { get => (bool)GetValue(SignatureGIFBase64UseProperty); set => SetValue(SignatureGIFBase64UseProperty, value); }

        /// <summary>
        /// Saves the strokes drawn: SignatureGIFBase64 and SignaturePrinted then hold the pad's.
        /// </summary>
        public void Save()
        {
            // Each call raises the notification again; if nothing listens, nothing happens.
            OnPropertyChanged("SaveButtonPressed");
        }

        /// <summary>
        /// Removes the strokes drawn; the saved signature stays.
        /// </summary>
        public void Clear()
        {
            // Raised the same way as Save, and the view itself stores nothing.
            OnPropertyChanged("ClearButtonPressed");
        }
    }
}
