/*
 * Builds the Xamarin.Forms views that serve as the content of individual cells and group headers:
 * a merge check box, customer and product name labels, a SKU label and a group title. Each factory
 * is static and returns a new view tree on every call, so the views share no state. Every binding
 * has only a path and no source. Each one therefore resolves against whatever BindingContext the
 * host sets on the returned view, such as a row item or a group.
 */
namespace GalreNix
{
    using GalreNix.CustomControls;
    using Telerik.XamarinForms.Common.Data;
    using Telerik.XamarinForms.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;

    public partial class TruckInventoryView : ContentView
    {
        /// <summary>
        /// Returns a centered dark-blue check box whose checked state follows the row item's
        /// IsMerge value.
        /// </summary>
        private static View CreateMergeCheckBox()
        {
            var checkBox = new CheckBox
            {
                Color = Color.DarkBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            // TwoWay makes a tap on the box write the new value back into IsMerge, not just
            // display it.
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsMerge", BindingMode.TwoWay));
            return checkBox;
        }

        /// <summary>
        /// Customer name cell: a left-padded grid holding one label 250 wide and 50 high that wraps
        /// long names onto several lines inside that fixed height.
        /// </summary>
        private static View CreateCustomerNameCell()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(15, 0, 0, 0)
            };
            var label = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 250,
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                HeightRequest = 50
            };
            label.SetBinding(Label.TextProperty, new Binding("CustomerName", BindingMode.TwoWay));
            grid.Children.Add(label);
            return grid;
        }

        /// <summary>
        /// Group header: a bold, small, dark-blue label in a horizontal stack.
        /// </summary>
        private static View CreateGroupHeader()
        {
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center
            };
            var label = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.DarkBlue,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            // The path goes through the context's Group property to its Key, so the header shows
            // the value the items were grouped by.
            label.SetBinding(Label.TextProperty, new Binding("Group.Key"));
            stack.Children.Add(label);
            return stack;
        }

        /// <summary>
        /// Product name cell: unlike the customer cell, the label has no fixed height.
        /// </summary>
        private static View CreateProductNameCell()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(15, 0, 0, 0)
            };
            // The Auto row sizes the grid to the label's wrapped text, so a long product name
            // makes the cell taller.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 250,
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // Places the label in the single Auto row defined above.
            Grid.SetRow(label, 0);
            label.SetBinding(Label.TextProperty, new Binding("ProductName", BindingMode.TwoWay));
            grid.Children.Add(label);
            return grid;
        }

        /// <summary>
        /// SKU cell: an unpadded grid with a 200-wide wrapping label whose text is vertically
        /// centered.
        /// </summary>
        private static View CreateSkuCell()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill
            };
            var label = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 200,
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetBinding(Label.TextProperty, new Binding("SKU", BindingMode.TwoWay));
            grid.Children.Add(label);
            return grid;
        }
    }
}
