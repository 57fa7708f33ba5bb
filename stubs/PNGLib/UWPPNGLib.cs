// Stand-in for the PNG writer UWPPNGLib (libpng's write calls): the header and the rows given are encoded as a PNG by
// ImageSharp. Only 8-bit RGBA images without interlacing are written, the one kind the app writes.
using System;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace UWPPNGLib
{
    public enum PNG_COLOR_TYPE { RGB_ALPHA = 6 }

    public enum PNG_INTERLACE { PNG_INTERLACE_NONE = 0 }

    public enum PNG_COMPRESSION_TYPE { PNG_COMPRESSION_TYPE_DEFAULT = 0 }

    public enum PNG_FILTER_TYPE { PNG_FILTER_TYPE_BASE = 0 }

    public sealed class png_struct
    {
        Image<Rgba32> image;
        int row;
        byte[] output;

        png_struct() { }

        public static png_struct png_create_write_struct() => new png_struct();

        // The buffer that the PNG is written to; png_get_io_ptr_data gives the PNG written.
        public void png_init_io(byte[] buffer) => output = buffer;

        public void png_set_IHDR(uint width, uint height, int bit_depth, PNG_COLOR_TYPE color_type, PNG_INTERLACE interlace_type,
            PNG_COMPRESSION_TYPE compression_type, PNG_FILTER_TYPE filter_type)
        {
            if (bit_depth != 8)
                throw new NotSupportedException("only 8-bit samples are written");
            image = new Image<Rgba32>((int)width, (int)height);
            row = 0;
        }

        public void png_write_info() { }

        // One row of R, G, B, A bytes.
        public void png_write_row(byte[] bytes)
        {
            for (int col = 0; col < image.Width; col++)
                image[col, row] = new Rgba32(bytes[col * 4], bytes[col * 4 + 1], bytes[col * 4 + 2], bytes[col * 4 + 3]);
            row++;
        }

        public void png_write_end()
        {
            using (var stream = new MemoryStream())
            {
                image.SaveAsPng(stream);
                output = stream.ToArray();
            }
            image.Dispose();
        }

        public byte[] png_get_io_ptr_data() => output;
    }
}
