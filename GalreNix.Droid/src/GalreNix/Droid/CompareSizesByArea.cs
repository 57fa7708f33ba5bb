using Android.Media;
using Android.Util;

namespace GalreNix.Droid
{
    /// <summary>
    /// Compares two <code> Size </code> based on their areas.
    /// </summary>
    public class CompareSizesByArea : Java.Lang.Object, Java.Util.IComparator
    {
        /// <summary>
        /// Returns -1, 0 or 1, so an ascending sort puts the smaller area first. 1920x1080
        /// (2073600) against 1280x720 (921600) returns 1.
        /// </summary>
        public int Compare(Java.Lang.Object lhs, Java.Lang.Object rhs)
        {
            // We cast here to ensure the multiplications won't overflow
            Size m_SmallerSize = (Size)lhs;
            Size m_BiggerSize = (Size)rhs;

            return Java.Lang.Long.Signum((long)m_SmallerSize.Width * m_SmallerSize.Height -
                    (long)m_BiggerSize.Width * m_BiggerSize.Height);
        }
    }
}
