/*
 * A Label that, on each single tap, raises CustomLabelClicked with the string "Tapped" through a
 * TapGestureRecognizer added in the constructor. If no handler is attached, the tap does nothing.
 */
using System;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomLabel : Label

    {
        public event EventHandler<string> CustomLabelClicked;

        public CustomLabel()
        {
            this.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => onLabelClicked()),
                NumberOfTapsRequired = 1
            });
        }

        // Method for Tap event
        void onLabelClicked()
        {
            if (this.CustomLabelClicked != null)
            {
                this.CustomLabelClicked(this, "Tapped");
            }
        }
    }
}
