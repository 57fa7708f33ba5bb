/*
 * Finds, loads and embeds product images kept in an Images folder. IsImageExist and
 * GetImagePathName only build or check paths: the first uses the folder reported by the
 * ISQLiteFiles service, the second uses the documents folder. GetBitmapFromFile is the shared
 * loader. It reads a real file, or else treats the string as a resource name. GetBase64String
 * turns that bitmap into PNG text. AddImageBlock places it as JPEG into a Telerik table cell,
 * scaled to fit a square box.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using System;
using System.IO;
using System.Threading.Tasks;
using GalreNix;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Xamarin.Forms.Platform.Android;

namespace EltaRia.Droid
{
    public class Droid_ImageFiles : IImageFiles
    {
        public static readonly string IMAGES_FOLDER_NAME = "Images";
        /// <summary>
        /// True only when both the Images folder and the named file exist under the location the
        /// ISQLiteFiles service returns. This method never creates anything.
        /// </summary>
        public bool IsImageExist(string imageName)
        {
            var fontsn = Xamarin.Forms.DependencyService.Get<ISQLiteFiles>().GetFileLocation();
            var imdir = IMAGES_FOLDER_NAME;
            var fimdir = System.IO.Path.Combine(fontsn, imdir);

            if (Directory.Exists(fimdir))
            {
                var fullImageName = System.IO.Path.Combine(fimdir, imageName);
                if (File.Exists(fullImageName))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This is used to set the default image
        /// Use GetBitmapFromFile(productImgPath) to check if it exists.
        /// </summary>
        public Task<string> GetImagePathName(string imageName)
        {
            // Both the documents folder and its Images subfolder are created if missing, so
            // calling this method has side effects on disk. The file itself is never checked or
            // created, so the returned path may not exist yet.
            var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (!Directory.Exists(documentsPath))
            {
                Logger.LogInfo("Droid_ImageFiles", "GetImagePathName: Directory {0} did not exist.  Creating.", new object[1] { documentsPath });
                Directory.CreateDirectory(documentsPath);
            }

            string romPath = System.IO.Path.Combine(documentsPath, IMAGES_FOLDER_NAME);

            if (!Directory.Exists(romPath))
            {
                Logger.LogInfo("Droid_ImageFiles", "GetImagePathName: Directory {0} did not exist.  Creating.", new object[1] { romPath });
                Directory.CreateDirectory(romPath);
            }


            //documentsPath could, in theory, be null if the SpecialFolder is unavailable, so this RESHARPER check is valid...

            if (documentsPath != null)
            {
                var path = System.IO.Path.Combine(documentsPath, IMAGES_FOLDER_NAME);

                if (path != null)
                {
                    var filePath = System.IO.Path.Combine(path, imageName);

                    // The path is returned through an already completed task. Nothing here runs
                    // asynchronously.
                    return Task.FromResult(filePath);
                }
            }

            return Task.FromResult(string.Empty);
        }
        /// <summary>
        /// This is a helper function for getting the Bitmap data.  It's used by both the 
        /// string encoding and the Telerik image insertion.
        /// </summary>
        private async Task<Bitmap> GetBitmapFromFile(string productImgPath, object AndroidContext )
        {
            // Null is returned for a null path or a null context. Every caller treats null as "no
            // image" and stops there.
            if (productImgPath == null)
            {
                return null;
            }

            if (AndroidContext == null)
            {
                return null;
            }

            // The resource lookup below uses this Activity's Resources. The file branch never
            // touches the context.
            Activity _AndroidContext = AndroidContext as Activity;
            Android.Graphics.Bitmap bitmap = null;

            // A path that exists on disk is decoded directly. Any other string is passed to
            // ResourceManager as a resource name, so built-in default images can be loaded by
            // name.
            if (File.Exists(productImgPath))
            {
                // ConfigureAwait(false) lets the rest of this method, and of the callers awaiting
                // it, continue off the UI thread.
                var bitmap_from_await1 = await BitmapFactory.DecodeFileAsync(productImgPath).ConfigureAwait(false);
                bitmap = bitmap_from_await1;
            }
            else
            {
                var bitmap_from_await2 = await ResourceManager.GetBitmapAsync(_AndroidContext.Resources, productImgPath, _AndroidContext).ConfigureAwait(false);
                bitmap = bitmap_from_await2;
            }

            if (bitmap == null)
            {
                Logger.LogInfo("Droid_ImageFiles", "FileImageSourceHandlerCould not find image or image file was invalid: {0}", new object[1] { productImgPath });
            }

            return bitmap == null ? null : bitmap;
        }
        /// <summary>
        /// Get the Image Source from a file, returns base 64 encoded version of that file.
        /// </summary>
        public async Task<string> GetBase64String(string productImgPath, object AndroidContext)
        {
            var bitmap = await GetBitmapFromFile(productImgPath, AndroidContext);
            if (bitmap == null)
            {
                return "";
            }

            string enc = string.Empty;
            using (MemoryStream memory = new MemoryStream())
            {
                // PNG is lossless, so Android ignores the quality value of 100 for this format.
                // The same bitmap is always encoded to the same bytes.
                bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, memory);
                byte[] lnArray = memory.ToArray();
                enc = System.Convert.ToBase64String(lnArray);
            }

            return enc;
        }
        /// <summary>
        /// Insert the Image from a file, into the Report.
        /// </summary>
        public async Task AddImageBlock(TableCell cell, string productImgPath, HorizontalAlignment horizontalAlignment, object AndroidContext)
        {
            // The bitmap is non-null only when productImgPath was non-null, so the Contains call
            // below cannot see a null path.
            var bitmap = await GetBitmapFromFile(productImgPath, AndroidContext);
            if (bitmap == null)
            {
                return;
            }

            using (MemoryStream memory = new MemoryStream())
            {
                // The bitmap is re-encoded as JPEG at quality 100 before the block reads it.
                // Rewinding the stream is required, because Compress leaves the position at the
                // end.
                bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, memory);
                memory.Position = 0;

                Block block = cell.Blocks.AddBlock();
                block.VerticalAlignment = VerticalAlignment.Center;
                block.HorizontalAlignment = horizontalAlignment;
                // This first insert is done only to learn the image's natural size through
                // Measure. Clear then removes it so the scaled insert below is the only image in
                // the block.
                block.InsertImage(memory);
                var imageSize = block.Measure();
                block.Clear();
                memory.Position = 0;

                // This is a substring test, so any path containing "logo.jpg" gets the 90-unit
                // box. Every other image gets the 75-unit box.
                if (productImgPath.Contains("logo.jpg"))
                {
                    double componentHeight = 90d;
                    double componentWidth = 90d;
                    {
                        double imageHeight = 0.0d;
                        double imageWidth = 0.0d;

                        imageHeight = imageSize.Height;
                        imageWidth = imageSize.Width;

                        // The longer side is set to the box size and the other side is divided by
                        // the same ratio, which keeps the aspect ratio. For example, a 200x400
                        // logo gives height 90, ratio 400/90≈4.44 and width 45.
                        if (imageHeight > imageWidth)
                        {
                            imageHeight = componentHeight;
                            var aspectRatio1 = imageSize.Height / componentHeight;

                            imageWidth = imageSize.Width / aspectRatio1;
                        }
                        else
                        {
                            imageWidth = componentWidth;
                            var aspectRatio2 = imageSize.Width / componentWidth;

                            imageHeight = imageSize.Height / aspectRatio2;
                        }
                        // Reuses the stream the first insert already read; it was rewound after
                        // the measuring insert so the image data is read again from the start.
                        block.InsertImage(memory, imageWidth, imageHeight);
                    }
                }
                else
                {
                    double componentHeight = 75d;
                    double componentWidth = 75d;
                    {
                        double imageHeight = 0.0d;
                        double imageWidth = 0.0d;

                        imageHeight = imageSize.Height;
                        imageWidth = imageSize.Width;

                        // Same fitting rule with a 75-unit box. For example, a 400x200 image takes
                        // the else branch: width 75, ratio 400/75≈5.33, height 37.5. A square
                        // image also takes the else branch, so both sides become 75.
                        if (imageHeight > imageWidth)
                        {
                            imageHeight = componentHeight;
                            var aspectRatio1 = imageSize.Height / componentHeight;

                            imageWidth = imageSize.Width / aspectRatio1;
                        }
                        else
                        {
                            imageWidth = componentWidth;
                            var aspectRatio2 = imageSize.Width / componentWidth;

                            imageHeight = imageSize.Height / aspectRatio2;
                        }
                        block.InsertImage(memory, imageWidth, imageHeight);
                    }
                }
            }
        }
    }
}
