/*
 * Builds four cell templates for showing orders, each producing a Grid whose background colour
 * comes from the row's SalesOrderLocalStepStatus through OrderStatusToColorConverter, holding one
 * padded Label bound to a single order property. The templates differ only in the bound property,
 * its string format and the label's horizontal alignment. They are built once in the constructor
 * and kept in readonly fields, so they can only be assigned there.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SignaturePad.Forms;
using Xamarin.Essentials;
using System.Net.Http;
using System.IO;

namespace GalreNix
{
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        #region Data Template

        /// <summary>
        /// Each template's factory lambda runs for every cell it creates, so no Grid, Label or
        /// converter is shared between cells, and each binding resolves against the item that cell
        /// is given as its binding context.
        /// </summary>
        private readonly DataTemplate dataTemplateOrderItem;
        private readonly DataTemplate dataTemplateAccount;
        private readonly DataTemplate dataTemplateItemCount;
        private readonly DataTemplate dataTemplateTxnDate;

        #endregion

        public TodaysOrderForDeliveryView()
        {
            // InitializeComponent loads the XAML part of this view first; the templates below
            // don't depend on it, since they only create controls when a cell is made.
            InitializeComponent();

            #region Data Template

            dataTemplateOrderItem = new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The status is bound on the Grid rather than the Label so the colour covers the
                // whole cell area the grid fills, not only the text.
                grid.SetBinding(Grid.BackgroundColorProperty, new Binding
                {
                    Converter = new OrderStatusToColorConverter(),
                    Path = "SalesOrderLocalStepStatus"
                });
                Label label = new Label { Padding = new Thickness(5) };
                label.SetBinding(Label.TextProperty, new Binding
                {
                    Path = "ClientOrderNumber"
                });
                label.VerticalTextAlignment = TextAlignment.Center;
                // Order numbers and dates align to the start of the cell, while account numbers
                // and item counts align to the end.
                label.HorizontalTextAlignment = TextAlignment.Start;
                grid.Children.Add(label);

                return grid;
            });

            dataTemplateAccount = new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.SetBinding(Grid.BackgroundColorProperty, new Binding
                {
                    Converter = new OrderStatusToColorConverter(),
                    Path = "SalesOrderLocalStepStatus"
                });
                Label label = new Label { Padding = new Thickness(5) };
                label.SetBinding(Label.TextProperty, new Binding
                {
                    Path = "AccountNumber"
                });
                label.VerticalTextAlignment = TextAlignment.Center;
                label.HorizontalTextAlignment = TextAlignment.End;
                grid.Children.Add(label);

                return grid;
            });

            dataTemplateItemCount = new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.SetBinding(Grid.BackgroundColorProperty, new Binding
                {
                    Converter = new OrderStatusToColorConverter(),
                    Path = "SalesOrderLocalStepStatus"
                });
                Label label = new Label { Padding = new Thickness(5) };
                label.SetBinding(Label.TextProperty, new Binding
                {
                    StringFormat = @" {0:F2}",
                    Path = "ItemCount"
                });
                label.VerticalTextAlignment = TextAlignment.Center;
                label.HorizontalTextAlignment = TextAlignment.End;
                grid.Children.Add(label);

                return grid;
            });

            dataTemplateTxnDate = new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.SetBinding(Grid.BackgroundColorProperty, new Binding
                {
                    Converter = new OrderStatusToColorConverter(),
                    Path = "SalesOrderLocalStepStatus"
                });
                Label label = new Label { Padding = new Thickness(5) };
                label.SetBinding(Label.TextProperty, new Binding
                {
                    StringFormat = @"{0:MM-dd-yyyy}",
                    Path = "TxnDate"
                });
                label.VerticalTextAlignment = TextAlignment.Center;
                label.HorizontalTextAlignment = TextAlignment.Start;
                // As in the other templates, the label is the grid's only child, so it takes the
                // single default row and column.
                grid.Children.Add(label);

                return grid;
            });

            #endregion
        }
    }
}
