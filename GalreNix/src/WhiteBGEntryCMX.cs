using Xamarin.Forms;

namespace GalreNix
{
	/// <summary>
	/// Entry control without border or background
	/// </summary>
	public class WhiteBGEntryCMX : Entry
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public WhiteBGEntryCMX()
		{

		}
	}
}
