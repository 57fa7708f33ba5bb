/*
 * Styles the loading view after its XAML loads. The constructor builds the control tree, gives the
 * two combo boxes search-highlighting item templates, then paints the first group header of the
 * loading order grid with a horizontal gradient. One shared template factory serves every combo
 * template, differing only in background colour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.DataGrid;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using Telerik.XamarinForms.DataGrid.Commands;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    public partial class TruckLoadingView : ContentView
    {
        public TruckLoadingView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because comboBox and dcomboBox are created there.
            SetComboBoxTemplates();
            // Index 0 requires the grid to already hold at least one group style; an empty
            // collection throws here.
            Telerik.XamarinForms.DataGrid.GroupStyle gsLoadingOrder = SoLoadingListGrid.GroupStyles[0];
            // Start and end points sit at mid-height on the left and right edges, so the gradient
            // runs horizontally.
            Telerik.XamarinForms.Common.LinearGradientBrush lb = new Telerik.XamarinForms.Common.LinearGradientBrush
            {
                StartPoint = new Point(0, 0.5),
                EndPoint = new Point(1, 0.5),
               
            };
            lb.GradientStops.Add(new Telerik.XamarinForms.Common.GradientStop { Color = Color.FromHex("#a3daf0"), Offset = 0 });
            lb.GradientStops.Add(new Telerik.XamarinForms.Common.GradientStop { Color = Color.FromHex("#a3daf0"), Offset = 0.5 });
            // Equal stops at 0 and 0.5 keep the left half solid light blue; the shift to the
            // darker blue happens only across the right half.
            lb.GradientStops.Add(new Telerik.XamarinForms.Common.GradientStop { Color = Color.FromHex("#1996E3"), Offset = 1 });
            gsLoadingOrder.Background =lb;

            gsLoadingOrder.BorderThickness = new Thickness(0);
            gsLoadingOrder.Foreground = Color.Black;
        }

        private void SetComboBoxTemplates()
        {
            comboBox.ItemTemplate = CreateSearchItemTemplate(comboBox, Color.Default);
            // Only the selected item gets the pale background; dcomboBox gets no selected-item
            // template.
            comboBox.SelectedItemTemplate = CreateSearchItemTemplate(comboBox, Color.FromHex("#FFF7DD"));
            dcomboBox.ItemTemplate = CreateSearchItemTemplate(dcomboBox, Color.Default);
        }

        private static DataTemplate CreateSearchItemTemplate(RadComboBox owner, Color background)
        {
            return new DataTemplate(() =>
            {
                RadHighlightLabel label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(10, 6, 0, 6)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
                // Binds to the owning box's SearchText, so each box highlights its own typed text
                // within every item's Name.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: owner));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    BackgroundColor = background,
                    Content = label
                };
            });
        }
    }
}
