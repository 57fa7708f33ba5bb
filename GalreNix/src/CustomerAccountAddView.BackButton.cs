/*
 * Builds the customer account add page and wires its back button to pop this page off the Shell
 * navigation stack, logging exceptions rather than letting them escape.
 */
using System;
using GalreNix.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class CustomerAccountAddView : ContentPage
    {
        public CustomerAccountAddView()
        {
            try
            {
                InitializeComponent();
                // btnBack exists only after InitializeComponent, so if that call throws, the back
                // button gets no handler.
                btnBack.Clicked += BtnBackClicked;
            }
            catch (Exception ex)
            {
                CloudLoggingService.Log(ex);
            }
        }

        private async void BtnBackClicked(object sender, EventArgs e)
        {
            try
            {
                // As an async void handler, any exception from PopAsync must be caught here.
                await Shell.Current.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                CloudLoggingService.Log(ex);
            }
        }
    }
}
