// Stand-in for Mono.Android's Android.Views and Android.Views.InputMethods (no device): views keep their
// properties and children in memory; nothing is drawn, and the one display is a portrait phone screen; the layout
// inflater builds the views of the app's layouts.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        Center = 17,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1 << 30,
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    public interface IMenuItem : Runtime.IJavaObject
    {
        int ItemId { get; }
    }

    public interface IWindowManager : Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public sealed class Display : Java.Lang.Object
    {
        internal Display() { }

        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetSize(Point outSize)
        {
            outSize.X = 1080;
            outSize.Y = 1920;
        }
    }

    // Builds the views of the app's layouts: each element a view of the Android class of its name (or, with a dot, the
    // app's class of that full name), with its android:id, android:text and android:visibility.
    public class LayoutInflater : Java.Lang.Object
    {
        const string ANDROID = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string name = Content.Res.Resources.GetResourceEntryName("Layout", resource);
            using (var stream = name == null ? null : Content.Res.Resources.OpenLayout(name))
            {
                if (stream == null)
                    throw new Java.Lang.RuntimeException("Resource ID #0x" + resource.ToString("x") + " is not a layout of this app");
                View view = Create(System.Xml.Linq.XDocument.Load(stream).Root);
                if (root != null && attachToRoot)
                    root.AddView(view);
                // With a root and attachToRoot, Android returns the root; this stub always returns
                // the inflated view, and it applies no layout parameters from the root.
                return view;
            }
        }

        View Create(System.Xml.Linq.XElement element)
        {
            string tag = element.Name.LocalName;
            Type type = tag.Contains(".") ? FindType(tag) : typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag);
            if (type == null)
                throw new Java.Lang.RuntimeException("Binary XML file: Error inflating class " + tag);
            View view = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? (View)Activator.CreateInstance(type, context, null)
                : (View)Activator.CreateInstance(type, context);
            string id = (string)element.Attribute(System.Xml.Linq.XName.Get("id", ANDROID));
            if (id != null)
                view.Id = Content.Res.Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "Id");
            string text = (string)element.Attribute(System.Xml.Linq.XName.Get("text", ANDROID));
            // The text is set as written, so a resource reference such as a string reference is
            // not resolved as Android would resolve it.
            if (text != null && view is Widget.TextView textView)
                textView.Text = text;
            string visibility = (string)element.Attribute(System.Xml.Linq.XName.Get("visibility", ANDROID));
            if (visibility != null)
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            foreach (System.Xml.Linq.XElement child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            return view;
        }

        static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.IsDynamic ? null : assembly.GetType(fullName, false, true);
                if (type != null)
                    return type;
            }
            return null;
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
    }

    // A touch on the screen at a point of the view.
    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;

        public MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        public MotionEventActions Action { get; }
        public float GetX() => x;
        public float GetY() => y;
    }

    public class Surface : Java.Lang.Object
    {
        public Surface(SurfaceTexture surfaceTexture) { }

        internal Surface(Media.ImageReader reader) { Reader = reader; }

        // The image reader that the surface feeds, if any.
        internal Media.ImageReader Reader { get; }
    }

    public class View : Java.Lang.Object
    {
        static int lastGeneratedId;

        public View(Context context) { Context = context; }

        public View(Context context, IAttributeSet attrs) : this(context) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Clickable { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool HasWindowFocus => false;
        public IBinder WindowToken => null;

        public event EventHandler Click;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public class LayoutChangeEventArgs : EventArgs { }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;

            public static int GetSize(int measureSpec) => measureSpec & 0x3fffffff;
        }

        public static int GenerateViewId() => Interlocked.Increment(ref lastGeneratedId);

        public virtual bool PerformClick()
        {
            EventHandler handler = Click;
            handler?.Invoke(this, EventArgs.Empty);
            return handler != null;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>
        /// Android's default sets a measured size from the specs and throws if an override sets
        /// none; here the measured size stays as it was, 0 at first.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }

        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public void RequestLayout() { }

        public void Layout(int l, int t, int r, int b)
        {
            // Only a change of size counts as a change here; Android also reports a view that
            // moved.
            bool changed = r - l != Width || b - t != Height;
            Width = r - l;
            Height = b - t;
            OnLayout(changed, l, t, r, b);
            if (changed)
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs());
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        /// <summary>
        /// Nothing calls OnDraw in this stub, and Invalidate and RequestLayout start no pass.
        /// </summary>
        protected virtual void OnDraw(Canvas canvas) { }

        public void Invalidate() { }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        // A touch goes to the innermost view under it that takes it; the stand-in lays nothing out, so each view
        // takes the whole area of its parent.
        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }

        // The app's drawable that the view's background is (0 for none).
        internal int BackgroundResource { get; private set; }

        public void SetBackground(Drawable background) => BackgroundResource = 0;
        public void SetBackgroundColor(Color color) => BackgroundResource = 0;
        public void SetBackgroundResource(int resid) => BackgroundResource = resid;
        public void SetMinimumHeight(int minHeight) { }
        public void SetPadding(int left, int top, int right, int bottom) { }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
        }

        internal IReadOnlyList<View> Children => children;

        // The stand-in lays each child over the whole of its parent.
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (View child in children)
                child.Layout(0, 0, r - l, b - t);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            for (int i = children.Count - 1; i >= 0; i--)
                if (children[i].Visibility == ViewStates.Visible && children[i].DispatchTouchEvent(e))
                    return true;
            return OnTouchEvent(e);
        }

        /// <summary>
        /// Android throws when the child already has a parent; this stub adds it anyway, and a view
        /// added twice appears twice.
        /// </summary>
        public void AddView(View child) => children.Add(child);

        internal override View FindViewTraversal(int id)
        {
            if (id == Id)
                return this;
            foreach (View child in children)
            {
                View found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    // Shows camera frames: its surface becomes available once it is laid out with a size (nothing is shown on it).
    public class TextureView : View
    {
        SurfaceTexture surfaceTexture;

        public TextureView(Context context) : base(context) { }

        public TextureView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // Only the first layout with a size creates the surface; later size changes never
            // reach OnSurfaceTextureSizeChanged, unlike on Android.
            if (surfaceTexture != null || right <= left || bottom <= top)
                return;
            surfaceTexture = new SurfaceTexture();
            new Handler(Looper.MainLooper).Post(() => SurfaceTextureListener?.OnSurfaceTextureAvailable(surfaceTexture, right - left, bottom - top));
        }

        public interface ISurfaceTextureListener : Runtime.IJavaObject
        {
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);
            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);
            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);
            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }

        public bool IsAvailable => surfaceTexture != null;
        public SurfaceTexture SurfaceTexture => surfaceTexture;
        public ISurfaceTextureListener SurfaceTextureListener { get; set; }

        public void SetTransform(Matrix transform) { }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Next = 5,
        Done = 6,
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    // No soft keyboard is ever shown, so there is none to hide.
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}
