// Stand-in for Telerik Document Processing's Telerik.Documents.Primitives and Telerik.Documents.Core.Fonts:
// sizes and thicknesses in device-independent pixels (1/96 inch), font families, styles and weights.
namespace Telerik.Documents.Primitives
{
    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        internal double Left { get; }
        internal double Top { get; }
        internal double Right { get; }
        internal double Bottom { get; }
    }
}

namespace Telerik.Documents.Core.Fonts
{
    public class FontFamily
    {
        public FontFamily(string name)
        {
            Name = name;
        }

        internal string Name { get; }
    }

    public struct FontWeight
    {
        internal FontWeight(int weight)
        {
            Weight = weight;
        }

        // The CSS weight scale: 400 normal, 700 bold.
        internal int Weight { get; }
    }

    /// <summary>Upright or italic; the code writes upright text only.</summary>
    public struct FontStyle
    {
    }

    public static class FontStyles
    {
        public static FontStyle Normal { get; } = new FontStyle();
    }

    public static class FontWeights
    {
        public static FontWeight Normal { get; } = new FontWeight(400);
        public static FontWeight Bold { get; } = new FontWeight(700);
    }
}
