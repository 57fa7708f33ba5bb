/*
 * Abstracts platform camera and image-file work. It lists camera names and USB ids from a context
 * passed as object, and encodes an image file as Base64 in sync and async forms. It also deletes
 * an image file and opens an image stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace GalreNix
{
    public interface ICameraListings
	{
		List<string> GetCameraNameList(object AndroidContext);
		List<string> GetCameraUsbIdList(object AndroidContext);

		string Base64FromImageFile(string sFileFullPath);
		Task<string> Base64FromImageFileAsync(string sFileFullPath);
		Task DeleteImageFileAsync(string sFileFullPath);
		Task<Stream> GetImageFileStream();
	}
}
