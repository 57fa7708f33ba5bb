/*
 * Builds the cell templates for a list's ship-date, rep-notes and numeric columns, and handles the
 * taps and clicks that open other pages. Every template puts one bound Label into
 * CreateStatusCell. The tap handler copies the tapped row's address and contact fields into static
 * fields on App, then pushes the items page.
 */
using GalreNix.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Primitives;
using GalreNix.Services;
using GalreNix;

namespace GalreNix
{
    public partial class TruckLoadingView : ContentView
    {
        /// <summary>
        /// Each read of this property builds a new DataTemplate, and its factory runs once per cell
        /// it creates. The date shows as two-digit month, two-digit day and four-digit year, joined
        /// by hyphens.
        /// </summary>
        internal DataTemplate ShipDateCellTemplate => new DataTemplate(() =>
        {
            var label = new Label
            {
                Padding = new Thickness(5),
                WidthRequest = 90,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End
            };
            label.SetBinding(Label.TextProperty, new Binding("ShipDate", stringFormat: "{0:MM-dd-yyyy}"));
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 0);
            return CreateStatusCell(label);
        });

        internal DataTemplate RepNotesCellTemplate => new DataTemplate(() =>
        {
            var label = new Label
            {
                Padding = new Thickness(5),
                WidthRequest = 200,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            label.SetBinding(Label.TextProperty, new Binding("RepNotes", BindingMode.TwoWay));
            return CreateStatusCell(label);
        });

        /// <summary>
        /// The two numeric columns differ only in the property path passed to the shared builder.
        /// </summary>
        internal DataTemplate ItemNumberCellTemplate => new DataTemplate(() => CreateNumberCell("ItemNumber"));

        internal DataTemplate ItemNumberTruckQtyCellTemplate => new DataTemplate(() => CreateNumberCell("ItemNumberTruckQty"));

        static Grid CreateNumberCell(string path)
        {
            var label = new Label
            {
                Padding = new Thickness(5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End
            };
            // The format has a leading space and two decimals, so 12.5 shows as " 12.50" and 3
            // shows as " 3.00".
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: " {0:F2}"));
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 0);
            return CreateStatusCell(label);
        }

        void OnBarcodeScanButtonClicked(object sender, EventArgs e)
        {
                Navigation.PushAsync(new TechnicianItemsPageProtoType("MGA"));
        }
        async void Handle_Tapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            var item = e.Item as TechEquipInstallToDoItemRestricted;
            App.currentAddress = item.Address1;
            // Address2 is added after a space only when it holds non-whitespace text, so "12 Main
            // St" and "Apt 4" become "12 Main St Apt 4".
            if (!string.IsNullOrWhiteSpace(item.Address2))
            {
                App.currentAddress = item.Address1 + " " + item.Address2;
            }
            App.currentCity = item.City;
            // Assigning empty strings here replaces any values left in these fields by an earlier
            // tap.
            App.currentState = "";
            App.currentZip = item.Zip;
            App.currentCustomer = "";
            App.currentContact = item.Contact;
            App.currentPhone = item.Phone;
            App.currentManagePhone = "";
            App.currentEmail = item.Email;
            App.currentServiceTicket = item.SalesOrderNumber;
            App.currentCne = item.CorporateNumber;
            App.currentUniquePickUpRequestId = item.UniquePickUpRequestId;
            // Navigation happens only after every App field above is set.
            await Navigation.PushAsync(new ListOfItemsPage());
        }
    }
}
