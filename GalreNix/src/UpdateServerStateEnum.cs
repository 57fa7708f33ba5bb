/*
 * Maps numeric update-server states to the UPDATESERVER_STATE enum. The result is either text for
 * logging or the choice of which per-entity database gets an item's edited flag updated. Both
 * static methods take the raw int and cast it to UPDATESERVER_STATE. They catch any exception and
 * log it through Logger.LogErrorOnly, so callers never see a throw from here. ClearEditted groups
 * the states in blocks of four per entity, so the poll, send and read phases listed for one entity
 * all route to the same store. The token states and any unlisted state do nothing.
 */
using System;

namespace GalreNix
{
    public partial class UpdateServerStateEnum
    {
        /// <summary>
        /// Empty constructor; both methods are static, so no instance is needed to call them.
        /// </summary>
        public UpdateServerStateEnum()
        {

        }

        /// <summary>
        /// Returns the enum member name for a stored integer state. For example, the value of
        /// UPDATESERVER_SEND_CUSTOMER_REQUEST yields the text "UPDATESERVER_SEND_CUSTOMER_REQUEST".
        /// The string "updateserverstate_UNKNOWN" is returned only when the try block throws.
        /// </summary>
        public static string StateUpdateServerDatabaseToString(int state)
        {
            // The try covers both the cast and the ToString call, so a failure in either one
            // returns the fallback string instead of propagating.
            try
            {
                // A cast from int to enum in C# does not check that the value names a member, so
                // this line does not throw for numbers such as -1.
                UPDATESERVER_STATE localState = (UPDATESERVER_STATE)state;

                // Enum.ToString produces the member name. On an enum without the Flags attribute,
                // a number with no matching member produces its digits instead, so 9999 becomes
                // "9999" and not the fallback below.
                return localState.ToString();

            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the source tag
                // "UpdateServerStateEnum"; execution then reaches the fallback return.
                Logger.LogErrorOnly("UpdateServerStateEnum", "StateUpdateServerDatabaseToString Exception: {0}", ex.Message);
            }

            // Reached only after the catch block runs; callers that compare results should expect
            // this exact string.
            return "updateserverstate_UNKNOWN";
        }

        /// <summary>
        /// Given the sync state an item is in, passes the item to the UpdateEditted method of that
        /// entity type's database object. The state only selects the store: gItem goes straight
        /// through, and that store's UpdateEditted decides what is written. Nothing is returned, so
        /// a caller cannot tell whether any store was called.
        /// </summary>
        public static void ClearEditted(int state, GenericItem gItem)
        {
            // The whole dispatch sits in one try, so a throw inside a store is logged and the
            // method returns normally.
            try
            {
                // Same unchecked cast as above; an int with no matching member simply matches no
                // case.
                UPDATESERVER_STATE localState = (UPDATESERVER_STATE)state;

                // There is no default branch. Token states, unnamed numbers and any enum member
                // not listed below leave the item untouched and log nothing. A new entity needs
                // its own group of four cases here, or its items never reach a store.
                switch (localState)
                {
                    // The token exchange phases name no entity store, so they break out without a
                    // call.
                    case UPDATESERVER_STATE.UPDATESERVER_TOKEN_POLL_FOR_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_TOKEN_SEND_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_TOKEN_POLL_FOR_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_TOKEN_READ_RESPONSE:
                        break;

                    // Each entity group lists the poll-for-send, send-request, poll-for-read and
                    // read-response states. The store chosen therefore does not depend on which
                    // phase of the exchange the item was in.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ORDERGUIDEITEMS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ORDERGUIDEITEMS_RESPONSE:
                        // OrderGuideItemsDB is reached through MainLib, not MainDefinitions. The
                        // same holds for PriceOverrideDB, SalesOrderItemLocalMergedDB and
                        // RouteOrderAILogDB, so check which holder owns a store before adding a
                        // case.
                        MainLib.OrderGuideItemsDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ADDRESS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ADDRESS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ADDRESS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ADDRESS_RESPONSE:
                        // Example: a state equal to UPDATESERVER_READ_ADDRESS_RESPONSE falls into
                        // this group and the item goes to AddressDB. The same item with a TOKEN
                        // state would reach no store.
                        MainDefinitions.AddressDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ALLOCATION_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ALLOCATION_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ALLOCATION_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ALLOCATION_RESPONSE:
                        MainDefinitions.AllocationDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPACKAGE_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOGPACKAGE_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPACKAGE_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CATALOGPACKAGE_RESPONSE:
                        // CATALOGPACKAGE, CATALOGFIELD, CATALOGPRICE and CATALOG are separate
                        // groups with separate stores; a CATALOGPRICE state does not update
                        // CatalogDB.
                        MainDefinitions.CatalogPackageDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGFIELD_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOGFIELD_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGFIELD_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CATALOGFIELD_RESPONSE:
                        MainDefinitions.CatalogFieldDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_APPERRORLOG_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_APPERRORLOG_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_APPERRORLOG_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_APPERRORLOG_RESPONSE:
                        MainDefinitions.AppErrorLogsDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPRICE_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOGPRICE_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPRICE_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CATALOGPRICE_RESPONSE:
                        MainDefinitions.CatalogPriceDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOG_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOG_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOG_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CATALOG_RESPONSE:
                        MainDefinitions.CatalogDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CUSTOMER_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CUSTOMER_RESPONSE:
                        MainDefinitions.CustomerDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTION_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_COLLECTION_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTION_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_COLLECTION_RESPONSE:
                        MainDefinitions.CollectionDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_COLLECTIONDISTRIBUTION_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_COLLECTIONDISTRIBUTION_RESPONSE:
                        // COLLECTIONDISTRIBUTION and COLLECTION are distinct groups; each state
                        // goes only to its own store.
                        MainDefinitions.CollectionDistributionDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_DELIVERY_ORDER_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_DELIVERY_ORDER_RESPONSE:
                        MainDefinitions.DeliveryOrderDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_DELIVERY_ORDER_ITEM_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_DELIVERY_ORDER_ITEM_RESPONSE:
                        // Delivery orders and their items use separate stores, so an item-level
                        // state updates DeliveryOrderItemDB only.
                        MainDefinitions.DeliveryOrderItemDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTE_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ROUTE_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTE_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ROUTE_RESPONSE:
                        MainDefinitions.RouteDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DRIVER_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_DRIVER_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DRIVER_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_DRIVER_RESPONSE:
                        MainDefinitions.DriverDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ASSET_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ASSET_RESPONSE:
                        MainDefinitions.AssetDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ASSET_TRANSACTION_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ASSET_TRANSACTION_RESPONSE:
                        // ASSET_TRANSACTION states reach AssetTransactionDB, not AssetDB.
                        MainDefinitions.AssetTransactionDB.UpdateEditted(gItem);
                        break;

                    // OGINVOICES states route to InvoicesDB and OGINVOICEITEMS states to
                    // InvoiceItemsDB; the store names drop the OG prefix used in the state names.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICES_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_OGINVOICES_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICES_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_OGINVOICES_RESPONSE:
                        MainDefinitions.InvoicesDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICEITEMS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_OGINVOICEITEMS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICEITEMS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_OGINVOICEITEMS_RESPONSE:
                        MainDefinitions.InvoiceItemsDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTCATALOG_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_PRODUCTCATALOG_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTCATALOG_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_PRODUCTCATALOG_RESPONSE:
                        MainDefinitions.ProductCatalogDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCT_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_PRODUCT_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCT_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_PRODUCT_RESPONSE:
                        MainDefinitions.ProductDB.UpdateEditted(gItem);
                        break;

                    // The singular PRODUCTIMAGE state names map to the plural ProductImagesDB.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTIMAGE_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_PRODUCTIMAGE_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTIMAGE_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_PRODUCTIMAGE_RESPONSE:
                        MainDefinitions.ProductImagesDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRICEOVERRIDE_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_PRICEOVERRIDE_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRICEOVERRIDE_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_PRICEOVERRIDE_RESPONSE:
                        // One of the MainLib-owned stores.
                        MainLib.PriceOverrideDB.UpdateEditted(gItem);
                        break;

                    // SALESORDERITEMLOCALMERGED is a separate group from SALESORDERITEMLOCAL
                    // below, and their holders differ: MainLib here, MainDefinitions there.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERITEMLOCALMERGED_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERITEMLOCALMERGED_RESPONSE:
                        MainLib.SalesOrderItemLocalMergedDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERLOCAL_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERLOCAL_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERLOCAL_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERLOCAL_RESPONSE:
                        MainDefinitions.SalesOrderLocalDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERITEMLOCAL_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERITEMLOCAL_RESPONSE:
                        MainDefinitions.SalesOrderItemLocalDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDER_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDER_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDER_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDER_RESPONSE:
                        MainDefinitions.SalesOrderDB.UpdateEditted(gItem);
                        break;

                    // SALESORDERITEMS states go to SalesOrderItemDB, which is distinct from
                    // SalesOrderItemLocalDB above.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERITEMS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERITEMS_RESPONSE:
                        MainDefinitions.SalesOrderItemDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESCALLS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SALESCALLS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESCALLS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SALESCALLS_RESPONSE:
                        MainDefinitions.SalesCallsDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_SCHEDULEDCALLS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_SCHEDULEDCALLS_RESPONSE:
                        MainDefinitions.ScheduledCallsDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_ROUTEORDER_AI_LOG_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_ROUTEORDER_AI_LOG_RESPONSE:
                        // RouteOrderAILogDB is the last MainLib-owned store in this switch.
                        MainLib.RouteOrderAILogDB.UpdateEditted(gItem);
                        break;

                    // The plural STOPS state names map to the singular StopDB.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_STOPS_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_STOPS_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_STOPS_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_STOPS_RESPONSE:
                        MainDefinitions.StopDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CUSTOMERPRICELIST_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CUSTOMERPRICELIST_RESPONSE:
                        MainDefinitions.CustomerPriceListDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMO_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CREDITMEMO_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMO_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CREDITMEMO_RESPONSE:
                        MainDefinitions.CreditMemoDB.UpdateEditted(gItem);
                        break;

                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_CREDITMEMOLINEITEM_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_CREDITMEMOLINEITEM_RESPONSE:
                        // Credit memo headers and line items likewise have separate groups and
                        // stores.
                        MainDefinitions.CreditMemoLineItemDB.UpdateEditted(gItem);
                        break;

                    // TERRITORY is the last listed group; any other value falls out of the switch
                    // without a call.
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_TERRITORY_SEND:
                    case UPDATESERVER_STATE.UPDATESERVER_SEND_TERRITORY_REQUEST:
                    case UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_TERRITORY_READ:
                    case UPDATESERVER_STATE.UPDATESERVER_READ_TERRITORY_RESPONSE:
                        MainDefinitions.TerritoryDB.UpdateEditted(gItem);
                        break;

                }




            }
            catch (Exception ex)
            {
                // Catches any exception from a store's UpdateEditted call or from a null store
                // reference, so the caller continues. The log text says SetEditted, so search logs
                // for that name, not ClearEditted.
                Logger.LogErrorOnly("UpdateServerStateEnum", "SetEditted Exception: {0}", ex.Message);
            }
        }
    }
}
