/*
 * Keeps a scrollbar control in step with the vertical scroll position of the stops list, copying
 * each scroll event's offset to the scrollbar that the current page's popover view model holds.
 */
using GalreNix.Models;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.DataGrid.Commands;
using GalreNix.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Shapes;

namespace GalreNix
{
    public partial class StopsView : ContentView
    {            
        public StopsView()
        {
            InitializeComponent();
        }

        private void OnCollectionViewScrolled(System.Object sender, Xamarin.Forms.ItemsViewScrolledEventArgs e)
        {
            CustomControls.Scrollbar scrollbar = ((App)Xamarin.Forms.Application.Current).CurrentMasterDetailPageInstance.MBindingPopoverViewModel.CurrentView;
            // When no scrollbar is set, scroll events are ignored.
            if(scrollbar != null)
                ((CustomControls.UWPScrollView)scrollbar.Content).Offset = e.VerticalOffset;
        }
    }
}
