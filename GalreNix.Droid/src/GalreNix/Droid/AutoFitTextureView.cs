using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace GalreNix.Droid
{
    /// <summary>
    /// The camera preview of CameraDroid's layout: a TextureView that keeps the aspect ratio of the
    /// camera's preview size (SetAspectRatio), filling the width it is given.
    /// </summary>
    public class AutoFitTextureView : TextureView
    {
        private int mRatioWidth = 0;
        private int mRatioHeight = 0;

        public AutoFitTextureView(Context context) : this(context, null)
        {
        }

        public AutoFitTextureView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetAspectRatio(int width, int height)
        {
            if (width < 0 || height < 0)
                throw new ArgumentException("Size cannot be negative.");
            mRatioWidth = width;
            mRatioHeight = height;
            RequestLayout();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            int width = MeasureSpec.GetSize(widthMeasureSpec);
            int height = MeasureSpec.GetSize(heightMeasureSpec);
            if (mRatioWidth == 0 || mRatioHeight == 0)
                SetMeasuredDimension(width, height);
            else
                SetMeasuredDimension(width, width * mRatioHeight / mRatioWidth);
        }
    }
}
