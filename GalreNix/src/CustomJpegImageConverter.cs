/*
 * Supplies JPEG data for the Telerik PDF export by re-encoding images with ImageSharp.
 * TryConvertToJpegImageData accepts only JPEG, BMP, PNG and GIF input. It paints a white
 * background under the image, so transparent areas come out white, and encodes at the requested
 * quality. Any other or unrecognised format returns false with null output.
 */
using System;
using System.IO;
using System.Linq;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using Telerik.Windows.Documents.Extensibility;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Export;

namespace GalreNix
{
    public class CustomJpegImageConverter : JpegImageConverterBase
    {
        public override bool TryConvertToJpegImageData(byte[] imageData, ImageQuality imageQuality, out byte[] jpegImageData)
        {
            var supportedImages = new string[4] { "jpeg", "bmp", "png", "gif" };
            if (TryGetImageFormat(imageData, out string inFormat) && supportedImages.Contains(inFormat.ToLower()))
            {
                using (Image image = Image.Load(imageData))
                {
                    image.Mutate(x => x.BackgroundColor(SixLabors.ImageSharp.Color.White));

                    // The ImageQuality value is cast directly to the encoder's numeric quality.
                    var encoder = new JpegEncoder()
                    {
                        Quality = (int?)imageQuality
                    };

                    MemoryStream outputStream = new MemoryStream();
                    image.SaveAsJpeg(outputStream, encoder);

                    jpegImageData = outputStream.ToArray();
                }
                return true;
            }
            jpegImageData = null;
            return false;
        }
    }
}
