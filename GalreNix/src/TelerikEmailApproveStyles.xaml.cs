/*
 * Code-behind for a XAML resource dictionary compiled at build time, whose constructor loads its
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikEmailApproveStyles : ResourceDictionary
    {
        public TelerikEmailApproveStyles()
        {
            InitializeComponent();
        }
    }
}
