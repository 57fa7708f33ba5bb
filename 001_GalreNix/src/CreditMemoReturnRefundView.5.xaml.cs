using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	/// <summary>
	/// Compiled XAML catches markup errors at build time and loads faster.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreditMemoReturnRefundView : ContentView
	{
	}
}
