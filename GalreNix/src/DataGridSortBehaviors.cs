using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.Common.Data;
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

        /// <summary>
        /// The rows ordered by the column of the sort descriptor that the change adds; null when it
        /// adds none (the sort was cleared), for the view model to list its rows anew.
        /// </summary>
        public static List<T> Sort<T>(IEnumerable<T> rows, NotifyCollectionChangedEventArgs e)
        {
            PropertySortDescriptor descriptor = e?.NewItems?.OfType<PropertySortDescriptor>().FirstOrDefault();
            if (descriptor == null)
                return null;
            var property = typeof(T).GetProperty(descriptor.PropertyName);
            return (descriptor.SortOrder == SortOrder.Ascending
                ? rows.OrderBy(r => property.GetValue(r)) : rows.OrderByDescending(r => property.GetValue(r))).ToList();
        }
    }
}
