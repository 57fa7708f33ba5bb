using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StopsView : ContentView
    {
    }
}
