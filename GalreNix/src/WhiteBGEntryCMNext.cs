using System;

using Xamarin.Forms;

namespace GalreNix
{
	/// <summary>
	/// Entry that reports the keyboard Next key through KeyboardNextButtonClicked.
	/// </summary>
	public class WhiteBGEntryCMNext : Entry
	{
		/// <summary>
		/// DoNextClick.
		/// </summary>
		public event EventHandler<int> KeyboardNextButtonClicked;

		/// <summary>
		/// Do the tap event.
		/// </summary>
		public void NotifyKeyboardNextButtonClick(int nClickNothing)
		{
			// The int argument is passed to subscribers unchanged; when nobody subscribes, nothing
			// is raised.
			if (KeyboardNextButtonClicked != null)
			{
				KeyboardNextButtonClicked(this, nClickNothing);
			}
		}

		public WhiteBGEntryCMNext()
		{

		}

	}
}
