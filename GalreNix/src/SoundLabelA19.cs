/*
 * A Label whose MakeButtonClickedSound raises a same-named PropertyChanged notification and
 * changes no value.
 */
using Xamarin.Forms;

namespace GalreNix
{
	public class SoundLabelA19 : Label
	{
		public SoundLabelA19()
		{
		}

		public void MakeButtonClickedSound()
		{
			OnPropertyChanged("MakeButtonClickedSound");
		}
	}
}
