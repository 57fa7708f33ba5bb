using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// AnimatedProgress: a progress bar bound through it moves to each new value instead of
    /// jumping there.
    /// </summary>
    public static class ProgressAttachedProperties
    {
        public static readonly BindableProperty AnimatedProgressProperty =
            BindableProperty.CreateAttached("AnimatedProgress", typeof(double), typeof(ProgressAttachedProperties), 0d,
                propertyChanged: (bindable, oldValue, newValue) => ((ProgressBar)bindable).ProgressTo((double)newValue, 800, Easing.Linear));
    }
}
