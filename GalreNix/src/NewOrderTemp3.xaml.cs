/*
 * Shows an order page built on template 3. The constructor loads the XAML, calls LoadOrderGrid,
 * hides the back button and navigation bar, and then binds a NewOrderViewModel for the given stop.
 * OnAppearing stops the progress dialog. Two text handlers clean up numeric entries. Exceptions in
 * the constructor and OnAppearing are logged through AppErrorLogs and not rethrown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewOrderTemp3 : ContentPage
    {
        #region Page Event  
        public NewOrderTemp3(salesCallsQueriedStops objsalesCallsQueriedStops, bool isOrderGuideOrBlank = false)
        {
            try
            {
                InitializeComponent();
                LoadOrderGrid();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                Logger.LogInfo(nameof(NewOrderTemp3), "salesCallsQueriedStops Constructor complete.");
                // The binding is set last, so if any earlier step throws, the catch skips it and
                // the page stays unbound.
                this.BindingContext = new NewOrderViewModel(objsalesCallsQueriedStops, ETemplate.Template3, isOrderGuideOrBlank);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp3, ErrorViews.mNewOrderTemp3, "");
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                // The progress dialog is stopped through the platform service before the base
                // handler runs.
                DependencyService.Get<IRadius360XDialogs>().StopProgressDialog();
                base.OnAppearing();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp3, ErrorViews.mT3OnAppearing, "");
            }
        }
        #endregion Page Event

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The integer-validated text always goes into entryIncrement.
            entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e);
        }

        /// <summary>
        /// The number-validated text goes back into whichever Entry raised the event.
        /// </summary>
        private void Entry_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            (sender as Entry).Text = Radius360XGlobal.ValidateNumber(e);
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

        }
    }
}
