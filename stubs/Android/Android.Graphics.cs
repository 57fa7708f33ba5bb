// Stand-in for Mono.Android's Android.Graphics, Android.Graphics.Drawables and Android.Graphics.Drawables.Shapes
// (no device): bitmaps are ARGB pixel arrays, decoded and encoded with ImageSharp; nothing is drawn on a screen.
using System;
using System.IO;
using System.Threading.Tasks;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public static Color Argb(int alpha, int red, int green, int blue) =>
            new Color((alpha & 0xff) << 24 | (red & 0xff) << 16 | (green & 0xff) << 8 | (blue & 0xff));

        public int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;

        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color Lavender => new Color(unchecked((int)0xffe6e6fa));
        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xffffffff));
    }

    public class Bitmap : Java.Lang.Object
    {
        readonly int[] pixels;

        Bitmap(int[] pixels, int width, int height)
        {
            this.pixels = pixels;
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        internal int[] Pixels => pixels;

        public sealed class Config : Java.Lang.Object
        {
            Config() { }
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }
            public static CompressFormat Jpeg { get; } = new CompressFormat();
            public static CompressFormat Png { get; } = new CompressFormat();
        }

        public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config)
        {
            var copy = new int[width * height];
            Array.Copy(colors, copy, copy.Length);
            return new Bitmap(copy, width, height);
        }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(new int[width * height], width, height);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0 || width <= 0 || height <= 0 || x + width > source.Width || y + height > source.Height)
                throw new ArgumentException("the rectangle must lie inside the bitmap");
            var copy = new int[width * height];
            source.GetPixels(copy, 0, width, x, y, width, height);
            return new Bitmap(copy, width, height);
        }

        // Nearest-neighbour scaling.
        public static Bitmap CreateScaledBitmap(Bitmap source, int width, int height, bool filter)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            // The filter argument is ignored here, so scaling stays nearest-neighbour even when it
            // is true, whereas Android filters bilinearly then.
            var scaled = new int[width * height];
            for (int row = 0; row < height; row++)
                for (int col = 0; col < width; col++)
                    scaled[row * width + col] = source.pixels[(row * source.Height / height) * source.Width + col * source.Width / width];
            return new Bitmap(scaled, width, height);
        }

        /// <summary>
        /// Unlike Android, which throws when the rectangle or the stride leaves the bitmap or the
        /// array, this stub does no bounds check: a rectangle past the right edge reads on into the
        /// next row.
        /// </summary>
        public void GetPixels(int[] destination, int offset, int stride, int x, int y, int width, int height)
        {
            for (int row = 0; row < height; row++)
                Array.Copy(pixels, (y + row) * Width + x, destination, offset + row * stride, width);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var image = new Image<Rgba32>(Width, Height))
            {
                for (int row = 0; row < Height; row++)
                    for (int col = 0; col < Width; col++)
                    {
                        uint argb = (uint)pixels[row * Width + col];
                        image[col, row] = new Rgba32((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb, (byte)(argb >> 24));
                    }
                // Android throws for a quality outside 0 to 100; this stub clamps it for JPEG and
                // ignores it for PNG.
                if (format == CompressFormat.Jpeg)
                    image.SaveAsJpeg(stream, new JpegEncoder { Quality = Math.Max(1, Math.Min(100, quality)) });
                else
                    image.SaveAsPng(stream);
            }
            return true;
        }

        /// <summary>
        /// Unlike Android, recycling frees nothing here, so the bitmap's pixels stay readable and
        /// drawable afterwards.
        /// </summary>
        public void Recycle() { }

        // Returns null for data that is no image, as BitmapFactory does.
        internal static Bitmap Decode(byte[] data, int offset, int length)
        {
            try
            {
                using (var image = Image.Load<Rgba32>(new ReadOnlySpan<byte>(data, offset, length)))
                {
                    var argb = new int[image.Width * image.Height];
                    for (int row = 0; row < image.Height; row++)
                        for (int col = 0; col < image.Width; col++)
                        {
                            Rgba32 p = image[col, row];
                            argb[row * image.Width + col] = p.A << 24 | p.R << 16 | p.G << 8 | p.B;
                        }
                    return new Bitmap(argb, image.Width, image.Height);
                }
            }
            catch (Exception e) when (e is UnknownImageFormatException || e is InvalidImageContentException)
            {
                return null;
            }
        }
    }

    public static class BitmapFactory
    {
        public sealed class Options : Java.Lang.Object { }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Bitmap.Decode(data, offset, length);

        /// <summary>
        /// The options are ignored, so settings such as a sample size or decoding bounds only have
        /// no effect, unlike on Android.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options options) => Bitmap.Decode(data, offset, length);

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) =>
            Task.Run(() => Bitmap.Decode(data, offset, length));

        public static Bitmap DecodeStream(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return Bitmap.Decode(buffer.GetBuffer(), 0, (int)buffer.Length);
        }

        public static Task<Bitmap> DecodeFileAsync(string pathName) => Task.Run(() =>
        {
            if (!File.Exists(pathName))
                return null;
            byte[] data = File.ReadAllBytes(pathName);
            return Bitmap.Decode(data, 0, data.Length);
        });
    }

    public enum ImageFormatType
    {
        Jpeg = 256,
    }

    // Draws into its bitmap (a view's canvas has none and draws nothing): a path's lines as round strokes of the paint's
    // colour and width, a bitmap's pixels.
    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap target;

        public Canvas() { }

        public Canvas(Bitmap bitmap) { target = bitmap; }

        /// <summary>
        /// Writes the colour over every pixel without blending, where Android draws it over the
        /// existing pixels.
        /// </summary>
        public void DrawColor(Color color)
        {
            if (target != null)
                for (int i = 0; i < target.Pixels.Length; i++)
                    target.Pixels[i] = color.ToArgb();
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            if (target == null)
                return;
            // Source pixels replace the target's, with no alpha blending and with the paint
            // ignored, unlike Android's source-over drawing.
            for (int row = 0; row < bitmap.Height; row++)
                for (int col = 0; col < bitmap.Width; col++)
                    Plot((int)left + col, (int)top + row, bitmap.Pixels[row * bitmap.Width + col]);
        }

        public void DrawPath(Path path, Paint paint)
        {
            if (target == null)
                return;
            float radius = Math.Max(0.5f, paint.StrokeWidth / 2);
            foreach (var line in path.Lines)
            {
                float length = Math.Max(Math.Abs(line.Item3 - line.Item1), Math.Abs(line.Item4 - line.Item2));
                for (int step = 0; step <= length; step++)
                {
                    float t = length == 0 ? 0 : step / length;
                    Dot(line.Item1 + (line.Item3 - line.Item1) * t, line.Item2 + (line.Item4 - line.Item2) * t, radius, paint.Color.ToArgb());
                }
            }
        }

        void Dot(float x, float y, float radius, int argb)
        {
            for (int row = (int)(y - radius); row <= (int)(y + radius); row++)
                for (int col = (int)(x - radius); col <= (int)(x + radius); col++)
                    if ((col - x) * (col - x) + (row - y) * (row - y) <= radius * radius)
                        Plot(col, row, argb);
        }

        void Plot(int x, int y, int argb)
        {
            if (x >= 0 && y >= 0 && x < target.Width && y < target.Height)
                target.Pixels[y * target.Width + x] = argb;
        }
    }

    public class Paint : Java.Lang.Object
    {
        public sealed class Style : Java.Lang.Object
        {
            Style() { }
            public static Style Stroke { get; } = new Style();
        }

        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        /// <summary>
        /// The style is ignored: paths are always stroked, while Android fills by default.
        /// </summary>
        public void SetStyle(Style style) { }
    }

    // Straight lines from MoveTo and LineTo.
    public class Path : Java.Lang.Object
    {
        readonly System.Collections.Generic.List<Tuple<float, float, float, float>> lines = new System.Collections.Generic.List<Tuple<float, float, float, float>>();
        float lastX, lastY;

        internal System.Collections.Generic.IReadOnlyList<Tuple<float, float, float, float>> Lines => lines;

        public bool IsEmpty => lines.Count == 0;

        public void MoveTo(float x, float y)
        {
            lastX = x;
            lastY = y;
        }

        public void LineTo(float x, float y)
        {
            lines.Add(Tuple.Create(lastX, lastY, x, y));
            MoveTo(x, y);
        }

        /// <summary>
        /// Only the lines are cleared; the current point stays where it was, whereas after an
        /// Android reset a LineTo without MoveTo starts at (0, 0).
        /// </summary>
        public void Reset() => lines.Clear();
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
    }

    public sealed class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public sealed class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF() { }

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
    }

    // An affine transform: x' = a*x + b*y + c, y' = d*x + e*y + f.
    public class Matrix : Java.Lang.Object
    {
        float a = 1, b, c, d, e = 1, f;

        public bool PostScale(float sx, float sy, float px, float py)
        {
            Post(sx, 0, px - sx * px, 0, sy, py - sy * py);
            return true;
        }

        public bool PostRotate(float degrees, float px, float py)
        {
            double radians = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            Post(cos, -sin, px - cos * px + sin * py, sin, cos, py - sin * px - cos * py);
            return true;
        }

        // Writes the bounds of the transformed src into dst; true while the result is still a rectangle.
        public bool MapRect(RectF dst, RectF src)
        {
            float[] xs = new float[4], ys = new float[4];
            float[] cornersX = { src.Left, src.Right, src.Left, src.Right };
            float[] cornersY = { src.Top, src.Top, src.Bottom, src.Bottom };
            for (int i = 0; i < 4; i++)
            {
                xs[i] = a * cornersX[i] + b * cornersY[i] + c;
                ys[i] = d * cornersX[i] + e * cornersY[i] + f;
            }
            dst.Left = Math.Min(Math.Min(xs[0], xs[1]), Math.Min(xs[2], xs[3]));
            dst.Right = Math.Max(Math.Max(xs[0], xs[1]), Math.Max(xs[2], xs[3]));
            dst.Top = Math.Min(Math.Min(ys[0], ys[1]), Math.Min(ys[2], ys[3]));
            dst.Bottom = Math.Max(Math.Max(ys[0], ys[1]), Math.Max(ys[2], ys[3]));
            return (b == 0 && d == 0) || (a == 0 && e == 0);
        }

        // this = m * this
        void Post(float ma, float mb, float mc, float md, float me, float mf)
        {
            float na = ma * a + mb * d, nb = ma * b + mb * e, nc = ma * c + mb * f + mc;
            float nd = md * a + me * d, ne = md * b + me * e, nf = md * c + me * f + mf;
            a = na; b = nb; c = nc; d = nd; e = ne; f = nf;
        }
    }

    // Frames from a camera would arrive here; the stand-in has none.
    public class SurfaceTexture : Java.Lang.Object
    {
        public void SetDefaultBufferSize(int width, int height) { }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }

    public class GradientDrawable : Drawable
    {
        public void SetColor(int argb) { }

        public void SetCornerRadius(float radius) { }
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shapes.Shape shape) { }

        public Paint Paint { get; } = new Paint();
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object { }

    public class RectShape : Shape { }
}
