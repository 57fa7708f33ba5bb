/*
 * Resizes the inner popup grid whenever this grid's size changes, and only on UWP. It uses the
 * width and height of its fourth-level ancestor view, divided by the display density; on other
 * platforms the handler changes nothing.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TelerikProgressDialog : Grid
	{
		//https://stackoverflow.com/questions/41429248/xamarin-forms-creating-your-own-content-view

		public TelerikProgressDialog ()
		{
			InitializeComponent ();
		}
		private void Grid_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// These are the fallback sizes when the fourth ancestor is not a View. For
				// example, with density 2 the popup is requested at 700 by 350.
				double width = 1400;
				double height = 700;

				if (Device.RuntimePlatform == "UWP")//Windows Platform issue
				{ 
					if(Parent != null && Parent.Parent != null && Parent.Parent.Parent != null && Parent.Parent.Parent.Parent != null)
					{
						if (Parent.Parent.Parent.Parent is View View)
						{
							width = View.Width;
							height = View.Height;
						}
						DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
						double density = mainDisplayInfo.Density;

						double realWidth = 0;
						double realHeight = 0;
						// A zero density leaves both sizes at 0, so the popup is requested at zero
						// size.
						if (density != 0)
						{
							realWidth = (width / density);
							realHeight = (height / density);
						}

						grdPopup.WidthRequest = realWidth;
						grdPopup.HeightRequest = realHeight;
					}
				}
			}
			catch (Exception ex)
			{
				BaseViewModel.AppErrorLogs(ex, "TelerikProgressDialog", "Grid_SizeChanged", "");
			}
		}
	}
}
