/*
 * Prints an image or a PDF supplied as a stream, returning a bool result for each.
 */
using System.IO;

namespace GalreNix
{
    public interface IPrint
    {
        bool PrintImage(Stream img);
        bool PrintPdfFile(Stream file);
    }
}
