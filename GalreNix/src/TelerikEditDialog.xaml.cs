using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikEditDialog : Grid
    {
        public enum BUTTON_CHOICE { BUTTON_NOTHING, BUTTON_CANCEL, BUTTON_OK };
        /// <summary>
        /// Holds BUTTON_NOTHING until a click handler runs, and nothing here resets it, so a reused
        /// dialog reports the last button pressed.
        /// </summary>
        private BUTTON_CHOICE m_bcResult = BUTTON_CHOICE.BUTTON_NOTHING;

        public TelerikEditDialog()
        {
            InitializeComponent();
        }

        public void SetInformation(string sTitle, string sMessage, string sEditText, String sPrimaryButtonText, String sSecondaryButtonText)
        {
            bool bVisible = true;
            // A null or empty secondary text hides the cancel button; any other text becomes its
            // label, and once hidden it is not made visible again here.
            if (sSecondaryButtonText==null)
                bVisible = false;
            if (bVisible)
            {
                if (sSecondaryButtonText.Length == 0)
                    bVisible = false;
            }
            if (bVisible)
                CancelButton.Text = sSecondaryButtonText;
            else
                CancelButton.IsVisible = false;

            OkButton.Text = sPrimaryButtonText;
            editBlock.Text = sEditText;

            titleBlock.Text = sTitle;
            messageBlock.Text = sMessage;
        }

        /// <summary>
        /// Copies the current edit box text into the caller's variable through ref and returns the
        /// recorded choice, so it is meant to be read after the done message arrives.
        /// </summary>
        public BUTTON_CHOICE GetResult(ref string sEditText)
        {
            sEditText = editBlock.Text;
            return m_bcResult;
        }

        void OnCancelClicked(object sender, EventArgs e)
        {
            m_bcResult = BUTTON_CHOICE.BUTTON_CANCEL;
            NavigationMessage message = new NavigationMessage();
            message.Parameter = "";
            // Both handlers send this same message with an empty parameter, so a listener must
            // call GetResult to tell OK from cancel.
            MessagingCenter.Send(message, NavigationMessage.eNavigationMessage.Radius360XDialogCustomDone.ToString());

            EditDialogView.IsOpen = false;
        }
        
        /// <summary>
        /// Mirrors OnCancelClicked, differing only in the recorded choice.
        /// </summary>
        void OnOkClicked(object sender, EventArgs e)
        {
            m_bcResult = BUTTON_CHOICE.BUTTON_OK;
            NavigationMessage message = new NavigationMessage();
            message.Parameter = "";
            MessagingCenter.Send(message, NavigationMessage.eNavigationMessage.Radius360XDialogCustomDone.ToString());

            EditDialogView.IsOpen = false;
        }
    }
}
