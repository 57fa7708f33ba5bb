/*
 * Builds a horizontal bar of a 30 by 30 image and a bold title, bound to the control's own
 * TitleText, Image and Command properties, so a page sets them on the control itself. A tap
 * anywhere on the bar runs Command.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The top bar of a pushed page that hides the platform's navigation bar: the back image and
    /// the page's title. A tap on the bar runs Command (the page's way back).
    /// </summary>
    public class BackNavigation : ContentView
    {
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create(nameof(TitleText), typeof(string), typeof(BackNavigation), null);

        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(BackNavigation), null);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(BackNavigation), null);

        public BackNavigation()
        {
            var image = new Image { WidthRequest = 30, HeightRequest = 30 };
            // The binding source is this control, not the BindingContext, so the image and title
            // follow the control's bindable properties even when a view model is the context.
            image.SetBinding(Xamarin.Forms.Image.SourceProperty, new Binding(nameof(Image), source: this));
            var title = new Label { VerticalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
            title.SetBinding(Label.TextProperty, new Binding(nameof(TitleText), source: this));
            var tap = new TapGestureRecognizer();
            // The command is bound rather than copied, so a Command set after construction still
            // reaches the tap.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            var bar = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { image, title } };
            // The recognizer sits on the whole bar, so tapping either the image or the title runs
            // the command.
            bar.GestureRecognizers.Add(tap);
            Content = bar;
        }

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }

        public ImageSource Image { get => (ImageSource)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }
}
