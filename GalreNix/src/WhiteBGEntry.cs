using Xamarin.Forms;

namespace GalreNix
{
	/// <summary>
	/// Entry control without border or background
	/// </summary>
	public class WhiteBGEntry : Entry
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public WhiteBGEntry()
		{

		}
	}
}
