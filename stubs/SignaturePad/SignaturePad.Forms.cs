// Stand-in for Xamarin.Controls.SignaturePad.Forms's SignaturePad.Forms namespace: the signature pad view and the
// canvas it draws on. The pad keeps the strokes set on it (the stand-in screen's `type` sets them, as a finger draws)
// and draws them, in its stroke colour and width on its background, into the image it hands back (ImageSharp).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using Point = Xamarin.Forms.Point;

namespace SignaturePad.Forms
{
    /// <summary>A signature pad: a canvas for strokes of the stroke colour and width.</summary>
    public class SignaturePadView : ContentView
    {
        public static readonly BindableProperty StrokeColorProperty =
            BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(SignaturePadView), Color.Black);

        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SignaturePadView), 2f);

        public static readonly BindableProperty StrokesProperty =
            BindableProperty.Create(nameof(Strokes), typeof(IEnumerable<IEnumerable<Point>>), typeof(SignaturePadView), new Point[0][]);

        public SignaturePadView()
        {
            Content = new SignaturePadCanvasView();
            BackgroundColor = Color.White;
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

        /// <summary>The strokes drawn, each the points that the finger went through.</summary>
        public IEnumerable<IEnumerable<Point>> Strokes
        {
            get => (IEnumerable<IEnumerable<Point>>)GetValue(StrokesProperty);
            set => SetValue(StrokesProperty, value ?? new Point[0][]);
        }

        /// <summary>Removes the strokes drawn.</summary>
        public void Clear() => Strokes = null;

        /// <summary>True while no stroke is drawn.</summary>
        public bool IsBlank => !Strokes.Any(s => s.Any());

        /// <summary>
        /// The strokes as an image of the format (the pad's size, or as far as the strokes reach on a pad not laid
        /// out); null for a blank pad.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format)
        {
            if (IsBlank)
                return Task.FromResult<Stream>(null);
            Point[][] strokes = Strokes.Select(s => s.ToArray()).ToArray();
            float radius = Math.Max(0.5f, StrokeWidth / 2);
            Point[] points = strokes.SelectMany(s => s).ToArray();
            int width = (int)Math.Max(Width, points.Max(p => p.X) + radius) + 1;
            int height = (int)Math.Max(Height, points.Max(p => p.Y) + radius) + 1;
            var stream = new MemoryStream();
            using (var image = new Image<Rgba32>(width, height, Pixel(BackgroundColor)))
            {
                foreach (Point[] stroke in strokes)
                    for (int i = 0; i < stroke.Length; i++)
                        DrawLine(image, stroke[Math.Max(0, i - 1)], stroke[i], radius, Pixel(StrokeColor));
                if (format == SignatureImageFormat.Jpeg)
                    image.SaveAsJpeg(stream);
                else
                    image.SaveAsPng(stream);
            }
            stream.Position = 0;
            return Task.FromResult<Stream>(stream);
        }

        static Rgba32 Pixel(Color color) => new Rgba32((float)color.R, (float)color.G, (float)color.B, (float)color.A);

        // A line with round ends: a disc of the radius at each pixel step from one point to the other.
        static void DrawLine(Image<Rgba32> image, Point from, Point to, float radius, Rgba32 ink)
        {
            double steps = Math.Max(Math.Abs(to.X - from.X), Math.Abs(to.Y - from.Y));
            for (int step = 0; step <= steps; step++)
            {
                double x = from.X + (steps == 0 ? 0 : (to.X - from.X) * step / steps);
                double y = from.Y + (steps == 0 ? 0 : (to.Y - from.Y) * step / steps);
                for (int row = Math.Max(0, (int)(y - radius)); row <= Math.Min(image.Height - 1, (int)(y + radius)); row++)
                    for (int col = Math.Max(0, (int)(x - radius)); col <= Math.Min(image.Width - 1, (int)(x + radius)); col++)
                        if ((col - x) * (col - x) + (row - y) * (row - y) <= radius * radius)
                            image[col, row] = ink;
            }
        }
    }

    public enum SignatureImageFormat { Png, Jpeg }

    /// <summary>The surface of a signature pad that strokes are drawn on.</summary>
    public class SignaturePadCanvasView : View
    {
    }
}
