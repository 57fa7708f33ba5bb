/*
 * Builds the two Xamarin.Forms cell templates for the inventory view: a wrapped, left-aligned item
 * description, and the expected quantity right-aligned with two decimals. Each template's factory
 * lambda runs once per cell it creates, so every cell gets its own Grid and Label, bound to that
 * cell's binding context.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class TruckInventoryView : ContentView
    {
        #region Cell Template

        DataTemplate CreateDescriptionCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // An Auto-height row lets the cell grow as the description wraps onto more lines.
                RowDefinition rowDefinition = new RowDefinition()
                {
                    Height = GridLength.Auto
                };
                Grid panel = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(15, 0, 0, 0),
                    RowDefinitions =
                    {
                        rowDefinition,
                    }
                };

                Label labelDecsription = new Label
                {
                    Margin = new Thickness(2),
                    WidthRequest = 250,
                };
                // The text comes from the Description property of the item bound to the cell.
                labelDecsription.SetBinding(Label.TextProperty, "Description", BindingMode.TwoWay);
                labelDecsription.TextColor = Color.Black;
                // On iOS long text breaks at any character, so a long word can split mid-word.
                // Other platforms break only between words.
                labelDecsription.LineBreakMode = Device.RuntimePlatform == Device.iOS
                    ? LineBreakMode.CharacterWrap
                    : LineBreakMode.WordWrap;

                labelDecsription.VerticalOptions = LayoutOptions.FillAndExpand;
                labelDecsription.HorizontalTextAlignment = TextAlignment.Start;

                panel.Children.Add(labelDecsription);
                // Row 0 is the single Auto row defined above.
                Grid.SetRow(labelDecsription, 0);

                return panel;
            });
        }

        DataTemplate CreateExpectedCellTemplate()
        {
            return new DataTemplate(() =>
            {
                Grid rootPanel = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };

                Label actualLabel = new Label()
                {
                    Margin = 5,
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    HeightRequest = 50
                };
                // The format adds a leading space and two decimals, so a QuantityExpected of 3.5
                // shows as " 3.50".
                actualLabel.SetBinding(Label.TextProperty, "QuantityExpected", stringFormat: " {0:F2}");

                rootPanel.Children.Add(actualLabel);

                return rootPanel;
            });
        }
        #endregion
    }
}
