/*
 * A compiled XAML content view that builds its layout and binds it to a view model of its own.
 */
using System.Net.Http;
using System.Runtime.ConstrainedExecution;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllProductWithImgView : ContentView
    {
        public AllProductWithImgView()
        {
            InitializeComponent();
            // Each instance gets its own new view model, so views share no binding state.
            this.BindingContext = new AllProductWithImgViewModel();
        }
    }
}
