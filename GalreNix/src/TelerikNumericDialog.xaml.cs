/*
 * Runs a numeric keypad dialog. Pressing a digit or decimal-point button swaps its image to a
 * pressed version; releasing it restores the image, appends its character to a working string and
 * shows that string in IntegerEdit. The erase button drops the last character. Done copies the
 * working string into the kept value, broadcasts a done message through MessagingCenter and closes
 * NumericDialogView. Cancel broadcasts a cancel message and closes without changing the kept
 * value. A caller can store a row index and a flag with SetOriginalSelectedRow before showing the
 * dialog, then read them back together with GetInteger after the message arrives.
 */
using System;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GalreNix {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikNumericDialog : Grid {
        #region Members
        /// <summary>
        /// Text being typed. Every key release and erase changes it, and IntegerEdit mirrors it.
        /// </summary>
        private string m_sInteger;
        /// <summary>
        /// Value returned by GetInteger. Only Done updates it, so after a Cancel it still holds the
        /// last confirmed text.
        /// </summary>
        private string m_sIntegerKeep;
        /// <summary>
        /// Row index handed in by the caller and returned unchanged. It stays -1 until
        /// SetOriginalSelectedRow is called.
        /// </summary>
        private int m_nSelectedRow;
        /// <summary>
        /// Flag stored for the caller alongside the row; this class never reads it itself.
        /// </summary>
        private bool m_bCaseNOTUnit;
        private readonly string TAG;
        #endregion

        /// <summary>
        /// The View Constructor 
        /// </summary>
        public TelerikNumericDialog ( ) {
            TAG = "TelerikNumericDialog";

            m_sInteger = "";
            m_sIntegerKeep = "";
            m_nSelectedRow = -1;
            m_bCaseNOTUnit = false;

            // Initialize Components
            InitializeComponent ();
        }

        /// <summary>
        /// Only stores the two values without checking them, so any int, including -1, comes back
        /// from GetOriginalSelectedRowValue.
        /// </summary>
        public void SetOriginalSelectedRow ( int nSelectedRow, bool bCaseNOTUnit ) {
            m_nSelectedRow = nSelectedRow;
            m_bCaseNOTUnit = bCaseNOTUnit;
        }

        public int GetOriginalSelectedRowValue ( ) {
            return m_nSelectedRow;
        }

        public bool GetOriginalCaseNOTUnitValue ( ) {
            return m_bCaseNOTUnit;
        }
        /// <summary>
        /// Returns the text confirmed by the last Done, not what is currently typed, and an empty
        /// string before any Done. It is raw text, not a parsed number.
        /// </summary>
        public string GetInteger ( ) {
            return m_sIntegerKeep;
        }

        private void OnPrimaryCustomClick(object sender, EventArgs e) {
            // The copy happens before the message is sent, so a listener that calls GetInteger
            // when it receives the message sees the new value.
            m_sIntegerKeep = m_sInteger;
            Logger.LogInfo ( TAG, "ContentDialog_PrimaryButtonClick Done Button pressed IntegerKeep={0}", m_sIntegerKeep );

            // The message name is the enum member's name as a string, so subscribers must listen
            // on that string with NavigationMessage as the sender type. Parameter is empty, so
            // receivers get the value through GetInteger.
            MessagingCenter.Send<NavigationMessage>(new NavigationMessage { Parameter = "" }, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerDone.ToString ( ) );

            // MessagingCenter.Send calls subscribers synchronously, so they run before this line
            // closes the dialog.
            NumericDialogView.IsOpen = false;
        }

        private void OnSecondaryCustomClick(object sender, EventArgs e) {
            Logger.LogInfo ( TAG, "ContentDialog_SecondaryButtonClick Cancel Button pressed" );

            // Same message shape as Done but under the cancel name. m_sIntegerKeep is left as it
            // was, so GetInteger still returns the previous confirmed value.
            MessagingCenter.Send<NavigationMessage>(new NavigationMessage { Parameter = "" }, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerCancel.ToString ( ) );

            NumericDialogView.IsOpen = false;
        }
        /// <summary>
        /// Press handlers only swap the image. The character is added on release, so a press with
        /// no matching release adds nothing.
        /// </summary>
        private void On1Pressed(object sender, EventArgs e) {
            Button1Int.Source = "buttonpadonedown.png";
        }
        private void On1Released(object sender, EventArgs e) {
            Button1Int.Source = "buttonpadone.png";
            Logger.LogInfo ( TAG, "On1Released One Button pressed" );
            // Appends to the end. For example, releasing 1, then 2, then the point gives "12.".
            m_sInteger += "1";
            IntegerEdit.Text = m_sInteger;
        }
        private void On2Pressed(object sender, EventArgs e) {
            Button2Int.Source = "buttonpadtwodown.png";
        }
        private void On2Released(object sender, EventArgs e) {
            Button2Int.Source = "buttonpadtwo.png";
            Logger.LogInfo ( TAG, "On2Released Two Button pressed" );
            m_sInteger += "2";
            IntegerEdit.Text = m_sInteger;
        }
        private void On3Pressed(object sender, EventArgs e) {
            Button3Int.Source = "buttonpadthreedown.png";
        }
        private void On3Released(object sender, EventArgs e) {
            Button3Int.Source = "buttonpadthree.png";
            Logger.LogInfo ( TAG, "On3Released Three Button pressed" );
            m_sInteger += "3";
            IntegerEdit.Text = m_sInteger;
        }
        private void On4Pressed(object sender, EventArgs e) {
            Button4Int.Source = "buttonpadfourdown.png";
        }
        private void On4Released(object sender, EventArgs e) {
            Button4Int.Source = "buttonpadfour.png";
            Logger.LogInfo ( TAG, "On4Released Four Button pressed" );
            m_sInteger += "4";
            IntegerEdit.Text = m_sInteger;
        }
        private void On5Pressed(object sender, EventArgs e) {
            Button5Int.Source = "buttonpadfivedown.png";
        }
        private void On5Released(object sender, EventArgs e) {
            Button5Int.Source = "buttonpadfive.png";
            Logger.LogInfo ( TAG, "On5Released Five Button pressed" );
            m_sInteger += "5";
            IntegerEdit.Text = m_sInteger;
        }
        private void On6Pressed(object sender, EventArgs e) {
            Button6Int.Source = "buttonpadsixdown.png";
        }
        private void On6Released(object sender, EventArgs e) {
            Button6Int.Source = "buttonpadsix.png";
            Logger.LogInfo ( TAG, "On6Released Six Button pressed" );
            m_sInteger += "6";
            IntegerEdit.Text = m_sInteger;
        }
        private void On7Pressed(object sender, EventArgs e) {
            Button7Int.Source = "buttonpadsevendown.png";
        }
        private void On7Released(object sender, EventArgs e) {
            Button7Int.Source = "buttonpadseven.png";
            Logger.LogInfo ( TAG, "On7Released Seven Button released" );
            m_sInteger += "7";
            IntegerEdit.Text = m_sInteger;
        }
        private void On8Pressed(object sender, EventArgs e) {
            Button8Int.Source = "buttonpadeightdown.png";
        }
        private void On8Released(object sender, EventArgs e) {
            Button8Int.Source = "buttonpadeight.png";
            Logger.LogInfo ( TAG, "On8Released Eight Button pressed" );
            m_sInteger += "8";
            IntegerEdit.Text = m_sInteger;
        }
        private void On9Pressed(object sender, EventArgs e) {
            Button9Int.Source = "buttonpadninedown.png";
        }
        private void On9Released(object sender, EventArgs e) {
            Button9Int.Source = "buttonpadnine.png";
            Logger.LogInfo ( TAG, "On9Released Nine Button pressed" );
            m_sInteger += "9";
            IntegerEdit.Text = m_sInteger;
        }
        private void OnPointPressed(object sender, EventArgs e) {
            ButtonDecimalPointInt.Source = "buttonpadpointdown.png";
        }
        private void OnPointReleased(object sender, EventArgs e) {
            ButtonDecimalPointInt.Source = "buttonpadpoint.png";
            Logger.LogInfo ( TAG, "OnPointReleased Decimal Point Button pressed" );
            m_sInteger += ".";
            IntegerEdit.Text = m_sInteger;
        }
        private void On0Pressed(object sender, EventArgs e) {
            Button0Int.Source = "buttonpadzerodown.png";
        }
        private void On0Released(object sender, EventArgs e) {
            Button0Int.Source = "buttonpadzero.png";
            Logger.LogInfo ( TAG, "On0Released Zero Button pressed" );
            m_sInteger += "0";
            IntegerEdit.Text = m_sInteger;
        }
        private void OnErasePressed(object sender, EventArgs e) {
            ButtonEraseInt.Source = "buttonpaderasedown.png";
        }
        private void OnEraseReleased(object sender, EventArgs e) {
            ButtonEraseInt.Source = "buttonpaderase.png";
            Logger.LogInfo ( TAG, "OnEraseReleased Erase Button pressed" );
            // Removes one character from the end: "12." becomes "12", and "1" becomes "".
            Int32 nLength = m_sInteger.Length;
            string sTemp = m_sInteger;
            // This guard stops Substring from being called with a length of -1 on an empty string,
            // which would throw.
            if( nLength > 0 ) {
                nLength--;
                m_sInteger = sTemp.Substring ( 0, nLength );
            }
            // Covers both a string that was empty on entry and one just erased to empty; either
            // way the result is "".
            if( nLength == 0 ) {
                m_sInteger = "";
            }
            // The display is refreshed even when nothing was removed.
            IntegerEdit.Text = m_sInteger;
        }
    }
}
