// Stand-in for Telerik.XamarinForms.ImageEditor: RadImageEditor, its toolbar, toolbar items and crop definitions.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using Xamarin.Forms;

namespace Telerik.XamarinForms.ImageEditor
{
    /// <summary>Shows the image of Source for editing (nothing is drawn here).</summary>
    public class RadImageEditor : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(RadImageEditor), null);

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        /// <summary>Writes the image being edited (no edits are made here: the image of Source) to the stream.</summary>
        public async Task SaveAsync(Stream outputStream, ImageFormat imageFormat, double scaleFactor = 1)
        {
            // Edits, imageFormat and scaleFactor play no part here: the stub copies the source
            // file or stream byte for byte. The real RadImageEditor encodes the edited image in
            // the chosen format and scale. A Source of any other kind, such as a UriImageSource,
            // writes nothing.
            switch (Source)
            {
                case FileImageSource file:
                    using (Stream input = File.OpenRead(file.File))
                        await input.CopyToAsync(outputStream);
                    break;
                case StreamImageSource stream:
                    using (Stream input = await stream.Stream(CancellationToken.None))
                        await input.CopyToAsync(outputStream);
                    break;
            }
        }
    }

    public enum ImageFormat { Jpeg, Png }

    public class RadImageEditorToolbar : View
    {
        public static readonly BindableProperty AutoGenerateItemsProperty =
            BindableProperty.Create(nameof(AutoGenerateItems), typeof(bool), typeof(RadImageEditorToolbar), true);

        public RadImageEditor ImageEditor { get; set; }

        public bool AutoGenerateItems
        {
            get => (bool)GetValue(AutoGenerateItemsProperty);
            set => SetValue(AutoGenerateItemsProperty, value);
        }

        public IList<ImageEditorToolbarItem> Items { get; } = new List<ImageEditorToolbarItem>();
    }

    public abstract class ImageEditorToolbarItem : BindableObject { }
    public class RotateLeftToolbarItem : ImageEditorToolbarItem { }
    public class RotateRightToolbarItem : ImageEditorToolbarItem { }
    public class UndoToolbarItem : ImageEditorToolbarItem { }
    public class RedoToolbarItem : ImageEditorToolbarItem { }

    public class CropToolbarItem : ImageEditorToolbarItem
    {
        public IList<CropDefinition> CropDefinitions { get; } = new List<CropDefinition>();
    }

    /// <summary>A ratio of width to height, written "width:height".</summary>
    public class AspectRatio
    {
        public AspectRatio(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    public class AspectRatioConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            string[] parts = value.Split(':');
            return new AspectRatio(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }

    public class CropDefinition : BindableObject
    {
        public static readonly BindableProperty AspectRatioProperty =
            BindableProperty.Create(nameof(AspectRatio), typeof(AspectRatio), typeof(CropDefinition), null);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CropDefinition), null);

        public AspectRatio AspectRatio
        {
            get => (AspectRatio)GetValue(AspectRatioProperty);
            set => SetValue(AspectRatioProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
