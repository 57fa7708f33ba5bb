using Xamarin.Forms;

namespace GalreNix
{
	/// <summary>
	/// Label control with white background
	/// </summary>
	public class WhiteBGLabel : Label
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WhiteBGLabel()
		{

		}
	}
}
