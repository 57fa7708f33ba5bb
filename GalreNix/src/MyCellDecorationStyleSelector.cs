/*
 * Chooses a border style for each data grid cell from the status flags of the order-history row it
 * belongs to. The grid calls SelectStyle for a cell, and the seven style properties, set from
 * outside, supply the results.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public class MyCellDecorationStyleSelector : DataGridStyleSelector
    {
        public DataGridBorderStyle NormalStyle { get; set; }
        public DataGridBorderStyle LastSaleStyle { get; set; }
        public DataGridBorderStyle BackOrderQtyCellStyle { get; set; }
        public DataGridBorderStyle AnyPickedQtyCellStyle { get; set; }
        public DataGridBorderStyle SampleOrderCellStyle { get; set; }
        public DataGridBorderStyle PendingStatusCellStyle { get; set; }
        public DataGridBorderStyle ShortPickedQtyCellStyle { get; set; }

        /// <summary>
        /// Checks run in a fixed priority, and the first match wins. For example, a pending row
        /// that is also short-picked gets PendingStatusCellStyle, and a short-picked row that is
        /// also a sample order gets ShortPickedQtyCellStyle.
        /// </summary>
        public override DataGridStyle SelectStyle(object item, BindableObject container)
        {
            DataGridCellInfo cell = item as DataGridCellInfo;
            if (cell != null)
            {
                var rowModel = cell.Item as Radius360XQuery.OrderHistory;
                if (rowModel != null)
                {
                    // Both Pending and PendingWithAllocation count as pending here.
                    if (rowModel.OrderSatatus == SalesOrderBase.OrderStatus.Pending || rowModel.OrderSatatus == SalesOrderBase.OrderStatus.PendingWithAllocation)
                    {
                        return PendingStatusCellStyle;
                    }
                    else if (rowModel.IsShortPickedQty)
                    {
                        return ShortPickedQtyCellStyle;
                    }
                    else if (rowModel.IsAnyPickedQty)
                    {
                        return AnyPickedQtyCellStyle;
                    }
                    else if (rowModel.IsSampleOrder)
                    {
                        return SampleOrderCellStyle;
                    }
                    else if (rowModel.IsBackOrderQtyOver)
                    {
                        return BackOrderQtyCellStyle;
                    }
                    else if (!rowModel.IsSubmittedOrderLast)
                    {
                        return NormalStyle;
                    }
                    else if (rowModel.IsSubmittedOrderLast)
                    {
                        return LastSaleStyle;
                    }
                }
            }
            // Reached only when the item is not a cell info or its row is not an OrderHistory.
            return NormalStyle;
        }
    }
}
