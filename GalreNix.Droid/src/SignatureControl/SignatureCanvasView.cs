/*
 * A view that draws a signature either from a bitmap or from vector paths. Callers supply the
 * current path, paint and bitmap through write-only properties and add finished strokes with
 * AddPath. OnDraw then renders the bitmap if one is set, and otherwise the current path followed
 * by the stored paths, all with the same paint.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using System.Collections.Generic;

namespace SignatureControl
{
    class SignatureCanvasView : View
    {
        Path currentPath;
        Paint currentPaint;
        Bitmap currentBitmap;
        /// <summary>
        /// Created on the first AddPath call and null until then, so ClearPaths does nothing before
        /// any path is added.
        /// </summary>
        List<Path> currentPathList;
        
        public SignatureCanvasView(Context context) : base(context)
        {
            Initialize();
        }

        public SignatureCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SignatureCanvasView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
        }

        public void AddPath(Path aPath)
        {
            if (currentPathList == null)
            {
                currentPathList = new List<Path>();
            }

            currentPathList.Add(aPath);
        }

        public void ClearPaths()
        {
            if (currentPathList != null)
            {
                currentPathList.Clear();
            }
        }

        public Path Path
        {
            set { currentPath = value; }
        }

        public Paint Paint
        {
            set { currentPaint = value; }
        }

        public Bitmap BitmapOfVIew
        {
            set { currentBitmap = value; }
        }


        /// <summary>
        /// A set bitmap takes precedence: once it is present, no paths are drawn at all.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            if (currentBitmap == null)
            {
                // When the current path is null or empty, nothing is drawn, and that includes the
                // stored strokes in the list.
                if (currentPath == null) return;
                if (currentPath.IsEmpty) return;

                if (currentPath != null)
                {
                    if (!currentPath.IsEmpty)
                    {
                        canvas.DrawPath(currentPath, currentPaint);
                    }
                }

                // With no stored strokes, only the current path appears.
                if (currentPathList == null) return;
                if (currentPathList.Count == 0) return;

                if (currentPathList != null)
                {
                    if (currentPathList.Count > 0)
                    {
                        for (int i = 0; i < currentPathList.Count; i++)
                        {
                            canvas.DrawPath(currentPathList[i], currentPaint);
                        }
                    }
                }
                return;
            }

            if (currentBitmap != null)
            {
                // The bitmap is drawn unscaled at the view's top-left corner.
                canvas.DrawBitmap(currentBitmap, 0f, 0f, currentPaint);
            }
        }

    }
}
