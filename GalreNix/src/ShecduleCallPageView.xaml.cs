/*
 * Shows a page for one customer: it binds a ScheduleCallPageViewModel built from that customer,
 * builds the title from fixed text, the app name and the logged-in user's name, then logs that
 * construction finished.
 */
using System;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShecduleCallPageView : ContentPage
    {
        string pageTitle;

        public ShecduleCallPageView(customerlist customer)
        {

            InitializeComponent();

            // Bindings in the page's XAML resolve against this view model.
            BindingContext = new ScheduleCallPageViewModel(customer);
            pageTitle = "GalreNix ";
            // Title reads "GalreNix", the app name, "Schedule Call", then the logged-in user.
            pageTitle = pageTitle + MainLib.mg_sAppName;
            pageTitle = pageTitle + " - Schedule Call - ";
            pageTitle = pageTitle + Radius360XGlobal.GetLoginUserName();
            Title = pageTitle;

            Logger.LogInfo("ShecduleCallPage", "construction complete");
        }

        void PageTitleButton_Clicked(object sender, EventArgs e)
        {

        }
    }
}
