/*
 * Abstracts image access per platform. It checks that a named image exists, resolves its path and
 * reads it as Base64. It also adds the image to a Telerik fixed-document table cell with a given
 * horizontal alignment.
 */
using System.Threading.Tasks;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;

namespace GalreNix
{
    public interface IImageFiles
    {
		bool IsImageExist(string imageName);
        Task<string> GetImagePathName(string imageName);
        Task<string> GetBase64String(string productImgPath, object AndroidContext);
        Task AddImageBlock(TableCell cell, string productImgPath, HorizontalAlignment horizontalAlignment, object AndroidContext);
    }
}
