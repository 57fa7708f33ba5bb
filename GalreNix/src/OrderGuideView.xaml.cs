/*
 * Adds a code-built Description column to the ProductNotInOrderGuideGrid, where each cell is a
 * one-row grid holding a gray, wrapping label bound to the row item's Description.
 */
using System.ComponentModel;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderGuideView : ContentView
    {
        public OrderGuideView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the grid from XAML. The DataTemplate
            // calls LoadDataTemplate whenever a cell needs content, so every cell gets its own
            // Grid and Label.
            ProductNotInOrderGuideGrid.Columns.Add(new DataGridTemplateColumn { HeaderText = "Description", CellContentTemplate = new DataTemplate(new DescriptionTemplate().LoadDataTemplate) });
        }

        private sealed class DescriptionTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250
                };
                Grid.SetRow(label, 0);
                // The path resolves against the cell's binding context, which is the row item.
                label.SetBinding(Label.TextProperty, "Description", BindingMode.OneWay);
                label.TextColor = Color.FromRgb(132, 132, 132);
                // With the 250 width request, long descriptions wrap: iOS breaks at any character,
                // other platforms at word boundaries.
                label.LineBreakMode = Device.RuntimePlatform == Device.iOS
                    ? LineBreakMode.CharacterWrap
                    : LineBreakMode.WordWrap;
                label.VerticalOptions = LayoutOptions.FillAndExpand;
                label.HorizontalTextAlignment = TextAlignment.Start;
                label.FontSize = 13d;

                grid.Children.Add(label);
                return grid;
            }
        }
    }
}
