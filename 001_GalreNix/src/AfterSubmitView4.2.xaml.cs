using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using GalreNix.Services.DataService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataGrid.Commands;
using SignaturePad.Forms;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AfterSubmitView4 : ContentPage
    {
        /// <summary>
        /// Page after an order is submitted; the shutdown, rename and wait overlays start hidden in
        /// the XAML.
        /// </summary>
        public AfterSubmitView4()
        {
            // Must run first: it builds the XAML tree and assigns every x:Name field used by
            // handlers.
            InitializeComponent();
        }
    }
}
