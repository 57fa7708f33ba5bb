using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Runs Command with the change of the grid's sort descriptors each time the user sorts a
    /// column, so the view model can sort the rows it holds.
    /// </summary>
    public class DataGridSortBehaviors : EventToCommandBehavior
    {
        protected override void AttachEvent(View bindable)
        {
            ((RadDataGrid)bindable).SortDescriptors.CollectionChanged += OnEvent;
        }

        protected override void DetachEvent(View bindable)
        {
            ((RadDataGrid)bindable).SortDescriptors.CollectionChanged -= OnEvent;
        }
    }
}
