/*
 * Builds three cell templates for a grid of order lines: a bold currency total, a back-order
 * quantity stepper, and an editor for a reason text. Each template wraps its control in a new Grid
 * whose background binds to the row's TruckQtyColor, so all three cells share the row's colour.
 * The editor sends its focus loss to Editor_Unfocused.
 */
using Plugin.Media;
using GalreNix.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Telerik.XamarinForms.ImageEditor;
using Color = Xamarin.Forms.Color;
using Image = SixLabors.ImageSharp.Image;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private DataTemplate CreateTotalPriceCaseTemplate()
        {
            // The factory runs once per created cell, so each cell gets its own Grid and Label
            // instead of sharing one view.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The binding path is a string resolved against each row's BindingContext at
                // runtime, so a misspelled or absent property is not caught at compile time.
                grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

                var label = new Label
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    Margin = new Thickness(0, 0, 5, 0),
                    LineBreakMode = LineBreakMode.WordWrap
                };
                // The format " {0:C2}" adds a leading space and shows two-decimal currency in the
                // current culture, so 12.5 becomes " $12.50" under en-US.
                label.SetBinding(Label.TextProperty, "TotalPriceCase", stringFormat: " {0:C2}");

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateBackOrderQtyTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HeightRequest = 50,
                    Margin = new Thickness(4)
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

                var txtBackOrderQty = new StepperBackOrderQty
                {
                    StyleId = "txtBackOrderQty",
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 50
                };
                // The format " {0:F2}" shows the quantity with two decimals and a leading space,
                // so 3 displays as " 3.00".
                txtBackOrderQty.SetBinding(StepperBackOrderQty.TextProperty, "BackOrderQty", stringFormat: " {0:F2}");

                grid.Children.Add(txtBackOrderQty);
                return grid;
            });
        }

        private DataTemplate CreateBackQtyReasonTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

                var editor = new Editor
                {
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 120,
                    BackgroundColor = Color.FromRgb(234, 233, 230),
                    Margin = new Thickness(4),
                    Placeholder = "Type Reason",
                    FontSize = 12
                };
                editor.SetBinding(Editor.TextProperty, "BackQtyRespose");
                // The handler is attached to each new editor, so every row's reason field raises
                // it.
                editor.Unfocused += Editor_Unfocused;

                grid.Children.Add(editor);
                return grid;
            });
        }
    }
}
