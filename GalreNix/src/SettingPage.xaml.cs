/*
 * Settings page that binds a new SettingViewModel and hides the navigation bar and back button.
 * Tapped list items and image buttons both pass a SetupPageItem to the view model's SettingTapped,
 * sometimes sending a loading message first. The title button pops the app's main navigation
 * stack. Exceptions in the constructor and handlers are logged through BaseViewModel.AppErrorLogs
 * instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingPage : IndigoContentPage
    {
        /// <summary>
        /// Assigned only in the constructor; if InitializeComponent throws first, it stays null and
        /// later handler calls land in their catch blocks.
        /// </summary>
        public GalreNix.ViewModels.SettingViewModel svm;      
        public SettingPage()
        {
            try
            {
                InitializeComponent();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                // The same instance serves as binding source and handler target, so changes made
                // in SettingTapped reach the bindings.
                BindingContext = svm = new GalreNix.ViewModels.SettingViewModel();
            }
            catch (Exception ex) { BaseViewModel.AppErrorLogs(ex, ErrorViews.vSettingPage, ErrorViews.mSettingPage, ""); }
        }
        /// <summary>
        /// Go back button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageTitleButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Navigates through the application's MainPage rather than this page's own
                // Navigation, and the task is not awaited.
                Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex) { BaseViewModel.AppErrorLogs(ex, ErrorViews.vSettingPage, ErrorViews.mpageTitleButton_Clicked, ""); }

        }
        /// <summary>
        /// List view item taped
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void lstSetting_ItemTapped(object sender, Telerik.XamarinForms.DataControls.ListView.ItemTapEventArgs e)
        {
            try
            {
                if (e.Item != null)
                {
                    var sv = (SetupPageItem)e.Item;
                    // Only the item named UpdateNowButton shows the loader; other list taps go
                    // straight to SettingTapped.
                    if (sv.XName == "UpdateNowButton")
                    {
                        MessagingCenter.Send("STARTLOAD", "startloading");
                        // Yields to the UI loop so the loading message can be handled before
                        // SettingTapped runs.
                        await Task.Delay(1);
                    }
                    svm.SettingTapped(sv);
                }
            }
            catch (Exception ex) { BaseViewModel.AppErrorLogs(ex, ErrorViews.vSettingPage, ErrorViews.mlstSetting_ItemTapped, ""); }
        }
        /// <summary>
        ///  Unsubscribes Loder Show /Hide 
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Removal matches on the subscriber string and message name as given here.
            MessagingCenter.Unsubscribe<string>("STARTNAVLOAD", "startnavloading");
            MessagingCenter.Unsubscribe<string>("ENDNAVLOAD", "endnavloading");
        }
        /// <summary>
        /// Image button for setting button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ImageButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A sender bound to anything other than a SetupPageItem yields null, so the tap
                // does nothing.
                SetupPageItem svPageItem = ((View)sender).BindingContext as SetupPageItem;
                if (svPageItem != null)
                {
                    MessagingCenter.Send("STARTLOAD", "startloading");
                    await Task.Delay(1);
                    svm.SettingTapped(svPageItem);
                }
            }
            catch (Exception ex) { BaseViewModel.AppErrorLogs(ex, ErrorViews.vSettingPage, ErrorViews.mImageButton_Clicked, ""); }
        }
    }
}
