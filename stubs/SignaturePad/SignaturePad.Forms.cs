// Stand-in for Xamarin.Controls.SignaturePad.Forms's SignaturePad.Forms namespace: the signature pad view and the
// canvas it draws on. The stand-in screen has no touch input, so no stroke is ever drawn on it and a pad stays blank.
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    /// <summary>A signature pad: a canvas for strokes of the stroke colour and width.</summary>
    public class SignaturePadView : ContentView
    {
        public static readonly BindableProperty StrokeColorProperty =
            BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(SignaturePadView), Color.Black);

        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SignaturePadView), 2f);

        public SignaturePadView()
        {
            Content = new SignaturePadCanvasView();
        }

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public float StrokeWidth
        {
            get => (float)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        /// <summary>Removes the strokes drawn; with no touch input there are none, so the pad is blank already.</summary>
        public void Clear()
        {
        }

        /// <summary>True while no stroke is drawn: always, with no touch input.</summary>
        public bool IsBlank => true;

        /// <summary>The strokes as an image of the format; null for a blank pad.</summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format)
        {
            return Task.FromResult<Stream>(null);
        }
    }

    public enum SignatureImageFormat { Png, Jpeg }

    /// <summary>The surface of a signature pad that strokes are drawn on.</summary>
    public class SignaturePadCanvasView : View
    {
    }
}
