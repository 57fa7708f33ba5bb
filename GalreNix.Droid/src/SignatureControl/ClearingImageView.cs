using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace SignatureControl
{
    /// <summary>
    /// ImageView that recycles the bitmap it replaces, to keep bitmaps from leaking memory.
    /// </summary>
    public class ClearingImageView : ImageView
    {
        /// <summary>
        /// The bitmap this view owns, recycled once a different one replaces it.
        /// </summary>
        private Bitmap imageBitmap;

        public ClearingImageView (Context context) : base(context)
        {
        }

        public ClearingImageView (Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ClearingImageView (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) 
        {
        }
        /// <summary>
        /// Passing a bitmap hands it to this view: after another bitmap is set, the old one is
        /// recycled and disposed, so callers must not draw or reuse it. Setting the same bitmap
        /// again keeps it alive.
        /// </summary>
        public override void SetImageBitmap(Bitmap bm) {
            if (bm == null)
            {
                SetImageResource((int)(Android.Graphics.Color.Transparent));
            }
            else
            {
                base.SetImageBitmap(bm);
            }

            // Recycle and dispose the previously set bitmap,
            // keep the new one and then
            // trigger a GC collect
            if (imageBitmap != null && imageBitmap != bm)
            {
                imageBitmap.Recycle();
                imageBitmap.Dispose();
            }
            imageBitmap = bm;

            // since we know we dont need it, we can 
            // ask the GC to start a background collection, this isnt
            // guaranteed but it serves as a hint to the runtime
            GC.Collect();
        }
    }

}
