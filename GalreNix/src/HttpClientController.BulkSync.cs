/*
 * Uploads locally edited rows to the server one table per call. FormulateBulk reads the rows
 * flagged Editted == 1 from that table's store on MainDefinitions or MainLib, serializes the whole
 * list to JSON and sends it with HTTP_BULK_PUT. It then walks the id list in the reply and clears
 * each listed row's flag through UpdateEditted. For child tables, a "Bad Request" reply instead
 * marks the parent rows as edited again with SaveItem and sets Radius360XGlobal.ShouldUpdateAgain,
 * so a later call for the parent table resends them. The cases share no state beyond the stores
 * and that flag, so the order in which callers visit tables decides when re-flagged parents go
 * out.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Telerik.Windows.Controls;
using Xamarin.Forms.Internals;
using Xamarin.Forms;
namespace GalreNix
{
    public partial class HttpClientController
    {
        #region FormulateBulk

        /// <summary>
        /// Pushes every locally pending row (Editted == 1) of the table named by target_table to
        /// the server in a single bulk PUT, then clears the flag on each id the server returns.
        /// Every path returns "done", including an unknown table name, so callers cannot tell from
        /// the result whether anything was sent, accepted or rejected.
        /// </summary>
        public async static Task<string> FormulateBulk(String target_table)
        {
            // Keys are matched exactly and case-sensitively, and a key spelled any other way lands
            // in default. Each key is also the server table name handed to HTTP_BULK_PUT, except
            // Warehouse/AccountInventories.
            switch (target_table)
            {
                case "Invoice":
                    // Only rows with Editted == 1 are sent; rows with any other value are skipped
                    // entirely.
                    List<Invoices> invoices_items = (List<Invoices>)MainDefinitions.InvoicesDB.GetItemsFromIdOfField("Editted", "1");
                    // With nothing pending the method returns before touching the network, so an
                    // idle pass costs one local query per table and no request.
                    if (invoices_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The first item's Id is passed alongside the whole batch; every item, not
                        // just the first, is in the serialized JSON body.
                        String invoice_response = await HTTP_BULK_PUT(invoices_items[0].Id, target_table, JsonConvert.SerializeObject(invoices_items));
                        // Here a "Bad Request" response is simply skipped: nothing is cleared, so
                        // the rows stay pending and are retried as they are.
                        if (!String.IsNullOrEmpty(invoice_response) && invoice_response != "Bad Request")
                        {
                            // The response is expected to be a JSON array of accepted ids. A JSON
                            // object also satisfies IEnumerable, so its properties would be
                            // iterated as ids; a bare scalar yields null and nothing is cleared.
                            var ids_inserted = JsonConvert.DeserializeObject(invoice_response) as System.Collections.IEnumerable;
                            // An empty JSON array still passes this check but yields no ids, so
                            // the call completes without clearing anything.
                            if(ids_inserted != null)
                            {
                                // Only ids the server echoes back are cleared; items it omits keep
                                // Editted == 1 and are resent on the next pass.
                                foreach (Object id in ids_inserted)
                                {

                                    // A fresh object with just Id and Editted is enough because
                                    // UpdateEditted is given only those two values; the other
                                    // fields of this instance are defaults.
                                    Invoices item = new Invoices();
                                    // id.ToString() on a JToken gives the raw value for a string
                                    // or number token, so the server's id format must match the
                                    // local Id column text exactly.
                                    item.Id = id.ToString();
                                    // Zero takes the row out of the next pass, because only rows
                                    // holding 1 are selected.
                                    item.Editted = 0;
                                    // One store call runs per returned id. For example, a reply
                                    // listing two ids makes two UpdateEditted calls, and an id
                                    // listed twice is simply processed twice.
                                    MainDefinitions.InvoicesDB.UpdateEditted(item);

                                }
                            }           
                        }
                        // The cleared path and the untouched path both end here. Nothing in this
                        // method catches exceptions, so a throw from the request, the parse or a
                        // store call reaches the awaiting caller.
                        return "done";
                    }
                // Child table of Invoice. Here a rejection marks the parents instead of being
                // skipped, and the reply is compared with "Bad Request" before any emptiness test.
                case "InvoiceItem":
                    // The "1" is bound as text; the integer affinity of the Editted column makes
                    // SQLite compare it as the number 1, so rows stored as 1 match.
                    List<InvoiceItems> invoiceItem_items = (List<InvoiceItems>)MainDefinitions.InvoiceItemsDB.GetItemsFromIdOfField("Editted", "1");
                    if (invoiceItem_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The body holds every pending item of every invoice, so one "Bad Request"
                        // reply re-flags the parents of all items in the batch.
                        String invoiceItem_response = await HTTP_BULK_PUT(invoiceItem_items[0].Id, target_table, JsonConvert.SerializeObject(invoiceItem_items));
                        // The literal "Bad Request" is how a server rejection comes back from
                        // HTTP_BULK_PUT. On rejection the children stay flagged, and the owning
                        // Invoice is re-flagged so the whole invoice and its items are sent again
                        // on the next pass.
                        if(invoiceItem_response == "Bad Request")
                        {
                            // Lookups run once per child, not once per parent. For example, three
                            // rejected items sharing one InvoiceId load and save the same invoice
                            // three times, and each save leaves Editted at 1.
                            foreach (InvoiceItems item in invoiceItem_items)
                            {
                                // Assumes the parent invoice exists locally; [0] on an empty
                                // result throws, which aborts the loop and leaves later parents
                                // un-flagged.
                                var dummyInvoiceParent = (List<Invoices>)(MainDefinitions.InvoicesDB.GetItemsFromIdOfField("Id", item.InvoiceId));
                                // The object saved is the full row just read, so only the flag
                                // differs from what is stored.
                                dummyInvoiceParent[0].Editted = 1;
                                MainDefinitions.InvoicesDB.SaveItem(dummyInvoiceParent[0]);
                            }
                            // Tells the caller's sync loop that another upload round is needed
                            // because a parent was re-flagged above.
                            Radius360XGlobal.ShouldUpdateAgain = true;

                        }
                        else if (!String.IsNullOrEmpty(invoiceItem_response))
                        {
                            // Reached for any non-empty reply other than "Bad Request". A null or
                            // empty reply fails both tests, so nothing is cleared or re-flagged
                            // and the items stay pending.
                            var ids_inserted = JsonConvert.DeserializeObject(invoiceItem_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {

                                    InvoiceItems item = new InvoiceItems();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Clears only the item rows; the invoice rows keep their own
                                    // flags until the "Invoice" case runs.
                                    MainDefinitions.InvoiceItemsDB.UpdateEditted(item);

                                }
                            }

                        }
                        return "done";
                    }
                // Top-level order table. A rejected batch is left as it is, and these are the rows
                // the SalesOrderItems case sets back to 1 when items are rejected.
                case "SalesOrders":
                    List<SalesOrder> salesOrders_items = (List<SalesOrder>)MainDefinitions.SalesOrderDB.GetItemsFromIdOfField("Editted", "1");
                    if (salesOrders_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Only the first order's Id is passed as the single id argument; an empty
                        // list never reaches this call because of the count check above.
                        String salesOrders_response = await HTTP_BULK_PUT(salesOrders_items[0].Id, target_table, JsonConvert.SerializeObject(salesOrders_items));
                        // For example, a reply of null, "" or "Bad Request" skips the block, while
                        // a reply listing two order ids clears exactly those two rows.
                        if (!String.IsNullOrEmpty(salesOrders_response) && salesOrders_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(salesOrders_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    SalesOrder item = new SalesOrder();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Orders the server leaves out of the list stay at 1 and are
                                    // sent again on the next SalesOrders call.
                                    MainDefinitions.SalesOrderDB.UpdateEditted(item);

                                }
                            }
                        }
                        return "done";
                    }
                // Child table of SalesOrders, handled like InvoiceItem: a rejection marks the
                // parents, and an accepted batch clears the items listed in the reply.
                case "SalesOrderItems":
                    List<SalesOrderItem> salesOrderItems_items = (List<SalesOrderItem>)MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("Editted", "1");
                    if (salesOrderItems_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The reply picks one of three paths: "Bad Request" re-flags parents, any
                        // other non-empty text is read as accepted ids, and null or empty does
                        // nothing.
                        String salesOrderItems_response = await HTTP_BULK_PUT(salesOrderItems_items[0].Id, target_table, JsonConvert.SerializeObject(salesOrderItems_items));
                        // On rejection the owning SalesOrder is re-flagged so the order is re-sent
                        // together with its items on the next pass.
                        if (salesOrderItems_response == "Bad Request")
                        {
                            // Parents are found through SalesOrderId in SalesOrderDB, the same
                            // store the SalesOrders case uploads from, so the re-flag feeds that
                            // case directly.
                            foreach (SalesOrderItem item in salesOrderItems_items)
                            {
                                // Throws if the item's SalesOrderId has no local SalesOrder row,
                                // since [0] is read unchecked.
                                var dummySalesOrderParent = (List<SalesOrder>)(MainDefinitions.SalesOrderDB.GetItemsFromIdOfField("Id", item.SalesOrderId));
                                dummySalesOrderParent[0].Editted = 1;
                                // SaveItem receives the order just loaded, so its fields other
                                // than Editted keep their stored values.
                                MainDefinitions.SalesOrderDB.SaveItem(dummySalesOrderParent[0]);
                            }
                            // Signals that another upload round is needed after parents were
                            // re-flagged.
                            Radius360XGlobal.ShouldUpdateAgain = true;

                        }
                        else if (!String.IsNullOrEmpty(salesOrderItems_response))
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(salesOrderItems_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {

                                    SalesOrderItem item = new SalesOrderItem();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Only item rows are cleared here; a successful item upload
                                    // leaves the parent order's flag as it was.
                                    MainDefinitions.SalesOrderItemDB.UpdateEditted(item);


                                }
                            }
                        }
                        return "done";
                    }
                // Stop has no parent handling: a rejected batch keeps every stop at 1, and the
                // whole list is resent on the next call.
                case "Stop":
                    List<Stop> stop_items = (List<Stop>)MainDefinitions.StopDB.GetItemsFromIdOfField("Editted", "1");
                    if (stop_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending stops go in one body under the first stop's Id.
                        String stop_response = await HTTP_BULK_PUT(stop_items[0].Id, target_table, JsonConvert.SerializeObject(stop_items));
                        if (!String.IsNullOrEmpty(stop_response) && stop_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(stop_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Stop item = new Stop();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Each returned id clears its own stop row; stops not echoed
                                    // back remain pending.
                                    MainDefinitions.StopDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                // The type is written with its namespace, so Collection always resolves to
                // GalreNix.Collection whatever the imported namespaces also define.
                case "Collection":
                    List<GalreNix.Collection> Collection_items = (List<GalreNix.Collection>)MainDefinitions.CollectionDB.GetItemsFromIdOfField("Editted", "1");
                    if (Collection_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // A rejection of this batch is skipped, but the CollectionDistribution
                        // case can later set these rows back to 1.
                        String collection_response = await HTTP_BULK_PUT(Collection_items[0].Id, target_table, JsonConvert.SerializeObject(Collection_items));
                        if (!String.IsNullOrEmpty(collection_response) && collection_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(collection_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    GalreNix.Collection item = new GalreNix.Collection();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Clearing a collection here does not touch its distributions,
                                    // which are tracked and cleared in their own table.
                                    MainDefinitions.CollectionDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                // Child table of Collection; a rejected batch re-flags the owning collections the
                // way InvoiceItem re-flags invoices.
                case "CollectionDistribution":
                    List<CollectionDistribution> collectionDistribution_items = (List<CollectionDistribution>)MainDefinitions.CollectionDistributionDB.GetItemsFromIdOfField("Editted", "1");
                    if (collectionDistribution_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Every pending distribution, across all collections, is sent in this one
                        // request.
                        String collectionDistribution_response = await HTTP_BULK_PUT(collectionDistribution_items[0].Id, target_table, JsonConvert.SerializeObject(collectionDistribution_items));
                        // A rejected distribution batch re-flags each owning Collection for
                        // resend.
                        if (collectionDistribution_response == "Bad Request")
                        {
                            // CollectionId is looked up in CollectionDB, so the re-flagged rows
                            // are the ones the "Collection" case uploads. A collection that owns
                            // several distributions is saved once per distribution.
                            foreach (CollectionDistribution item in collectionDistribution_items)
                            {
                                // Assumes the CollectionId resolves to a local Collection; an
                                // empty result throws on [0].
                                var dummyCollParent = (List<GalreNix.Collection>)(MainDefinitions.CollectionDB.GetItemsFromIdOfField("Id", item.CollectionId));
                                dummyCollParent[0].Editted = 1;
                                MainDefinitions.CollectionDB.SaveItem(dummyCollParent[0]);
                            }
                            // Requests a further upload round for the re-flagged collections.
                            Radius360XGlobal.ShouldUpdateAgain = true;
                        }
                        else if (!String.IsNullOrEmpty(collectionDistribution_response))
                        {
                            // For a non-empty, non-rejected reply the listed distribution ids are
                            // cleared; a null or empty reply leaves all of them pending.
                            var ids_inserted = JsonConvert.DeserializeObject(collectionDistribution_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {

                                    CollectionDistribution item = new CollectionDistribution();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CollectionDistributionDB.UpdateEditted(item);

                                }
                            }
                        }
                        return "done";
                    }
                case "SalesOrderLocals":
                    // SalesOrderLocalDB is a separate store from SalesOrderDB, so local orders are
                    // flagged, sent and cleared independently of the SalesOrders case.
                    List<SalesOrderLocal> SalesOrderLocal_items = (List<SalesOrderLocal>)MainDefinitions.SalesOrderLocalDB.GetItemsFromIdOfField("Editted", "1");
                    if (SalesOrderLocal_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The server table name is the switch key itself, SalesOrderLocals, sent
                        // along with the first local order's Id.
                        String salesOrderlocal_response = await HTTP_BULK_PUT(SalesOrderLocal_items[0].Id, target_table, JsonConvert.SerializeObject(SalesOrderLocal_items));
                        // Here a rejection is simply skipped: nothing is cleared or re-flagged, so
                        // the rows stay pending and are retried as they are. The same holds for
                        // Products, ProductCatalogs and ProductImages.
                        if (!String.IsNullOrEmpty(salesOrderlocal_response) && salesOrderlocal_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(salesOrderlocal_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    SalesOrderLocal item = new SalesOrderLocal();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Only echoed ids are cleared; the SalesOrderItemLocals case
                                    // may set cleared local orders back to 1 after a rejection.
                                    MainDefinitions.SalesOrderLocalDB.UpdateEditted(item);

                                }
                            }
                        }
                        return "done";
                    }
                // Child table of SalesOrderLocals: a rejection re-flags the local parents, and an
                // accepted batch clears the listed item ids.
                case "SalesOrderItemLocals":
                    List<SalesOrderItemLocal> salesOrderItemLocals_items = (List<SalesOrderItemLocal>)MainDefinitions.SalesOrderItemLocalDB.GetItemsFromIdOfField("Editted", "1");
                    if (salesOrderItemLocals_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Items of all local orders share one request, so one rejection re-flags
                        // every parent that has an item in the batch.
                        String salesOrderItemLocals_response = await HTTP_BULK_PUT(salesOrderItemLocals_items[0].Id, target_table, JsonConvert.SerializeObject(salesOrderItemLocals_items));
                        // A rejected item batch re-flags the owning SalesOrderLocal rows, which
                        // are uploaded under the "SalesOrderLocals" case.
                        if (salesOrderItemLocals_response == "Bad Request")
                        {
                            foreach (SalesOrderItemLocal item in salesOrderItemLocals_items)
                            {
                                // SalesOrderId is looked up in the SalesOrderLocal table, not
                                // SalesOrder; a missing row throws on [0].
                                var dummySalesOrderParent = (List<SalesOrderLocal>)(MainDefinitions.SalesOrderLocalDB.GetItemsFromIdOfField("Id", item.SalesOrderId));
                                // The loaded local order is saved whole with only Editted changed,
                                // and an order with several items is saved several times.
                                dummySalesOrderParent[0].Editted = 1;
                                MainDefinitions.SalesOrderLocalDB.SaveItem(dummySalesOrderParent[0]);
                            }
                            // Asks for another upload pass so the re-flagged local orders go out
                            // again.
                            Radius360XGlobal.ShouldUpdateAgain = true;

                        }
                        else if (!String.IsNullOrEmpty(salesOrderItemLocals_response))
                        {
                            // Any non-empty reply that is not "Bad Request" is parsed as accepted
                            // ids; null or empty leaves both the items and the parents as they
                            // were.
                            var ids_inserted = JsonConvert.DeserializeObject(salesOrderItemLocals_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    SalesOrderItemLocal item = new SalesOrderItemLocal();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.SalesOrderItemLocalDB.UpdateEditted(item);

                                }
                            }
                        }
                        return "done";
                    }
                // Allocations take the skip-on-reject form: no parent table is consulted and
                // ShouldUpdateAgain is not raised.
                case "Allocations":
                    List<Allocation> Allocation_items = (List<Allocation>)MainDefinitions.AllocationDB.GetItemsFromIdOfField("Editted", "1");
                    if (Allocation_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The whole pending list is serialized once and sent under the first
                        // allocation's Id.
                        String allocation_response = await HTTP_BULK_PUT(Allocation_items[0].Id, target_table, JsonConvert.SerializeObject(Allocation_items));
                        if (!String.IsNullOrEmpty(allocation_response) && allocation_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(allocation_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Allocation item = new Allocation();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Allocations missing from the reply keep Editted at 1 for the
                                    // next call.
                                    MainDefinitions.AllocationDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "OrderGuideItems":
                    // This table's store lives on MainLib rather than MainDefinitions, as do
                    // StopDocuments and SalesOrderItemLocalMerged.
                    List<OrderGuideItems> orderGuideItem_items = (List<OrderGuideItems>)MainLib.OrderGuideItemsDB.GetItemsFromIdOfField("Editted", "1");
                    // Items are read from MainLib's store, and every path below writes back to
                    // that same store.
                    if (orderGuideItem_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Only "Bad Request" is singled out; every other reply goes to the parsing
                        // branch below.
                        String OrderGuideItem_response = await HTTP_BULK_PUT(orderGuideItem_items[0].Id, target_table, JsonConvert.SerializeObject(orderGuideItem_items));
                        if (OrderGuideItem_response == "Bad Request")
                        {
                            // Each item is reloaded by its own Id and saved with Editted set to 1,
                            // so each item costs one lookup and one save.
                            foreach (OrderGuideItems item in orderGuideItem_items)
                            {
                                // For this table the "parent" looked up is the row itself by its
                                // own Id, so a rejected batch simply keeps each item's own flag at
                                // 1 for the next pass.
                                var OrderGuideItemsParent = (List<OrderGuideItems>)(MainLib.OrderGuideItemsDB.GetItemsFromIdOfField("Id", item.Id));
                                OrderGuideItemsParent[0].Editted = 1;
                                MainLib.OrderGuideItemsDB.SaveItem(OrderGuideItemsParent[0]);
                            }
                            // The flag is raised even though no parent table is involved, so a
                            // rejected batch of these items on its own asks for another pass.
                            Radius360XGlobal.ShouldUpdateAgain = true;

                        }
                        else
                        {
                            // No empty-response guard here, unlike most tables: a null or empty
                            // response goes straight into DeserializeObject, and the same holds
                            // for CustomerPriceLists.
                            var ids_inserted = JsonConvert.DeserializeObject(OrderGuideItem_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    OrderGuideItems item = new OrderGuideItems();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Listed ids are cleared in MainLib's store; items not listed
                                    // stay at 1.
                                    MainLib.OrderGuideItemsDB.UpdateEditted(item);


                                }
                            }
                        }
                        return "done";
                    }
                case "CustomerPriceLists":
                    // Read from MainDefinitions, unlike OrderGuideItems, but handled the same way:
                    // on rejection each row is reloaded by its own Id.
                    List<CustomerPriceList> customerPriceList_items = (List<CustomerPriceList>)MainDefinitions.CustomerPriceListDB.GetItemsFromIdOfField("Editted", "1");
                    if (customerPriceList_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The reply is compared only with "Bad Request"; all other text is handed
                        // to the parser.
                        String CustomerPricelist_response = await HTTP_BULK_PUT(customerPriceList_items[0].Id, target_table, JsonConvert.SerializeObject(customerPriceList_items));
                        if (CustomerPricelist_response == "Bad Request")
                        {
                            foreach (CustomerPriceList item in customerPriceList_items)
                            {
                                // As with OrderGuideItems, the row re-flagged on rejection is the
                                // item itself, not a separate parent.
                                var customerPriceListparent = (List<CustomerPriceList>)(MainDefinitions.CustomerPriceListDB.GetItemsFromIdOfField("Id", item.Id));
                                customerPriceListparent[0].Editted = 1;
                                MainDefinitions.CustomerPriceListDB.SaveItem(customerPriceListparent[0]);
                            }
                            // Set on every rejection of this table, so callers see a retry request
                            // for price lists as well as for the parent-child tables.
                            Radius360XGlobal.ShouldUpdateAgain = true;

                        }
                        else
                        {
                            // No empty-response check before deserializing, so a null or empty
                            // response goes straight into DeserializeObject here too.
                            var ids_inserted = JsonConvert.DeserializeObject(CustomerPricelist_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CustomerPriceList item = new CustomerPriceList();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Each returned id sets that price list's flag to 0 in
                                    // CustomerPriceListDB.
                                    MainDefinitions.CustomerPriceListDB.UpdateEditted(item);


                                }
                            }
                        }
                        return "done";
                    }
                // Territory takes the skip-on-reject form: a failed or empty reply leaves every
                // pending territory at 1 for the next call.
                case "Territory":
                    List<Territory> Territory_items = (List<Territory>)MainDefinitions.TerritoryDB.GetItemsFromIdOfField("Editted", "1");
                    if (Territory_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The switch key Territory is also the server table name.
                        String Territory_response = await HTTP_BULK_PUT(Territory_items[0].Id, target_table, JsonConvert.SerializeObject(Territory_items));
                        if (!String.IsNullOrEmpty(Territory_response) && Territory_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(Territory_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Territory item = new Territory();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.TerritoryDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                // Route, like Territory, has no parent handling and never raises
                // ShouldUpdateAgain.
                case "Route":
                    List<Route> Route_items = (List<Route>)MainDefinitions.RouteDB.GetItemsFromIdOfField("Editted", "1");
                    if (Route_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All flagged routes travel in one request under the first route's Id.
                        String Route_response = await HTTP_BULK_PUT(Route_items[0].Id, target_table, JsonConvert.SerializeObject(Route_items));
                        if (!String.IsNullOrEmpty(Route_response) && Route_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(Route_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Route item = new Route();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // A route absent from the reply is neither cleared nor
                                    // re-flagged, so it is selected again next time.
                                    MainDefinitions.RouteDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "StopDocuments":
                    // Read from MainLib, and the flags are cleared in that same MainLib store
                    // below.
                    List<StopDocument> StopDocument_items = (List<StopDocument>)MainLib.StopDocumentDB.GetItemsFromIdOfField("Editted", "1");
                    if (StopDocument_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The key StopDocuments is sent as the server table name. Stop documents
                        // are not re-flagged when a Stop batch fails, and stops are not re-flagged
                        // when a document batch fails.
                        String StopDocument_response = await HTTP_BULK_PUT(StopDocument_items[0].Id, target_table, JsonConvert.SerializeObject(StopDocument_items));
                        if (!String.IsNullOrEmpty(StopDocument_response) && StopDocument_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(StopDocument_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    StopDocument item = new StopDocument();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainLib.StopDocumentDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "Products":
                    // Product rows flagged 1 are read from MainDefinitions.ProductDB, and the key
                    // Products is also the server table name.
                    List<Product> product_items = (List<Product>)MainDefinitions.ProductDB.GetItemsFromIdOfField("Editted", "1");
                    if (product_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Every pending product is serialized into one body, with the first
                        // product's Id as the id argument.
                        String Product_response = await HTTP_BULK_PUT(product_items[0].Id, target_table, JsonConvert.SerializeObject(product_items));
                        if (!String.IsNullOrEmpty(Product_response) && Product_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(Product_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Product item = new Product();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Only products echoed in the reply drop to 0; the rest are
                                    // sent again on the next call.
                                    MainDefinitions.ProductDB.UpdateEditted(item);

                                }
                            }

                        }
                        return "done";
                    }
                case "Addresses":
                    // Addresses take the skip-on-reject form with no parent lookup, even for a
                    // rejected batch.
                    List<Address> address_items = (List<Address>)MainDefinitions.AddressDB.GetItemsFromIdOfField("Editted", "1");
                    if (address_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The body is the full list of pending addresses, sent under the key
                        // Addresses.
                        String Address_response = await HTTP_BULK_PUT(address_items[0].Id, target_table, JsonConvert.SerializeObject(address_items));
                        if (!String.IsNullOrEmpty(Address_response) && Address_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(Address_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Address item = new Address();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Each listed id clears one address row; none are touched on a
                                    // null, empty or rejected reply.
                                    MainDefinitions.AddressDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "Customers":
                    // Customers are uploaded on their own; no case in this method re-flags
                    // customers after a failure elsewhere.
                    List<Customer> customer_items = (List<Customer>)MainDefinitions.CustomerDB.GetItemsFromIdOfField("Editted", "1");
                    if (customer_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // One request carries all pending customers under the first customer's Id.
                        String Customer_response = await HTTP_BULK_PUT(customer_items[0].Id, target_table, JsonConvert.SerializeObject(customer_items));
                        if (!String.IsNullOrEmpty(Customer_response) && Customer_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(Customer_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Customer item = new Customer();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Customers left out of the reply remain at 1 and are resent
                                    // next time.
                                    MainDefinitions.CustomerDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "LoaderDriverMap":
                    // LoaderDriverMap rows take the skip-on-reject form, and the key is sent as
                    // the server table name.
                    List<LoaderDriverMap> loaderDriverMap_items = (List<LoaderDriverMap>)MainDefinitions.LoaderDriverMapDB.GetItemsFromIdOfField("Editted", "1");
                    if (loaderDriverMap_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The whole list goes in one request, so one rejection leaves every map
                        // row pending.
                        String LoaderDriverMap_response = await HTTP_BULK_PUT(loaderDriverMap_items[0].Id, target_table, JsonConvert.SerializeObject(loaderDriverMap_items));
                        if (!String.IsNullOrEmpty(LoaderDriverMap_response) && LoaderDriverMap_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(LoaderDriverMap_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    LoaderDriverMap item = new LoaderDriverMap();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.LoaderDriverMapDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";

                    }
                case "CreditMemo":
                    // CreditMemo is a parent table. Its own rejections are skipped, and the
                    // CreditMemoLineItem case sets its rows back to 1 when line items are
                    // rejected.
                    List<CreditMemo> CreditMemo_items = (List<CreditMemo>)MainDefinitions.CreditMemoDB.GetItemsFromIdOfField("Editted", "1");
                    if (CreditMemo_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending memos share one body under the first memo's Id.
                        String CreditMemo_response = await HTTP_BULK_PUT(CreditMemo_items[0].Id, target_table, JsonConvert.SerializeObject(CreditMemo_items));
                        if (!String.IsNullOrEmpty(CreditMemo_response) && CreditMemo_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(CreditMemo_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CreditMemo item = new CreditMemo();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Clearing a memo does not clear its line items, which have
                                    // their own flags.
                                    MainDefinitions.CreditMemoDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                // Child table of CreditMemo, handled like InvoiceItem: a rejection re-flags memos,
                // and an accepted batch clears the listed lines.
                case "CreditMemoLineItem":
                    List<CreditMemoLineItem> CreditMemoLineItem_items = (List<CreditMemoLineItem>)MainDefinitions.CreditMemoLineItemDB.GetItemsFromIdOfField("Editted", "1");
                    if (CreditMemoLineItem_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Line items of every pending memo are batched together, so a single "Bad
                        // Request" touches every memo they belong to.
                        String CreditMemoLineItem_response = await HTTP_BULK_PUT(CreditMemoLineItem_items[0].Id, target_table, JsonConvert.SerializeObject(CreditMemoLineItem_items));
                        // A rejected line-item batch re-flags each owning CreditMemo so the memo
                        // and its lines are resent.
                        if (CreditMemoLineItem_response == "Bad Request")
                        {
                            foreach (CreditMemoLineItem item in CreditMemoLineItem_items)
                            {
                                // An item whose CreditMemoId has no local memo makes [0] throw.
                                var CreditMemoParent = (List<CreditMemo>)(MainDefinitions.CreditMemoDB.GetItemsFromIdOfField("Id", item.CreditMemoId));
                                // The memo row just loaded is saved with only Editted changed, and
                                // a memo with several rejected lines is saved once per line.
                                CreditMemoParent[0].Editted = 1;
                                MainDefinitions.CreditMemoDB.SaveItem(CreditMemoParent[0]);
                            }
                            // Requests another upload round for the re-flagged memos.
                            Radius360XGlobal.ShouldUpdateAgain = true;

                        }
                        else if (!String.IsNullOrEmpty(CreditMemoLineItem_response))
                        {
                            // Other non-empty replies are parsed as accepted line ids; a null or
                            // empty reply changes nothing.
                            var ids_inserted = JsonConvert.DeserializeObject(CreditMemoLineItem_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CreditMemoLineItem item = new CreditMemoLineItem();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CreditMemoLineItemDB.UpdateEditted(item);


                                }
                            }
                        }
                        return "done";
                    }
                case "Driver":
                    // Drivers take the skip-on-reject form, with no parent lookup and no retry
                    // flag.
                    List<Driver> driver_items = (List<Driver>)MainDefinitions.DriverDB.GetItemsFromIdOfField("Editted", "1");
                    if (driver_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The key Driver serves as both the switch label and the server table
                        // name.
                        String Driver_response = await HTTP_BULK_PUT(driver_items[0].Id, target_table, JsonConvert.SerializeObject(driver_items));
                        if (!String.IsNullOrEmpty(Driver_response) && Driver_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(Driver_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Driver item = new Driver();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.DriverDB.UpdateEditted(item);
                                }
                            }
                           
                        }
                        return "done";
                    }
                case "ProductCatalogs":
                    // ProductCatalogs rows are read from ProductCatalogDB. This table is separate
                    // from Catalogs and Products, and their cases never re-flag it.
                    List<ProductCatalog> productCatalog_items = (List<ProductCatalog>)MainDefinitions.ProductCatalogDB.GetItemsFromIdOfField("Editted", "1");
                    if (productCatalog_items.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending product-catalog rows go out together under the first row's
                        // Id, and rows missing from the reply stay at 1.
                        String ProductCatalog_response = await HTTP_BULK_PUT(productCatalog_items[0].Id, target_table, JsonConvert.SerializeObject(productCatalog_items));
                        if (!String.IsNullOrEmpty(ProductCatalog_response) && ProductCatalog_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(ProductCatalog_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    ProductCatalog item = new ProductCatalog();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.ProductCatalogDB.UpdateEditted(item);

                                }
                            }

                        }
                        return "done";
                    }
                case "ProductImages":
                    // GalreNix.ProductImages is written with its namespace, as Collection is, so
                    // the type name resolves only to this program's class.
                    List<GalreNix.ProductImages> productImages_list = (List<GalreNix.ProductImages>)MainDefinitions.ProductImagesDB.GetItemsFromIdOfField("Editted", "1");
                    if (productImages_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The body serializes every pending image row in full, and only the image
                        // ids echoed back are cleared.
                        String product_images_response = await HTTP_BULK_PUT(productImages_list[0].Id, target_table, JsonConvert.SerializeObject(productImages_list));
                        if (!String.IsNullOrEmpty(product_images_response) && product_images_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(product_images_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    GalreNix.ProductImages item = new GalreNix.ProductImages();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.ProductImagesDB.UpdateEditted(item);

                                }
                            }

                        }
                        return "done";
                    }
                case "ScheduledCalls":
                    // ScheduledCalls takes the skip-on-reject form, and the key is also the server
                    // table name.
                    List<ScheduledCalls> scheduledCalls_list = (List<ScheduledCalls>)MainDefinitions.ScheduledCallsDB.GetItemsFromIdOfField("Editted", "1");
                    if (scheduledCalls_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending scheduled calls are sent in one body under the first call's
                        // Id.
                        String scheduled_call_response = await HTTP_BULK_PUT(scheduledCalls_list[0].Id, target_table, JsonConvert.SerializeObject(scheduledCalls_list));
                        if (!String.IsNullOrEmpty(scheduled_call_response) && scheduled_call_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(scheduled_call_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    ScheduledCalls item = new ScheduledCalls();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Calls missing from the reply keep their flag and are resent
                                    // on the next pass.
                                    MainDefinitions.ScheduledCallsDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "Catalogs":
                    // Catalogs, CatalogFields, CatalogPrices and CatalogPackage are uploaded by
                    // four separate cases with no parent handling between them, so a rejection in
                    // one never re-flags another.
                    List<Catalog> catalog_list = (List<Catalog>)MainDefinitions.CatalogDB.GetItemsFromIdOfField("Editted", "1");
                    if (catalog_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // One request carries every pending catalog under the first catalog's Id.
                        String catalog_response = await HTTP_BULK_PUT(catalog_list[0].Id, target_table, JsonConvert.SerializeObject(catalog_list));
                        if (!String.IsNullOrEmpty(catalog_response) && catalog_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(catalog_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    Catalog item = new Catalog();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CatalogDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "CatalogFields":
                    // CatalogFields rows are read and cleared only through CatalogFieldDB.
                    List<CatalogField> catalog_field_list = (List<CatalogField>)MainDefinitions.CatalogFieldDB.GetItemsFromIdOfField("Editted", "1");
                    if (catalog_field_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // Field rows from every catalog share this one request.
                        String catalog_field_response = await HTTP_BULK_PUT(catalog_field_list[0].Id, target_table, JsonConvert.SerializeObject(catalog_field_list));
                        if (!String.IsNullOrEmpty(catalog_field_response) && catalog_field_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(catalog_field_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CatalogField item = new CatalogField();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CatalogFieldDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "CatalogPrices":
                    // CatalogPrices reads from CatalogPriceDB and clears its flags through the
                    // same store.
                    List<CatalogPrice> catalog_price_list = (List<CatalogPrice>)MainDefinitions.CatalogPriceDB.GetItemsFromIdOfField("Editted", "1");
                    if (catalog_price_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The variable name repeats the one in the CatalogFields case, but it
                        // lives only inside this else block and holds the CatalogPrices reply.
                        String catalog_field_response = await HTTP_BULK_PUT(catalog_price_list[0].Id, target_table, JsonConvert.SerializeObject(catalog_price_list));
                        if (!String.IsNullOrEmpty(catalog_field_response) && catalog_field_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(catalog_field_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CatalogPrice item = new CatalogPrice();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Each listed price id is cleared in CatalogPriceDB, not in
                                    // the field table its variable name echoes.
                                    MainDefinitions.CatalogPriceDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "CatalogPackage":
                    // CatalogPackage rows take the same skip-on-reject form as the other catalog
                    // tables.
                    List<CatalogPackage> catalog_package_list = (List<CatalogPackage>)MainDefinitions.CatalogPackageDB.GetItemsFromIdOfField("Editted", "1");
                    if (catalog_package_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The singular key CatalogPackage is sent as the server table name, unlike
                        // the plural keys of the neighbouring catalog cases.
                        String catalog_package_response = await HTTP_BULK_PUT(catalog_package_list[0].Id, target_table, JsonConvert.SerializeObject(catalog_package_list));
                        if (!String.IsNullOrEmpty(catalog_package_response) && catalog_package_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(catalog_package_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CatalogPackage item = new CatalogPackage();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CatalogPackageDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "CustomerCustomField":
                    // The three customer custom-data tables, field, info and map, are uploaded by
                    // separate calls and never re-flag one another.
                    List<CustomerCustomField> customer_custom_field_list = (List<CustomerCustomField>)MainDefinitions.CustomerCustomFieldDB.GetItemsFromIdOfField("Editted", "1");
                    if (customer_custom_field_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending custom-field rows go out under the first row's Id.
                        String customer_custom_field_response = await HTTP_BULK_PUT(customer_custom_field_list[0].Id, target_table, JsonConvert.SerializeObject(customer_custom_field_list));
                        if (!String.IsNullOrEmpty(customer_custom_field_response) && customer_custom_field_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(customer_custom_field_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CustomerCustomField item = new CustomerCustomField();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CustomerCustomFieldDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "CustomerCustomInfo":
                    // CustomerCustomInfo rows are read and cleared only through
                    // CustomerCustomInfoDB.
                    List<CustomerCustomInfo> customer_custom_info_list = (List<CustomerCustomInfo>)MainDefinitions.CustomerCustomInfoDB.GetItemsFromIdOfField("Editted", "1");
                    if (customer_custom_info_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        String customer_custom_info_response = await HTTP_BULK_PUT(customer_custom_info_list[0].Id, target_table, JsonConvert.SerializeObject(customer_custom_info_list));
                        // A null, empty or "Bad Request" reply leaves every pending info row at 1.
                        if (!String.IsNullOrEmpty(customer_custom_info_response) && customer_custom_info_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(customer_custom_info_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CustomerCustomInfo item = new CustomerCustomInfo();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CustomerCustomInfoDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "CustomerCustomMap":
                    // CustomerCustomMap rows take the same skip-on-reject form.
                    List<CustomerCustomMap> customer_custom_map_list = (List<CustomerCustomMap>)MainDefinitions.CustomerCustomMapDB.GetItemsFromIdOfField("Editted", "1");
                    if (customer_custom_map_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        String customer_custom_map_response = await HTTP_BULK_PUT(customer_custom_map_list[0].Id, target_table, JsonConvert.SerializeObject(customer_custom_map_list));
                        if (!String.IsNullOrEmpty(customer_custom_map_response) && customer_custom_map_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(customer_custom_map_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    CustomerCustomMap item = new CustomerCustomMap();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.CustomerCustomMapDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "ProductCustomField":
                    // Product custom data mirrors the customer tables: field, info and map are
                    // three independent cases here.
                    List<ProductCustomField> product_custom_field_list = (List<ProductCustomField>)MainDefinitions.ProductCustomFieldDB.GetItemsFromIdOfField("Editted", "1");
                    if (product_custom_field_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending product custom-field rows share one request.
                        String product_custom_field_response = await HTTP_BULK_PUT(product_custom_field_list[0].Id, target_table, JsonConvert.SerializeObject(product_custom_field_list));
                        if (!String.IsNullOrEmpty(product_custom_field_response) && product_custom_field_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(product_custom_field_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    ProductCustomField item = new ProductCustomField();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.ProductCustomFieldDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "ProductCustomInfo":
                    // ProductCustomInfo rows are read and cleared through ProductCustomInfoDB.
                    List<ProductCustomInfo> product_custom_info_list = (List<ProductCustomInfo>)MainDefinitions.ProductCustomInfoDB.GetItemsFromIdOfField("Editted", "1");
                    if (product_custom_info_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        String product_custom_info_response = await HTTP_BULK_PUT(product_custom_info_list[0].Id, target_table, JsonConvert.SerializeObject(product_custom_info_list));
                        if (!String.IsNullOrEmpty(product_custom_info_response) && product_custom_info_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(product_custom_info_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    ProductCustomInfo item = new ProductCustomInfo();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.ProductCustomInfoDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "ProductCustomMap":
                    // The list variable is named for map info, but it holds ProductCustomMap rows
                    // from ProductCustomMapDB.
                    List<ProductCustomMap> product_map_info_list = (List<ProductCustomMap>)MainDefinitions.ProductCustomMapDB.GetItemsFromIdOfField("Editted", "1");
                    if (product_map_info_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        String product_map_info_response = await HTTP_BULK_PUT(product_map_info_list[0].Id, target_table, JsonConvert.SerializeObject(product_map_info_list));
                        // A rejection leaves all the map rows flagged, and they are sent again on
                        // the next call.
                        if (!String.IsNullOrEmpty(product_map_info_response) && product_map_info_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(product_map_info_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    ProductCustomMap item = new ProductCustomMap();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    MainDefinitions.ProductCustomMapDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "SalesOrderDocuments":
                    // Sales order documents are uploaded separately from orders; a failure here
                    // does not re-flag any SalesOrder row.
                    List<SalesOrderDocument> salesOrderDocument_list = (List<SalesOrderDocument>)MainDefinitions.SalesOrderDocumentDB.GetItemsFromIdOfField("Editted", "1");
                    if (salesOrderDocument_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending documents go in one body under the first document's Id.
                        String salesOrderDocument_response = await HTTP_BULK_PUT(salesOrderDocument_list[0].Id, target_table, JsonConvert.SerializeObject(salesOrderDocument_list));
                        if (!String.IsNullOrEmpty(salesOrderDocument_response) && salesOrderDocument_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(salesOrderDocument_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    SalesOrderDocument item = new SalesOrderDocument();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Each echoed document id is cleared in SalesOrderDocumentDB.
                                    MainDefinitions.SalesOrderDocumentDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "SalesOrderItemLocalMerged":
                    List<SalesOrderItemLocalMerged> salesOrderItemLocalMerged_list = (List<SalesOrderItemLocalMerged>)MainLib.SalesOrderItemLocalMergedDB.GetItemsFromIdOfField("Editted", "1");
                    if (salesOrderItemLocalMerged_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The response variable name does not match the table; the bulk PUT and
                        // the flag clearing both use SalesOrderItemLocalMerged.
                        String salesOrder_response = await HTTP_BULK_PUT(salesOrderItemLocalMerged_list[0].Id, target_table, JsonConvert.SerializeObject(salesOrderItemLocalMerged_list));
                        // A rejection here is skipped, as for the other top-level tables, and no
                        // SalesOrderItemLocals or SalesOrderLocals row is re-flagged.
                        if (!String.IsNullOrEmpty(salesOrder_response) && salesOrder_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(salesOrder_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    SalesOrderItemLocalMerged item = new SalesOrderItemLocalMerged();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Listed ids are cleared in MainLib's merged store, the same
                                    // store the rows were read from.
                                    MainLib.SalesOrderItemLocalMergedDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "Warehouse/AccountInventories":
                    // Rows come from AccountInventoryDB on MainDefinitions; only the server table
                    // name is changed for this case.
                    List<AccountInventory> AccountInventory_list = (List<AccountInventory>)MainDefinitions.AccountInventoryDB.GetItemsFromIdOfField("Editted", "1");
                    if (AccountInventory_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The local switch key carries a "Warehouse/" prefix but the bulk PUT is
                        // addressed with the bare name, so the table name passed to HTTP_BULK_PUT
                        // differs from target_table only in this case.
                        var target_table_noWarehouse = "AccountInventories";
                        String accountInventory_response = await HTTP_BULK_PUT(AccountInventory_list[0].Id, target_table_noWarehouse, JsonConvert.SerializeObject(AccountInventory_list));
                        // The reply is compared with "Bad Request" as in every other case; only
                        // the outgoing table name differs.
                        if (!String.IsNullOrEmpty(accountInventory_response) && accountInventory_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(accountInventory_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    AccountInventory item = new AccountInventory();
                                    item.Id = id.ToString();
                                    item.Editted = 0;
                                    // Listed inventory ids are cleared in AccountInventoryDB.
                                    MainDefinitions.AccountInventoryDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "InvoiceImages":
                    // Invoice images are read from InvoiceImageDB and are not re-flagged when an
                    // Invoice batch fails.
                    List<InvoiceImage> invoiceImage_list = (List<InvoiceImage>)MainDefinitions.InvoiceImageDB.GetItemsFromIdOfField("Editted", "1");
                    if (invoiceImage_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // All pending image rows travel in one request under the first image's Id.
                        String InvoiceImage_response = await HTTP_BULK_PUT(invoiceImage_list[0].Id, target_table, JsonConvert.SerializeObject(invoiceImage_list));
                        if (!String.IsNullOrEmpty(InvoiceImage_response) && InvoiceImage_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(InvoiceImage_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    InvoiceImage item = new InvoiceImage();
                                    item.Id = id.ToString();
                                    // Unlike the other tables, no Editted = 0 is set on this item
                                    // before UpdateEditted, so the flag value written is whatever
                                    // InvoiceImage's default is.
                                    MainDefinitions.InvoiceImageDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                case "InvoiceStops":
                    // InvoiceStops rows take the skip-on-reject form with no parent lookup.
                    List<InvoiceStop> invoiceStop_list = (List<InvoiceStop>)MainDefinitions.InvoiceStopDB.GetItemsFromIdOfField("Editted", "1");
                    if (invoiceStop_list.Count == 0)
                    {
                        return "done";
                    }
                    else
                    {
                        // The key InvoiceStops is sent as the server table name, together with
                        // every pending row.
                        String invoiceStop_response = await HTTP_BULK_PUT(invoiceStop_list[0].Id, target_table, JsonConvert.SerializeObject(invoiceStop_list));
                        if (!String.IsNullOrEmpty(invoiceStop_response) && invoiceStop_response != "Bad Request")
                        {
                            var ids_inserted = JsonConvert.DeserializeObject(invoiceStop_response) as System.Collections.IEnumerable;
                            if (ids_inserted != null)
                            {
                                foreach (Object id in ids_inserted)
                                {
                                    InvoiceStop item = new InvoiceStop();
                                    item.Id = id.ToString();
                                    // As with InvoiceImages, Editted is not set to 0 here before
                                    // UpdateEditted, so the stored value is the InvoiceStop
                                    // default.
                                    MainDefinitions.InvoiceStopDB.UpdateEditted(item);
                                }
                            }
                        }
                        return "done";
                    }
                // Unrecognized table names send nothing and still report "done".
                default:
                    return "done";
            }
        }
        #endregion
    }
}
