/*
 * Groups one delivery order with its items: a DeliveryOrderData for the order row and a list of
 * DeliveryOrderItemData built from a query of the order's items. AddQueriedItems loads the order
 * row when needed and counts the items once through GetDeliveryOrderItemCount. It then creates one
 * positional item object per counted row. AddSingleItem appends one item loaded by its own GUID.
 * The constructors and SetDeliveryOrderGUID reset the order, the list and m_nItemCount together.
 */
using System.Collections.Generic;

namespace GalreNix
{
    /**
        * Wraps a list of DeliveryOrderItems
        */
    public class DeliveryOrderItemsWrapper
    {
        private string TAG;

        /* Item data list */
        private System.Collections.Generic.List<DeliveryOrderItemData> m_vDeliveryOrderItems;

        /* Delivery order description row */
        private DeliveryOrderData m_idDeliveryOrder;

        /// <summary>
        /// Item count from the query, or -1 until GetDeliveryOrderItemCount has run; AddSingleItem
        /// does not change it, so it can differ from the list size.
        /// </summary>
        private int m_nItemCount;

        /**
         * Constructors
         */
        public DeliveryOrderItemsWrapper()
        {
            TAG = "DeliveryOrderItemsWrapper";
            m_idDeliveryOrder = new DeliveryOrderData();
            m_vDeliveryOrderItems = new System.Collections.Generic.List<DeliveryOrderItemData>();
            m_nItemCount = -1;
            // Sets the sentinel again, matching what the default DeliveryOrderData constructor
            // already holds.
            m_idDeliveryOrder.SetStockUnitUID(DeliveryOrderData.R360ZeroGUID);
        }

        public DeliveryOrderItemsWrapper(string sDeliveryOrderGUID)
        {
            TAG = "DeliveryOrderItemsWrapper sDeliveryOrderGUID";
            m_idDeliveryOrder = new DeliveryOrderData(sDeliveryOrderGUID);
            m_vDeliveryOrderItems = new System.Collections.Generic.List<DeliveryOrderItemData>();
            m_nItemCount = -1;
            m_idDeliveryOrder.SetStockUnitUID(sDeliveryOrderGUID);
        }

        /**
         *  transient use
         */
        public void SetDeliveryOrderGUID(string sDeliveryOrderGUID)
        {
            // Replaces the order and drops all items, so the next AddQueriedItems queries and
            // builds afresh.
            m_idDeliveryOrder = new DeliveryOrderData(sDeliveryOrderGUID);
            m_vDeliveryOrderItems = new System.Collections.Generic.List<DeliveryOrderItemData>();
            m_nItemCount = -1;
            m_idDeliveryOrder.SetStockUnitUID(sDeliveryOrderGUID);
        }

        /// <summary>
        /// List indexer; throws ArgumentOutOfRangeException for an index outside 0 to list size
        /// minus one.
        /// </summary>
        public DeliveryOrderItemData GetDeliveryOrderItemData(int nIndex)
        {
            return m_vDeliveryOrderItems[nIndex];
        }

        public DeliveryOrderData GetDeliveryOrderData()
        {
            return m_idDeliveryOrder;
        }

        public int GetCount()
        {
            return m_nItemCount;
        }

        /// <summary>
        /// The length test passes the sentinel too. Items are built only when the list is empty, so
        /// repeated calls add no duplicates. Each item object runs its own query for the same
        /// order.
        /// </summary>
        public void AddQueriedItems()
        {
            int nIndex;

            if (m_idDeliveryOrder.GetStockUnitUID().Length > 0)
            {
                Logger.LogInfo(TAG, "AddQueriedItems m_idInvoice.GetStockUnitUID() length > 0");
                if (m_idDeliveryOrder.IsDeliveryOrderRowFilled() == false)
                {
                    Logger.LogInfo(TAG, "AddQueriedItems m_idDeliveryOrder row is not filled.");
                    m_idDeliveryOrder.GetOrderRow();
                }
                Logger.LogInfo(TAG, "AddQueriedItems m_idDeliveryOrder row is filled.");
                GetDeliveryOrderItemCount();
                Logger.LogInfo(TAG, "AddQueriedItems m_idDeliveryOrder count is filled.");
                if (m_nItemCount != -1)
                {
                    Logger.LogInfo(TAG, "AddQueriedItems m_idDeliveryOrder count is not -1.");
                    if (m_vDeliveryOrderItems.Count == 0)
                    {
                        Logger.LogInfo(TAG, "AddQueriedItems m_idDeliveryOrder count is 0.");
                        for (nIndex = 0; (nIndex < m_nItemCount); nIndex++)
                        {
                            DeliveryOrderItemData dItem = new DeliveryOrderItemData(nIndex);
                            dItem.GetDeliveryOrderItemRow(m_idDeliveryOrder.GetStockUnitUID(), m_nItemCount);
                            m_vDeliveryOrderItems.Add(dItem);
                        }
                    }
                }
            }
        }

        public void AddSingleItem(string sDeliveryOrderItemGUID, string sDeliveryOrderGUID)
        {
            DeliveryOrderItemData dItem = new DeliveryOrderItemData(sDeliveryOrderItemGUID);
            dItem.GetDeliveryOrderItemRow(sDeliveryOrderGUID, -1);
            m_vDeliveryOrderItems.Add(dItem);
        }

        /// <summary>
        /// Queries only while the count is -1, and keeps the result for later calls.
        /// </summary>
        public void GetDeliveryOrderItemCount()
        {
            if (m_nItemCount == -1)
            {
                Radius360XQuery selectInvoiceItems = new Radius360XQuery();
                List<orderItemSelectRow> rowOrderItemList = selectInvoiceItems.SelectDeliveryOrderItemsStatement(m_idDeliveryOrder.GetStockUnitUID());
                m_nItemCount = rowOrderItemList.Count;
            }
        }

        /// <summary>
        /// Returns the Id of the first order the stop query yields, or an empty string when the
        /// query yields none or null.
        /// </summary>
        public string GetDeliveryOrderFromStopId(string sStopGUID)
        {
            Radius360XQuery selectStopOrders = new Radius360XQuery();
            List<DeliveryOrder> vDeliveryOrders = selectStopOrders.SelectOrders(sStopGUID);

            if (vDeliveryOrders != null)
            {
                if (vDeliveryOrders.Count > 0)
                {
                    return vDeliveryOrders[0].Id;
                }
            }
            return "";
        }

    }
}
