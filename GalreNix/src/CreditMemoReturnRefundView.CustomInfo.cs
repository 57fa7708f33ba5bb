/*
 * Builds the view for one row of a product custom-info list: a horizontal row holding a title
 * label bound to the item's ProductCustomInfoName and a down-arrow image. A tap on the row or on
 * the arrow runs the same command, taken from the binding context of a named element in the
 * enclosing CreditMemoReturnRefundView, with the label as the parameter.
 */
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        private sealed partial class ProductCustomInfoTemplate
        {
            internal object LoadDataTemplate()
            {
                // The row is a StackLayout. The label expands to take the free width and the arrow
                // stays at its end.
                var grid = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 30, VerticalOptions = LayoutOptions.FillAndExpand };

                // Takes the first CreditMemoReturnRefundView in parentValues and looks up the
                // named element. The null-conditional gives null when there is no such view.
                var customFieldList = parentValues.OfType<CreditMemoReturnRefundView>().FirstOrDefault()?.FindByName<object>("rDGProductCustomFieldList");

                var lblTitle = new Label
                {
                    Margin = Device.Idiom == TargetIdiom.Phone ? new Thickness(0) : new Thickness(5),
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = Device.Idiom == TargetIdiom.Phone ? 12 : Device.Idiom == TargetIdiom.Tablet ? 14 : 16,
                };

                var btnExpand = new SoundImageA19
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = 20,
                    Margin = new Thickness(10, 0, 20, 0),
                    Source = (ImageSource)Application.Current.Resources["downarrow"],
                };

                var expandViewTapGestureRecognizer = new TapGestureRecognizer();
                // The path is resolved against customFieldList's BindingContext, not the row
                // item's, so the command comes from that outer context.
                expandViewTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductCustomInfoListItemTapCommand", source: customFieldList));
                // Path "." passes the label itself, so the handler can reach the tapped row's item
                // through the label's BindingContext.
                expandViewTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblTitle));

                // A second recognizer with identical bindings, so a tap on the arrow runs the same
                // command as a tap on the row.
                var arrowTapGestureRecognizer = new TapGestureRecognizer();
                arrowTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductCustomInfoListItemTapCommand", source: customFieldList));
                arrowTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblTitle));

                grid.GestureRecognizers.Add(expandViewTapGestureRecognizer);

                btnExpand.GestureRecognizers.Add(arrowTapGestureRecognizer);
                grid.Children.Add(lblTitle);

                grid.Children.Add(btnExpand);

                // This binding is relative to the row's own BindingContext, which is the list
                // item.
                lblTitle.SetBinding(Label.TextProperty, "ProductCustomInfoName");

                lblTitle.StyleId = "lblInfo";
                btnExpand.StyleId = "drpDawnArrow";

                return grid;
            }
        }
    }
}
