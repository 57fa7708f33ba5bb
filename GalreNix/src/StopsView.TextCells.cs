/*
 * Builds three cells, each a zero-spacing StackLayout holding one word-wrapping label whose text
 * binds to a different property: CustomerName, SONumber or ShipMethod. The methods share no state,
 * and every call creates new controls. Each is returned as object, so callers get the root layout
 * without a typed reference.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class StopsView : ContentView
    {
        #region DataTemplates

        /// <summary>
        /// Returns a new layout each time, so every cell that calls this gets its own label instead
        /// of sharing one control.
        /// </summary>
        object LoadCustomerNameCell ()
        {
            StackLayout root = new StackLayout ()
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // The 150 width request and word wrapping let long names break onto several lines.
            // CenterAndExpand keeps the label vertically centred in the filling parent. The
            // converter parses "Center" and "Start" into the matching TextAlignment values.
            Label label = new Label ()
            {
                Padding = new Thickness (5),
                WidthRequest = 150,
                TextColor = Color.FromHex ("848484"),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment =
                     (TextAlignment) new TextAlignmentConverter ().ConvertFromInvariantString ("Center"),
                HorizontalTextAlignment =
                     (TextAlignment) new TextAlignmentConverter ().ConvertFromInvariantString ("Start"),
            };


            // The binding has no Source, so "CustomerName" resolves against the BindingContext the
            // label inherits from its parent layout.
            label.SetBinding (Label.TextProperty, new Binding ("CustomerName", BindingMode.TwoWay));


            root.Children.Add (label);
            return root;
        }

        /// <summary>
        /// Builds the same label layout as the customer-name cell and differs only in the bound
        /// property path.
        /// </summary>
        object LoadSONumberCell ()
        {
            StackLayout root1 = new StackLayout ()
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Label label = new Label ()
            {
                Padding = new Thickness (5),
                WidthRequest = 150,
                TextColor = Color.FromHex ("848484"),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment =
                     (TextAlignment) new TextAlignmentConverter ().ConvertFromInvariantString ("Center"),
                HorizontalTextAlignment =
                     (TextAlignment) new TextAlignmentConverter ().ConvertFromInvariantString ("Start"),
            };


            // The path must match a property name on the bound item, or the label shows no text.
            label.SetBinding (Label.TextProperty, new Binding ("SONumber", BindingMode.TwoWay));


            root1.Children.Add (label);
            return root1;
        }

        /// <summary>
        /// Uses the same layout and styling again, this time bound to the shipping method.
        /// </summary>
        object LoadShipMethodCell ()
        {
            StackLayout root1 = new StackLayout ()
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Label label = new Label ()
            {
                Padding = new Thickness (5),
                WidthRequest = 150,
                TextColor = Color.FromHex ("848484"),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment =
                     (TextAlignment) new TextAlignmentConverter ().ConvertFromInvariantString ("Center"),
                HorizontalTextAlignment =
                     (TextAlignment) new TextAlignmentConverter ().ConvertFromInvariantString ("Start"),
            };


            // As in the other cells, the text follows the inherited BindingContext.
            label.SetBinding (Label.TextProperty, new Binding ("ShipMethod", BindingMode.TwoWay));


            root1.Children.Add (label);
            return root1;
        }
        #endregion

    }
}
