/*
 * An Image that turns taps into an ImageClicked event through a TapGestureRecognizer, and can
 * raise a PropertyChanged notification named MakeButtonClickedSound on request.
 */
using System;

using Xamarin.Forms;

namespace GalreNix
{
	public class SoundImageA19 : Image
	{
        /// <summary>
        /// Do the tap event.
        /// </summary>
		public event EventHandler ImageClicked;

        /// <summary>
        /// Constructor
        /// </summary>
        public SoundImageA19()
		{
			var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapSoundImageA19_Tapped;
            this.GestureRecognizers.Add(tapGestureRecognizer);
		}

        /// <summary>
        /// Do the tap event.
        /// </summary>
        void TapSoundImageA19_Tapped(object sender, EventArgs e)
		{
			// Passes the recognizer's sender and args on unchanged; with no subscriber the tap is
			// dropped.
			if (ImageClicked != null)
				{
					ImageClicked(sender, e);
				}
		}

		public void MakeButtonClickedSound()
		{
			OnPropertyChanged("MakeButtonClickedSound");
		}



	}
}
