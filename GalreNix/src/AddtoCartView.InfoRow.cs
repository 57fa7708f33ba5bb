/*
 * Builds the item template for a Telerik list in the add-to-cart view, where each row shows one
 * custom-info name. The template's factory lambda runs once per cell, so every row gets its own
 * grid, stack and label, and the static method keeps no state.
 */
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;

namespace GalreNix
{
        public partial class AddtoCartView : ContentView
        {
                private static DataTemplate CreateCustomInfoTemplate()
                {
                      return new DataTemplate(() =>
                      {
                            // The light blue grid shows through the white stack's margins as thin
                            // border lines: half a unit left and top, one unit right, none at the
                            // bottom.
                            var grid = new Grid
                            {
                                  BackgroundColor = Color.FromHex("#BCE0FD"),
                                  RowSpacing = 1
                            };
                            // This single fixed 30-unit row sets the height of each list row.
                            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                            var stack = new StackLayout
                            {
                                  Orientation = StackOrientation.Horizontal,
                                  Margin = new Thickness(0.5, 0.5, 1, 0),
                                  BackgroundColor = Color.White,
                                  VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            Grid.SetColumn(stack, 0);

                            var label = new Label
                            {
                                  Margin = new Thickness(10, 0),
                                  BackgroundColor = Color.White,
                                  VerticalTextAlignment = TextAlignment.Center,
                                  FontSize = 14,
                                  VerticalOptions = LayoutOptions.FillAndExpand,
                                  HorizontalOptions = LayoutOptions.FillAndExpand
                            };
                            // The path resolves against the row's BindingContext, which is the
                            // list item shown in that row.
                            label.SetBinding(Label.TextProperty, "ProductCustomInfoName");

                            stack.Children.Add(label);
                            grid.Children.Add(stack);

                            // The grid is wrapped in Telerik's template cell type, the cell type
                            // this list uses for its item templates.
                            return new ListViewTemplateCell { View = grid };
                      });
                }
        }
}
