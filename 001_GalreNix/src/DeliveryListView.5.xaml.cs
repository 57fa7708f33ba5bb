using Plugin.Media;
using Plugin.Media.Abstractions;
using GalreNix.Interfaces;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryListView : ContentPage
    {
	}
}
