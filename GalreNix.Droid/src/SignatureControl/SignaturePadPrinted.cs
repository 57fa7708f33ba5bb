using Android.Content;
using Android.Widget;
using GalreNix.Droid.Controls;

namespace SignatureControl
{
    /// <summary>
    /// A signature pad with a box for the signer's printed name, which Save keeps in
    /// SignaturePrinted beside the signature.
    /// </summary>
    public class SignaturePadPrinted : SignaturePadBase
    {
        readonly EditText m_printedName;

        public SignaturePadPrinted(Context context) : base(context)
        {
            m_printedName = new EditText(context);
            AddView(m_printedName);
            SetControlsNormal();
        }

        public override void SaveButtonPressed()
        {
            base.SaveButtonPressed();
            SignaturePrinted = m_printedName.Text;
        }
    }
}
