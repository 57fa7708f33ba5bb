using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using SignatureControl;

namespace GalreNix.Droid.Controls
{
    /// <summary>
    /// The native signature pad: a caption, a prompt and the canvas that the finger's strokes are
    /// drawn on (SignatureCanvasView), or, while SignatureGIFBase64Use is set, the saved signature
    /// (ClearingImageView). SaveButtonPressed draws the strokes in StrokeColor and StrokeWidth on
    /// the background colour and keeps them as Base64 PNG text in SignatureGIFBase64.
    /// </summary>
    public class SignaturePadBase : RelativeLayout
    {
        readonly SignatureCanvasView m_canvasView;
        readonly ClearingImageView m_imageView;
        readonly List<Path> m_paths = new List<Path>();
        readonly Paint m_paint = new Paint();
        Path m_currentPath;
        Color m_backgroundColor = Color.White;
        bool m_bUse;
        float m_maxX, m_maxY;

        public SignaturePadBase(Context context) : this(context, null) { }

        public SignaturePadBase(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public SignaturePadBase(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Caption = new TextView(context);
            SignaturePrompt = new TextView(context) { Text = "X" };
            m_canvasView = new SignatureCanvasView(context);
            m_imageView = new ClearingImageView(context);
            m_paint.Color = Color.Black;
            m_paint.StrokeWidth = 2;
            m_paint.SetStyle(Paint.Style.Stroke);
            m_canvasView.Paint = m_paint;
            AddView(Caption);
            AddView(SignaturePrompt);
            AddView(m_imageView);
            AddView(m_canvasView);
            SignatureGIFBase64 = "";
            SignaturePrinted = "";
        }

        public TextView Caption { get; }
        public TextView SignaturePrompt { get; }

        public string CaptionText { get => Caption.Text; set => Caption.Text = value; }
        public string SignaturePromptText { get => SignaturePrompt.Text; set => SignaturePrompt.Text = value; }
        public Color SignatureLineColor { get; set; } = Color.Black;
        public Color StrokeColor { get => m_paint.Color; set => m_paint.Color = value; }
        public float StrokeWidth { get => m_paint.StrokeWidth; set => m_paint.StrokeWidth = value; }

        public Color BackgroundColor
        {
            get => m_backgroundColor;
            set
            {
                m_backgroundColor = value;
                SetBackgroundColor(value);
            }
        }

        /// <summary>
        /// The saved signature as Base64 PNG text ("" for none).
        /// </summary>
        public string SignatureGIFBase64 { get; set; }
        public string SignaturePrinted { get; set; }
        /// <summary>
        /// Set when a signature has been saved.
        /// </summary>
        public bool SignatureGIFBase64Ready { get; set; }
        /// <summary>
        /// Set when SignatureGIFBase64 was given to the pad rather than drawn on it.
        /// </summary>
        public bool SignatureGIFBase64Set { get; set; }

        /// <summary>
        /// While set, the pad shows the saved signature in place of the canvas.
        /// </summary>
        public bool SignatureGIFBase64Use
        {
            get => m_bUse;
            set
            {
                m_bUse = value;
                if (value && !string.IsNullOrEmpty(SignatureGIFBase64))
                {
                    byte[] png = System.Convert.FromBase64String(SignatureGIFBase64);
                    m_imageView.SetImageBitmap(BitmapFactory.DecodeByteArray(png, 0, png.Length));
                    m_imageView.Visibility = ViewStates.Visible;
                    m_canvasView.Visibility = ViewStates.Gone;
                }
                else
                {
                    SetControlsNormal();
                }
            }
        }

        /// <summary>
        /// The canvas shows and takes strokes; the saved signature's image is hidden.
        /// </summary>
        public void SetControlsNormal()
        {
            m_imageView.Visibility = ViewStates.Gone;
            m_canvasView.Visibility = ViewStates.Visible;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (m_canvasView.Visibility != ViewStates.Visible)
                return false;
            m_maxX = System.Math.Max(m_maxX, e.GetX());
            m_maxY = System.Math.Max(m_maxY, e.GetY());
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    m_currentPath = new Path();
                    m_currentPath.MoveTo(e.GetX(), e.GetY());
                    m_paths.Add(m_currentPath);
                    m_canvasView.AddPath(m_currentPath);
                    break;
                case MotionEventActions.Move:
                case MotionEventActions.Up:
                    m_currentPath?.LineTo(e.GetX(), e.GetY());
                    break;
            }
            m_canvasView.Path = m_currentPath;
            m_canvasView.Invalidate();
            return true;
        }

        /// <summary>
        /// Keeps the strokes drawn as the saved signature: a PNG as large as the pad (at least as
        /// large as the strokes) on the background colour.
        /// </summary>
        public virtual void SaveButtonPressed()
        {
            int nWidth = System.Math.Max(Width, (int)(m_maxX + StrokeWidth) + 1);
            int nHeight = System.Math.Max(Height, (int)(m_maxY + StrokeWidth) + 1);
            Bitmap bitmap = Bitmap.CreateBitmap(nWidth, nHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            canvas.DrawColor(BackgroundColor);
            foreach (Path path in m_paths)
                canvas.DrawPath(path, m_paint);
            SignatureGIFBase64 = new AndroidBase64Stringify().Base64StringifyBitmap(bitmap);
            SignatureGIFBase64Ready = true;
            SignatureGIFBase64Set = false;
        }

        /// <summary>
        /// Removes the strokes drawn; the saved signature stays.
        /// </summary>
        public void ClearButtonPressed()
        {
            m_paths.Clear();
            m_maxX = m_maxY = 0;
            m_canvasView.ClearPaths();
            m_currentPath = null;
            m_canvasView.Path = null;
            m_canvasView.Invalidate();
        }

        /// <summary>
        /// Forgets the saved signature and the printed name.
        /// </summary>
        public void ClearSignaturePrinted()
        {
            SignatureGIFBase64 = "";
            SignaturePrinted = "";
            SignatureGIFBase64Ready = false;
            SignatureGIFBase64Set = false;
        }
    }
}
