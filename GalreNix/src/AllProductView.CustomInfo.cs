/*
 * Builds the item view for a list of custom product entries. Each item is a horizontal row holding
 * a bound name label and an arrow image. The row and the arrow each get a tap recognizer whose
 * command comes from the BindingContext of rDGProductCustomFieldList and whose parameter is the
 * row's label. The arrow's image is found by searching resources up the parent chain, then in the
 * application.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GalreNix
{
    public partial class AllProductView : ContentView
    {
        /// <summary>
        /// Builds the item template of the product custom information list:
        /// the entry name followed by a down arrow, both tappable.
        /// </summary>
        private DataTemplate CreateProductCustomInfoTemplate()
        {
            // The factory builds new controls and recognizers for each item it creates, so each
            // recognizer refers to its own row's label.
            return new DataTemplate(() =>
            {
                var itemLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 30d,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var lblInfo = new Label
                {
                    StyleId = "lblInfo",
                    Margin = Device.Idiom == TargetIdiom.Phone ? new Thickness(0) : new Thickness(5),
                    FontSize = Device.Idiom == TargetIdiom.Phone ? 12d : Device.Idiom == TargetIdiom.Tablet ? 14d : 16d,
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                lblInfo.SetBinding(Label.TextProperty, "ProductCustomInfoName");

                // The row and the arrow get separate recognizers built for the same label, so a
                // tap on either sends that label.
                itemLayout.GestureRecognizers.Add(CreateProductCustomInfoTap(lblInfo));
                itemLayout.Children.Add(lblInfo);

                var drpDawnArrow = new SoundImageA19
                {
                    StyleId = "drpDawnArrow",
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = 20d,
                    Source = (ImageSource)FindStaticResource("downarrow")
                };
                drpDawnArrow.GestureRecognizers.Add(CreateProductCustomInfoTap(lblInfo));
                itemLayout.Children.Add(drpDawnArrow);

                return itemLayout;
            });
        }

        /// <summary>
        /// Creates a tap recognizer that runs the list's item tap command with the name label as parameter.
        /// </summary>
        private TapGestureRecognizer CreateProductCustomInfoTap(Label lblInfo)
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.ProductCustomInfoListItemTapCommand", source: rDGProductCustomFieldList));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                new Binding(".", source: lblInfo));
            return tap;
        }

        /// <summary>
        /// Looks up a resource in this view, its parents and the application.
        /// </summary>
        private object FindStaticResource(string key)
        {
            object value;
            // The first VisualElement whose Resources hold the key wins, so nearer dictionaries
            // override outer ones. Non-visual parents are skipped without stopping the walk.
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out value))
                {
                    return value;
                }
            }
            // Falls back to application resources. The result is null when there is no current
            // application or no dictionary has the key.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
