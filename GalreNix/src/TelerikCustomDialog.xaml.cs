/*
 * Shows a dialog whose title, message and buttons are filled in by SetInformation, then records
 * which button was tapped and broadcasts a completion message through MessagingCenter. Whoever
 * receives that message reads the choice afterwards with GetCustomDialogResult.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikCustomDialog : Grid
    {
        public TelerikCustomDialog()
        {
            InitializeComponent();
        }

        public void SetInformation(string sTitle, string sMessage, string sPrimaryButtonText, string sSecondaryButtonText)
        {
            // A null or empty secondary text hides the second button, so only the primary button
            // is shown.
            if (sSecondaryButtonText != null && sSecondaryButtonText.Length != 0)
                CustomSecondButton.Text = sSecondaryButtonText;
            else
                CustomSecondButton.IsVisible = false;
            CustomPrimaryButton.Text = sPrimaryButtonText;
            titleBlock.Text = sTitle;
            messageBlock.Text = sMessage;
        }

        void OnSecondaryCustomClick(object sender, EventArgs args)
        {
            _customDialogResult = 0;
            // The message carries no choice, so receivers must call GetCustomDialogResult.
            MessagingCenter.Send(new NavigationMessage() { Parameter = "" }, NavigationMessage.eNavigationMessage.Radius360XDialogCustomDone.ToString());
        }

        void OnPrimaryCustomClick(object sender, EventArgs args)
        {
            _customDialogResult = 1;
            MessagingCenter.Send(new NavigationMessage() { Parameter = "" }, NavigationMessage.eNavigationMessage.Radius360XDialogCustomDone.ToString());
        }

        public int GetCustomDialogResult()
        {
            return _customDialogResult;
        }

        /// <summary>
        /// Holds -1 until a button is tapped, then 1 for primary or 0 for secondary.
        /// </summary>
        int _customDialogResult = -1;
    }
}
