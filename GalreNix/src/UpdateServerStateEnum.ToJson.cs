/*
 * Turns one element of an untyped row list into a JSON string, choosing the element type from an
 * integer sync state. StateObjectToJSON casts the integer to UPDATESERVER_STATE. Each group of
 * four case labels (poll for send, send request, poll for read, read response) stands for one
 * record type. The matching branch casts vdcDCRowList to that record's List<T>, copies the element
 * at nIndexUpdateItem into the paired ...Server object and serializes it with Json.NET. Token
 * states, unmatched states and any exception caught here all give an empty string, and exceptions
 * are handed to GalreNix.Logger first. The caller must pass a list whose runtime type fits the
 * state, and an index inside it.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
namespace GalreNix
{
    public partial class UpdateServerStateEnum
    {
        //JSON Serializing the selected object
        public static string StateObjectToJSON(int state, IList vdcDCRowList, int nIndexUpdateItem)
        {
            // Every cast, index lookup and serialization below runs inside this try, so failures
            // do not reach the caller: a list of the wrong type (InvalidCastException), an index
            // outside 0..Count-1 (ArgumentOutOfRangeException), a null list or null element
            // (NullReferenceException), or an error from the serializer. Control moves to the
            // catch and then to the final empty-string return. A new case keeps this behaviour
            // only if its code also sits inside this block.
            try
            {
                // The integer is cast to UPDATESERVER_STATE with no range check, which C# allows
                // for any int, so a value with no named member matches no label and reaches
                // default. Each group of four labels shares one body, so a record gives the same
                // JSON in any of its four phases. Example: for the same list and index, the value
                // of UPDATESERVER_POLL_FOR_ADDRESS_READ and the value of
                // UPDATESERVER_SEND_ADDRESS_REQUEST give byte-for-byte the same string.
                switch ((UPDATESERVER_STATE)state)
                {

                    // The four token states build no payload. They return before vdcDCRowList or
                    // nIndexUpdateItem is read, so for these states the list may be null and the
                    // index any number without raising an exception.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_TOKEN_POLL_FOR_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_TOKEN_SEND_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_TOKEN_POLL_FOR_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_TOKEN_READ_RESPONSE:
                        {
                            // This empty string is the same value the method returns for an
                            // unmatched state and after a caught exception, so a caller cannot
                            // tell the three outcomes apart from the result alone.
                            return "";
                        }

                    // Order guide item rows. At run time the list must really be a
                    // List<OrderGuideItems>. An OrderGuideItems[] array or another IList
                    // implementation satisfies the parameter type but fails this cast, and the
                    // method then returns an empty string. Example: with three elements,
                    // nIndexUpdateItem = 2 serializes the last row, while 3 throws
                    // ArgumentOutOfRangeException inside the try and gives an empty string.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ORDERGUIDEITEMS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ORDERGUIDEITEMS_RESPONSE:
                        {
                            // Every initializer line repeats the cast and the indexer, so the list
                            // is cast and indexed once per property, and all of them read the same
                            // position. Changing the element type of this branch means editing the
                            // type name on every line of the block, not only the first one.
                            // SalesCallId and ClientData are copied as they stand, without lookup
                            // or conversion.
                            OrderGuideItemsServer objOrderGuideItemsServer = new OrderGuideItemsServer
                            {
                                Id = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].Id,
                                SalesCallId = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].SalesCallId,
                                ProductId = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                PackageId = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Inventory = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].Inventory,
                                ReorderLevel = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].ReorderLevel,
                                ReorderQuantity = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].ReorderQuantity,
                                ClientData = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].ClientData,
                                Identifier = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<OrderGuideItems>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };

                            // JsonConvert.SerializeObject with no settings writes the object on
                            // one line. It uses OrderGuideItemsServer's property names as keys,
                            // unless Json.NET attributes on that type say otherwise, and it writes
                            // properties whose value is null as JSON null. The output therefore
                            // follows the shape of the Server type, not of the OrderGuideItems
                            // source row.
                            return JsonConvert.SerializeObject(objOrderGuideItemsServer);
                        }
                    // Address rows copy sixteen values, from Id through IsDeleted, including
                    // Latitude and Longitude. Any further property that AddressServer declares but
                    // this initializer does not set is serialized with whatever value the new
                    // object holds after construction.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ADDRESS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ADDRESS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ADDRESS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ADDRESS_RESPONSE:
                        {
                            // The State assigned here is a property of the address row. It has
                            // nothing to do with the state parameter that chose this branch, and
                            // renaming one does not affect the other.
                            AddressServer objAddressServer = new AddressServer
                            {
                                Id = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Id,
                                City = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].City,
                                County = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].County,
                                State = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].State,
                                PostalCode = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].PostalCode,
                                Country = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Country,
                                Latitude = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Latitude,
                                Longitude = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Longitude,
                                MainAddress = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].MainAddress,
                                DeliveryPoint = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].DeliveryPoint,
                                Extension1 = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Extension1,
                                Extension2 = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Extension2,
                                Identifier = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Name = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Name,
                                Updated = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Address>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };

                            // The serialized key names come from AddressServer. Renaming a
                            // property on Address alone breaks the compile of the line above,
                            // while renaming it on AddressServer silently changes the JSON key the
                            // receiver sees.
                            return JsonConvert.SerializeObject(objAddressServer);
                        }
                    // Allocation rows copy four values, Id, SoldQty, Updated and IsDeleted, which
                    // is the fewest of any record branch in this switch. Other Allocation
                    // properties never reach the JSON.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ALLOCATION_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ALLOCATION_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ALLOCATION_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ALLOCATION_RESPONSE:
                        {
                            // As in every branch, the cast here is checked at run time, not at
                            // compile time: passing a List<Address> with an allocation state
                            // compiles but throws InvalidCastException here, which the catch logs
                            // before returning an empty string.
                            AllocationServer objAllocationServer = new AllocationServer
                            {
                                Id = ((List<Allocation>)vdcDCRowList)[nIndexUpdateItem].Id,
                                SoldQty = ((List<Allocation>)vdcDCRowList)[nIndexUpdateItem].SoldQty,
                                Updated = ((List<Allocation>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Allocation>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Each branch returns from inside its own braces, so no case can fall
                            // into the next one. A new branch must also end in a return, or the
                            // compiler rejects the fall-through into the following label.
                            return JsonConvert.SerializeObject(objAllocationServer);

                        }
                    // Catalog field rows. CatalogId and ProductCustomFieldId go out as the plain
                    // values stored on the row; no related record is loaded or nested, so the JSON
                    // holds only what this one element carries, plus DisplayOrder, Identifier,
                    // Updated and IsDeleted.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGFIELD_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOGFIELD_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGFIELD_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CATALOGFIELD_RESPONSE:
                        {
                            // The initializer runs top to bottom, so if the element at
                            // nIndexUpdateItem is null, the exception comes from the first line
                            // (Id), and no CatalogFieldServer is created.
                            CatalogFieldServer objCatalogFieldServer = new CatalogFieldServer
                            {
                                Id = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CatalogId = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].CatalogId,
                                ProductCustomFieldId = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].ProductCustomFieldId,
                                Identifier = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                DisplayOrder = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].DisplayOrder,
                                Updated = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<CatalogField>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // If DisplayOrder or Updated is a value type, it is always present in
                            // the JSON; only reference-typed or nullable properties can come out
                            // as JSON null with these default serializer settings.
                            return JsonConvert.SerializeObject(objCatalogFieldServer);

                        }
                    // Error log rows use the property names MethordName and StackTrack on both the
                    // source and the Server type, so the JSON keys carry those exact spellings.
                    // Renaming either one on AppErrorLogsServer changes the key the receiver gets.
                    // Unlike most branches, this one copies Inserted as well as Updated, together
                    // with UserId, TerritoryId and ViewName.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_APPERRORLOG_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_APPERRORLOG_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_APPERRORLOG_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_APPERRORLOG_RESPONSE:
                        {
                            // The target type is AppErrorLogsServer while the list element type is
                            // AppErrorLogs. The two are separate classes joined only by these
                            // assignments, so a property added to one class stays out of the JSON
                            // until it is assigned here.
                            AppErrorLogsServer objAppErrorLogsServer = new AppErrorLogsServer
                            {
                                Id = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].Id,
                                UserId = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].UserId,
                                MethordName = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].MethordName,
                                StackTrack = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].StackTrack,
                                ExceptionMessage = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].ExceptionMessage,
                                TerritoryId = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                Inserted = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].Inserted,
                                Updated = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                ViewName = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].ViewName,
                                IsDeleted = ((List<AppErrorLogs>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            return JsonConvert.SerializeObject(objAppErrorLogsServer);

                        }
                    // Catalog package rows carry CatalogId and PackageId with DisplayOrder,
                    // Identifier, Updated and IsDeleted. Their shape matches the catalog field
                    // branch except that PackageId replaces ProductCustomFieldId.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPACKAGE_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOGPACKAGE_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPACKAGE_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CATALOGPACKAGE_RESPONSE:
                        {
                            // The element type is CatalogPackage. A list built for the catalog
                            // field states would fail this cast even though both records carry
                            // CatalogId and DisplayOrder, because List<T> casts need the exact
                            // element type.
                            CatalogPackageServer objCatalogPackageServer = new CatalogPackageServer
                            {
                                Id = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CatalogId = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].CatalogId,
                                PackageId = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Identifier = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                DisplayOrder = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].DisplayOrder,
                                Updated = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<CatalogPackage>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // The result is one JSON object, not an array: only the element at
                            // nIndexUpdateItem is serialized, so a caller sending several rows
                            // calls this method once per index.
                            return JsonConvert.SerializeObject(objCatalogPackageServer);

                        }
                    // Catalog price rows link CatalogId to PriceListId and also copy DisplayOrder
                    // and the IsDefaultPriceForSalesOrder flag. The flag goes out unchanged; this
                    // method does not check that only one price per catalog is marked default.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPRICE_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOGPRICE_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPRICE_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CATALOGPRICE_RESPONSE:
                        {
                            // Identifier, Updated and IsDeleted are copied here too, as in almost
                            // every branch. Among the record branches, only the sales call branch
                            // leaves out Updated, and only the customer price list branch leaves
                            // out IsDeleted.
                            CatalogPriceServer objCatalogPriceServer = new CatalogPriceServer
                            {
                                Id = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CatalogId = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].CatalogId,
                                PriceListId = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].PriceListId,
                                DisplayOrder = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].DisplayOrder,
                                IsDefaultPriceForSalesOrder = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].IsDefaultPriceForSalesOrder,
                                Identifier = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<CatalogPrice>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            return JsonConvert.SerializeObject(objCatalogPriceServer);

                        }
                    // Catalog rows copy Name, CustomerId, TerritoryId and Status along with the
                    // usual Id, Identifier, Updated and IsDeleted. Status is assigned directly,
                    // with no cast, so its JSON form depends on CatalogServer.Status's own type.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOG_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CATALOG_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOG_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CATALOG_RESPONSE:
                        {
                            // Properties are assigned in declaration order of the initializer, but
                            // Json.NET writes keys in the order CatalogServer declares them, not
                            // in the order of the lines below, unless attributes on that type
                            // change it.
                            CatalogServer objCatalogServer = new CatalogServer
                            {
                                Id = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Name = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].Name,
                                Identifier = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                CustomerId = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                TerritoryId = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                Status = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].Status,
                                Updated = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Catalog>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            return JsonConvert.SerializeObject(objCatalogServer);

                        }
                    // Customer rows are among the widest payloads. They copy contact data
                    // (Contact, Phone, Fax, Email), separate ship-to and bill-to addressee,
                    // attention and address id fields, and BillToCustomerId, as well as
                    // DeliveryDays, Notes, AccountNumber, ExportStatus, TaxCodeId, TermsId,
                    // LiqLicense, CollectionTypeId and InventorySiteId.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CUSTOMER_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CUSTOMER_RESPONSE:
                        {
                            // ShipToAddressId and BillToAddressId are copied as ids only; the
                            // address rows they point to are sent, if at all, through the separate
                            // address states, not nested inside this JSON.
                            CustomerServer objCustomerServer = new CustomerServer
                            {
                                Id = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Name = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Name,
                                Contact = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Contact,
                                Phone = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Phone,
                                Fax = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Fax,
                                Email = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Email,
                                ShipToAddressee = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].ShipToAddressee,
                                ShipToAddressId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].ShipToAddressId,
                                BillToCustomerId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].BillToCustomerId,
                                BillToAddressee = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].BillToAddressee,
                                BillToAddressId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].BillToAddressId,
                                DeliveryDays = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].DeliveryDays,
                                Status = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Status,
                                Notes = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Notes,
                                ShipToAttention = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].ShipToAttention,
                                BillToAttention = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].BillToAttention,
                                AccountNumber = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].AccountNumber,
                                Identifier = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                ExportStatus = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].ExportStatus,
                                TaxCodeId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].TaxCodeId,
                                TermsId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].TermsId,
                                Updated = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                LiqLicense = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].LiqLicense,
                                CollectionTypeId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].CollectionTypeId,
                                InventorySiteId = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].InventorySiteId,
                                IsDeleted = ((List<Customer>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Free-text values such as Notes are escaped by the serializer, so
                            // quotes, backslashes and control characters in them cannot break the
                            // JSON structure.
                            return JsonConvert.SerializeObject(objCustomerServer);

                        }
                    // Customer account status rows carry the balance and ageing figures Balance,
                    // Overdue, Over30, Over60 and Over90, plus LastPaymentAmount and
                    // LastPaymentDate. They are copied as they stand; no total or bucket is
                    // recomputed here, so the JSON repeats whatever the local row holds.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CUSTOMER_ACCOUNT_STATUS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CUSTOMER_ACCOUNT_STATUS_RESPONSE:
                        {
                            // CustomerId is sent as a value only; whether it matches a customer
                            // row that was also sent is not checked in this method.
                            CustomerAccountStatusServer objCustomerAccountStatusServer = new CustomerAccountStatusServer
                            {
                                Id = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CustomerId = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                Balance = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Balance,
                                Overdue = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Overdue,
                                Over30 = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Over30,
                                Over60 = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Over60,
                                Over90 = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Over90,
                                LastPaymentAmount = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].LastPaymentAmount,
                                LastPaymentDate = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].LastPaymentDate,
                                Identifier = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<CustomerAccountStatus>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // If the monetary properties are decimal, Json.NET writes them as JSON
                            // numbers with their stored scale, so a Balance of 12.50m appears as
                            // 12.50 rather than being rounded by this code.
                            return JsonConvert.SerializeObject(objCustomerAccountStatusServer);

                        }
                    // Collection rows copy StopId, CollectionTypeId, Notation and Amount, and,
                    // after IsDeleted, the adjustment pair AdjAmount and AdjNote. Their position
                    // after IsDeleted in the initializer has no effect on the output order, which
                    // follows CollectionServer.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTION_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_COLLECTION_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTION_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_COLLECTION_RESPONSE:
                        {
                            // The list element type is Collection, a project type inside GalreNix;
                            // the cast resolves to it through the namespace, so a using for
                            // System.Collections.ObjectModel, which also declares a Collection<T>,
                            // would not clash with this non-generic name.
                            CollectionServer objCollectionServer = new CollectionServer
                            {
                                Id = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].Id,
                                StopId = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].StopId,
                                CollectionTypeId = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].CollectionTypeId,
                                Notation = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].Notation,
                                Amount = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].Amount,
                                Identifier = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                AdjAmount = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].AdjAmount,
                                AdjNote = ((List<Collection>)vdcDCRowList)[nIndexUpdateItem].AdjNote,
                            };
                            // Amount and AdjAmount go out as two separate values; this method does
                            // not add them together or compare them.
                            return JsonConvert.SerializeObject(objCollectionServer);

                        }
                    // Collection distribution rows tie a collection (CollectionId) to an invoice
                    // by three different values, InvoiceNumber, InvoiceIdentifier and InvoiceId,
                    // and also carry ReceivePaymentIdentifier, Amount, Sequence, Notation and
                    // Description. All three invoice references are copied, so the receiver gets
                    // whichever ones the local row has filled.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_COLLECTIONDISTRIBUTION_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_COLLECTIONDISTRIBUTION_RESPONSE:
                        {
                            // Sequence is copied but not checked or renumbered, so two
                            // distribution rows with the same Sequence both serialize without
                            // complaint.
                            CollectionDistributionServer objCollectionDistributionServer = new CollectionDistributionServer
                            {
                                Id = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CollectionId = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].CollectionId,
                                InvoiceNumber = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].InvoiceNumber,
                                Identifier = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                InvoiceIdentifier = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].InvoiceIdentifier,
                                ReceivePaymentIdentifier = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].ReceivePaymentIdentifier,
                                Amount = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Amount,
                                Sequence = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Sequence,
                                Notation = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Notation,
                                Description = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Description,
                                Updated = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                InvoiceId = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].InvoiceId,
                                IsDeleted = ((List<CollectionDistribution>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // As in every branch, the JSON holds only the one element at
                            // nIndexUpdateItem; other distribution rows that share its
                            // CollectionId are not gathered into it.
                            return JsonConvert.SerializeObject(objCollectionDistributionServer);

                        }
                    // Delivery order rows copy DeliveryDate, DeliveryStatus, OrderNumber and
                    // StopID. Note the capital D in StopID, unlike StopId in the collection and
                    // asset transaction branches; the key written follows DeliveryOrderServer's
                    // spelling.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_DELIVERY_ORDER_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_DELIVERY_ORDER_RESPONSE:
                        {
                            // Seven values are copied, from Id to IsDeleted. There are no item
                            // lines here; delivery order items serialize separately through the
                            // next group of states.
                            DeliveryOrderServer objDeliveryOrderServer = new DeliveryOrderServer
                            {
                                Id = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].Id,
                                DeliveryDate = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].DeliveryDate,
                                DeliveryStatus = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].DeliveryStatus,
                                OrderNumber = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].OrderNumber,
                                StopID = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].StopID,
                                Updated = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<DeliveryOrder>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // DeliveryDate, if it is a DateTime, is written in Json.NET's default
                            // ISO 8601 form, keeping whatever DateTimeKind the source value has.
                            return JsonConvert.SerializeObject(objDeliveryOrderServer);

                        }
                    // Delivery order item rows copy DeliveryOrderID, ProductID and PackageID (all
                    // with a capital D) and Quantity. Quantity is passed as it is; a zero or
                    // negative value is not rejected here.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_DELIVERY_ORDER_ITEM_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_DELIVERY_ORDER_ITEM_RESPONSE:
                        {
                            // The element type is DeliveryOrderItem, not DeliveryOrder. Passing
                            // the order list with an item state fails the cast here and gives an
                            // empty string, even though both lists hold rows with Id, Updated and
                            // IsDeleted.
                            DeliveryOrderItemServer objDeliveryOrderItemServer = new DeliveryOrderItemServer
                            {
                                Id = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].Id,
                                DeliveryOrderID = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].DeliveryOrderID,
                                ProductID = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].ProductID,
                                PackageID = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].PackageID,
                                Quantity = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].Quantity,
                                Updated = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<DeliveryOrderItem>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Because the serializer runs inside the try, any exception a
                            // DeliveryOrderItemServer property getter throws during serialization
                            // is also caught and turned into an empty string.
                            return JsonConvert.SerializeObject(objDeliveryOrderItemServer);

                        }
                    // Asset rows copy ProductId and LocationId, the Placed and Audited values, and
                    // three more ids: ConditionId, DispositionId and DestinationId. In this branch
                    // Identifier and Name come before Updated, and that order has no effect on the
                    // output.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ASSET_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ASSET_RESPONSE:
                        {
                            // Placed and Audited are copied as they stand; no consistency between
                            // them, or with LocationId, is checked before serializing.
                            AssetServer objAssetServer = new AssetServer
                            {
                                Id = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Identifier = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Name = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].Name,
                                Updated = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                ProductId = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                LocationId = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].LocationId,
                                Placed = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].Placed,
                                Audited = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].Audited,
                                ConditionId = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].ConditionId,
                                DispositionId = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].DispositionId,
                                DestinationId = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].DestinationId,
                                IsDeleted = ((List<Asset>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // A moved asset's history is not part of this JSON; asset transactions
                            // serialize through their own group of states below.
                            return JsonConvert.SerializeObject(objAssetServer);

                        }
                    // Asset transaction rows copy Active, TransactionCode and TransactionNumber,
                    // the AssetId and StopId they belong to, and both FromLocationId and
                    // LocationId, so the receiver sees the origin and the location as two values.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ASSET_TRANSACTION_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ASSET_TRANSACTION_RESPONSE:
                        {
                            // FromLocationId and LocationId are copied independently; equal
                            // values, meaning no movement, still serialize normally.
                            AssetTransactionServer objAssetTransactionServer = new AssetTransactionServer
                            {
                                Id = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Active = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].Active,
                                TransactionCode = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].TransactionCode,
                                AssetId = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].AssetId,
                                StopId = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].StopId,
                                TransactionNumber = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].TransactionNumber,
                                FromLocationId = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].FromLocationId,
                                LocationId = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].LocationId,
                                Identifier = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Notes = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].Notes,
                                Updated = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<AssetTransaction>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Notes is free text and may be null; with default settings a null
                            // Notes is written as JSON null, not omitted.
                            return JsonConvert.SerializeObject(objAssetTransactionServer);

                        }
                    // Route rows copy TerritoryId, UserId, StartTime, EndTime and Status.
                    // StartTime and EndTime are copied without checking their order, so an EndTime
                    // earlier than StartTime goes out unchanged.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTE_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ROUTE_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTE_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ROUTE_RESPONSE:
                        {
                            // The element type is Route; nothing in the shown code limits which
                            // routes a list may contain, so the index alone decides which route
                            // row is serialized.
                            RouteServer objRouteServer = new RouteServer
                            {
                                Id = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].Id,
                                TerritoryId = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                UserId = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].UserId,
                                StartTime = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].StartTime,
                                EndTime = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].EndTime,
                                Status = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].Status,
                                Identifier = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Route>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Json.NET's default date handling applies to StartTime and EndTime if
                            // they are DateTime values; no custom format is set here.
                            return JsonConvert.SerializeObject(objRouteServer);

                        }
                    // Driver rows carry Name plus the numbering values InvoicePrefix,
                    // InvoiceSerialNumber and CreditMemoSerialNumber. The serial numbers are
                    // copied as read; this method does not increment or reserve them.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DRIVER_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_DRIVER_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DRIVER_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_DRIVER_RESPONSE:
                        {
                            // The territory branch also copies InvoicePrefix and
                            // InvoiceSerialNumber, from Territory rows. The two branches are
                            // independent, so a prefix sent for a driver and one sent for a
                            // territory may differ.
                            DriverServer objDriverServer = new DriverServer
                            {
                                Id = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Name = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].Name,
                                InvoicePrefix = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].InvoicePrefix,
                                InvoiceSerialNumber = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].InvoiceSerialNumber,
                                CreditMemoSerialNumber = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].CreditMemoSerialNumber,
                                Identifier = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Driver>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // The driver JSON is produced only from this one element; other
                            // drivers in the same list are not consulted, even when they share a
                            // prefix.
                            return JsonConvert.SerializeObject(objDriverServer);

                        }
                    // These OGINVOICES states serialize Invoices rows into InvoicesServer. The
                    // name parts are used as they stand, and the element type is Invoices
                    // regardless of the state prefix. The branch copies both RadiusInvoiceNumber
                    // and ClientInvoiceNumber, separate SalesTerritoryId and DriverTerritoryId,
                    // and the money values CurrentBalance, TotalAmount and BalanceOverdue.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICES_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_OGINVOICES_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICES_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_OGINVOICES_RESPONSE:
                        {
                            // Five dates are copied: TxnDate, DueDate, ConfirmationDate, ShipDate
                            // and Updated. None is checked against another, so a DueDate before
                            // TxnDate serializes as stored.
                            InvoicesServer objInvoicesServer = new InvoicesServer
                            {
                                Id = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].Id,
                                StopId = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].StopId,
                                BillToCustomerId = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].BillToCustomerId,
                                RadiusInvoiceNumber = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].RadiusInvoiceNumber,
                                ClientInvoiceNumber = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].ClientInvoiceNumber,
                                SalesTerritoryId = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].SalesTerritoryId,
                                DriverTerritoryId = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].DriverTerritoryId,
                                ShipMethodId = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].ShipMethodId,
                                InvoiceType = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].InvoiceType,
                                Status = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].Status,
                                CurrentBalance = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].CurrentBalance,
                                TotalAmount = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].TotalAmount,
                                BalanceOverdue = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].BalanceOverdue,
                                TxnDate = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                DueDate = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].DueDate,
                                ConfirmationDate = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].ConfirmationDate,
                                TrackingNumber = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].TrackingNumber,
                                PONumber = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].PONumber,
                                RepNotes = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].RepNotes,
                                ProcessNotes = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].ProcessNotes,
                                Identifier = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                SalesOrderIdentifier = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].SalesOrderIdentifier,
                                Updated = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                ShipDate = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].ShipDate,
                                IsDeleted = ((List<Invoices>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // SalesOrderIdentifier links this invoice to a sales order only by
                            // value; the sales order itself is not nested and is serialized, if at
                            // all, through the sales order states.
                            return JsonConvert.SerializeObject(objInvoicesServer);

                        }
                    // OGINVOICEITEMS states map InvoiceItems rows to InvoiceItemsServer. Each line
                    // carries InvoiceId, ProductId, PackageId, Quantity and SalesOrderQuantity,
                    // Price and LineAmount, PriceCode and InventoryCode, ReferenceItemId, and two
                    // numbering values, LineNumber and RadiusLineNumber.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICEITEMS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_OGINVOICEITEMS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICEITEMS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_OGINVOICEITEMS_RESPONSE:
                        {
                            // LineAmount is copied, not computed. Example: with Quantity 3 and
                            // Price 2.00, the JSON carries whatever LineAmount the row holds, even
                            // if it is not 6.00, because this method does no arithmetic.
                            InvoiceItemsServer objInvoiceItemsServer = new InvoiceItemsServer
                            {
                                Id = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].Id,
                                InvoiceId = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].InvoiceId,
                                ProductId = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                PackageId = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Quantity = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].Quantity,
                                SalesOrderQuantity = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].SalesOrderQuantity,
                                Price = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].Price,
                                LineAmount = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].LineAmount,
                                PriceCode = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].PriceCode,
                                InventoryCode = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].InventoryCode,
                                ReferenceItemId = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].ReferenceItemId,
                                TxnDate = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                LineNumber = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].LineNumber,
                                RadiusLineNumber = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].RadiusLineNumber,
                                Identifier = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                InventorySiteId = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].InventorySiteId,
                                InventorySiteIdentifier = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].InventorySiteIdentifier,
                                InventorySiteRefFullName = ((List<InvoiceItems>)vdcDCRowList)[nIndexUpdateItem].InventorySiteRefFullName,
                            };
                            // The three InventorySite values (Id, Identifier, RefFullName) go out
                            // side by side. The same trio appears in the sales order item, local
                            // sales order item and credit memo line item branches.
                            return JsonConvert.SerializeObject(objInvoiceItemsServer);

                        }
                    // Price override rows copy ProductId, RouteId and StopId, the ApprovalCode,
                    // and both OriginalPrice and EnteredPrice, so the receiver gets both prices
                    // rather than a difference.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRICEOVERRIDE_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_PRICEOVERRIDE_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRICEOVERRIDE_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_PRICEOVERRIDE_RESPONSE:
                        {
                            // ApprovalCode is passed through as the row stores it; this method
                            // neither checks it nor requires it to be present before serializing.
                            PriceOverrideServer objPriceOverrideServer = new PriceOverrideServer
                            {
                                Id = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].Id,
                                ProductId = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                RouteId = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].RouteId,
                                StopId = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].StopId,
                                ApprovalCode = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].ApprovalCode,
                                OriginalPrice = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].OriginalPrice,
                                EnteredPrice = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].EnteredPrice,
                                Updated = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<PriceOverride>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // If OriginalPrice and EnteredPrice are equal, the record still
                            // serializes; whether such a row is worth sending is left to whatever
                            // chose nIndexUpdateItem.
                            return JsonConvert.SerializeObject(objPriceOverrideServer);

                        }
                    // Product catalog rows are pure links, ProductId to CatalogId, with
                    // Identifier, Updated and IsDeleted. A deleted link is sent as a row with
                    // IsDeleted set, through this same branch.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTCATALOG_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_PRODUCTCATALOG_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTCATALOG_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_PRODUCTCATALOG_RESPONSE:
                        {
                            // The element type is ProductCatalog, distinct from both Product and
                            // Catalog, so lists of either of those fail this cast.
                            ProductCatalogServer objProductCatalogServer = new ProductCatalogServer
                            {
                                Id = ((List<ProductCatalog>)vdcDCRowList)[nIndexUpdateItem].Id,
                                ProductId = ((List<ProductCatalog>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                CatalogId = ((List<ProductCatalog>)vdcDCRowList)[nIndexUpdateItem].CatalogId,
                                Identifier = ((List<ProductCatalog>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<ProductCatalog>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<ProductCatalog>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Six values are serialized. Any extra property on
                            // ProductCatalogServer that is not assigned here keeps its value from
                            // construction in the JSON.
                            return JsonConvert.SerializeObject(objProductCatalogServer);

                        }
                    // Product rows copy descriptive fields (Name, AdditionalInfo, Description,
                    // Sku, ManufacturerPartNumber, Weight), type fields (ProductTypeId, ItemType),
                    // image and package links (ProductImageId, InventoryPackageId), and tax and
                    // discount values (TaxRate, SalesTaxCodeRefFullName, DiscountRate,
                    // DiscountRatePercent).
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCT_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_PRODUCT_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCT_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_PRODUCT_RESPONSE:
                        {
                            // DiscountRate and DiscountRatePercent are copied as two separate
                            // values; neither is derived from the other here, so a receiver sees
                            // exactly the pair stored on the row.
                            ProductServer objProductServer = new ProductServer
                            {
                                Id = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Name = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Name,
                                AdditionalInfo = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].AdditionalInfo,
                                ProductTypeId = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].ProductTypeId,
                                Sku = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Sku,
                                ProductImageId = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].ProductImageId,
                                PrefVendorRefFullName = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].PrefVendorRefFullName,
                                Description = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Description,
                                InventoryPackageId = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].InventoryPackageId,
                                Weight = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Weight,
                                Identifier = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                ManufacturerPartNumber = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].ManufacturerPartNumber,
                                IsDeleted = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                DiscountRate = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].DiscountRate,
                                DiscountRatePercent = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].DiscountRatePercent,
                                TaxRate = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].TaxRate,
                                SalesTaxCodeRefFullName = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].SalesTaxCodeRefFullName,
                                ItemType = ((List<Product>)vdcDCRowList)[nIndexUpdateItem].ItemType,
                            };
                            // ProductImageId is sent as an id only; image rows serialize
                            // separately through the product image states that follow.
                            return JsonConvert.SerializeObject(objProductServer);

                        }
                    // Product image rows: the list must be a List<ProductImages> (plural), while
                    // the target is ProductImageServer (singular). A List<ProductImage> or another
                    // element type fails the cast and gives an empty string.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTIMAGE_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_PRODUCTIMAGE_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTIMAGE_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_PRODUCTIMAGE_RESPONSE:
                        {
                            // FileName, Description and FolderMainId are the image's own values;
                            // no file content is read or embedded, so the JSON stays the size of
                            // these values.
                            ProductImageServer objProductImageServer = new ProductImageServer
                            {
                                Id = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].Id,
                                FileName = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].FileName,
                                Description = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].Description,
                                FolderMainId = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].FolderMainId,
                                Identifier = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<ProductImages>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // The image JSON carries metadata only. Whatever transfers the file
                            // itself lies outside this method.
                            return JsonConvert.SerializeObject(objProductImageServer);

                        }
                    // Sales call rows copy TypeCode, CustomerId and TerritoryId with Identifier
                    // and IsDeleted. This is the only record branch that copies no Updated value,
                    // so SalesCallsServer.Updated, if it exists, keeps its value from
                    // construction.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESCALLS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SALESCALLS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESCALLS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SALESCALLS_RESPONSE:
                        {
                            // The element type is SalesCalls (plural). SalesCallId values
                            // elsewhere, such as on order guide items, scheduled calls, route
                            // order rows and local sales orders, refer to these rows by value
                            // only.
                            SalesCallsServer objSalesCallsServer = new SalesCallsServer
                            {
                                Id = ((List<SalesCalls>)vdcDCRowList)[nIndexUpdateItem].Id,
                                TypeCode = ((List<SalesCalls>)vdcDCRowList)[nIndexUpdateItem].TypeCode,
                                CustomerId = ((List<SalesCalls>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                TerritoryId = ((List<SalesCalls>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                Identifier = ((List<SalesCalls>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                IsDeleted = ((List<SalesCalls>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Six values at most come from the row; the JSON may hold more keys if
                            // SalesCallsServer declares properties this initializer does not set.
                            return JsonConvert.SerializeObject(objSalesCallsServer);

                        }
                    // Scheduled call rows copy RotationDay, RotationWeek, RouteSequence and
                    // SalesCallId. The rotation values are passed as stored, with no range check
                    // on day or week numbers.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SCHEDULEDCALLS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SCHEDULEDCALLS_RESPONSE:
                        {
                            // RouteSequence is copied here as well as in the route order branch
                            // below; the two are separate rows and are not reconciled by this
                            // method.
                            ScheduledCallsServer objScheduledCallsServer = new ScheduledCallsServer
                            {
                                Id = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].Id,
                                RotationDay = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].RotationDay,
                                RotationWeek = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].RotationWeek,
                                RouteSequence = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].RouteSequence,
                                SalesCallId = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].SalesCallId,
                                Identifier = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<ScheduledCalls>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // The element type is ScheduledCalls; only the element at
                            // nIndexUpdateItem is serialized, so the order of a route's calls is
                            // not carried in one JSON string.
                            return JsonConvert.SerializeObject(objScheduledCallsServer);

                        }
                    // ROUTEORDER_AI_LOG states map RouteOrderAILog rows to RouteOrderAILogServer,
                    // copying RouteSequence, SalesCallId and RouteId. The name parts are used as
                    // they stand.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ROUTEORDER_AI_LOG_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ROUTEORDER_AI_LOG_RESPONSE:
                        {
                            // Unlike the scheduled call branch, this one carries RouteId and no
                            // Identifier; only the six listed values come from the row.
                            RouteOrderAILogServer objRouteOrderAILogServer = new RouteOrderAILogServer
                            {
                                Id = ((List<RouteOrderAILog>)vdcDCRowList)[nIndexUpdateItem].Id,
                                RouteSequence = ((List<RouteOrderAILog>)vdcDCRowList)[nIndexUpdateItem].RouteSequence,
                                SalesCallId = ((List<RouteOrderAILog>)vdcDCRowList)[nIndexUpdateItem].SalesCallId,
                                RouteId = ((List<RouteOrderAILog>)vdcDCRowList)[nIndexUpdateItem].RouteId,
                                Updated = ((List<RouteOrderAILog>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<RouteOrderAILog>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // The sequence value is sent as stored, so two log rows with the same
                            // RouteId and RouteSequence both serialize without a conflict being
                            // raised here.
                            return JsonConvert.SerializeObject(objRouteOrderAILogServer);

                        }
                    // Order processing log rows copy Status, EventCode, EventTime and Notes.
                    // EventTime and Updated are two separate values, and both are sent.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_ORDERPROCESSINGLOG_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_ORDERPROCESSINGLOG_RESPONSE:
                        {
                            // Status and EventCode are assigned directly, without the (int) casts
                            // used in the sales order branch, so their JSON form follows the types
                            // declared on OrderProcessingLogServer.
                            OrderProcessingLogServer objOrderProcessingLogServer = new OrderProcessingLogServer
                            {
                                Id = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Status = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].Status,
                                EventCode = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].EventCode,
                                EventTime = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].EventTime,
                                Notes = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].Notes,
                                Identifier = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<OrderProcessingLog>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Nothing in this branch names the order the log belongs to. Only the
                            // values listed above are copied.
                            return JsonConvert.SerializeObject(objOrderProcessingLogServer);

                        }
                    // SALESORDERITEMLOCALMERGED rows carry SalesOrderId and SalesOrderMergedId
                    // together, along with ProductId, PackageId, Quantity, Price, Notes, TxnDate,
                    // ConfirmationDate, TerritoryId and CustomerId. Both order ids are copied as
                    // stored, so the receiver sees the link between them.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERITEMLOCALMERGED_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERITEMLOCALMERGED_RESPONSE:
                        {
                            // The element type is SalesOrderItemLocalMerged, distinct from
                            // SalesOrderItemLocal; the two lists are not interchangeable in this
                            // cast despite their similar names.
                            SalesOrderItemLocalMergedServer objSalesOrderItemLocalMergedServer = new SalesOrderItemLocalMergedServer
                            {
                                Id = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].Id,
                                SalesOrderId = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].SalesOrderId,
                                ProductId = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                PackageId = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Quantity = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].Quantity,
                                Price = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].Price,
                                TxnDate = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                SalesOrderMergedId = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].SalesOrderMergedId,
                                Notes = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].Notes,
                                Updated = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                ConfirmationDate = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].ConfirmationDate,
                                TerritoryId = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                CustomerId = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                IsDeleted = ((List<SalesOrderItemLocalMerged>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // TerritoryId and CustomerId sit on the item itself here, so the JSON
                            // for a merged item can be read without the parent order's JSON.
                            return JsonConvert.SerializeObject(objSalesOrderItemLocalMergedServer);

                        }
                    // Local sales order rows copy more fields than the SalesOrder branch further
                    // down, including RouteId, SalesCallId, OriginalSalesOrderId, TotalAmount,
                    // IsPrinted and two insertion values, Inserted and lInserted. Status is
                    // assigned with no cast here, unlike the (int) cast in the SalesOrder branch.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERLOCAL_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERLOCAL_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERLOCAL_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERLOCAL_RESPONSE:
                        {
                            // Inserted and lInserted are both copied, each as its own value; the
                            // names stand as declared, and this code does not convert one into the
                            // other.
                            SalesOrderLocalServer objSalesOrderLocalServer = new SalesOrderLocalServer
                            {
                                Id = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CustomerId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                TerritoryId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                SalesTerritoryId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].SalesTerritoryId,
                                RadiusOrderNumber = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].RadiusOrderNumber,
                                PONumber = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].PONumber,
                                RepNotes = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].RepNotes,
                                Status = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].Status,
                                ClientOrderNumber = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].ClientOrderNumber,
                                ShipDate = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].ShipDate,
                                ShipMethodId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].ShipMethodId,
                                SubmittedShipDate = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].SubmittedShipDate,
                                ProcessNotes = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].ProcessNotes,
                                TxnDate = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                ConfirmationDate = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].ConfirmationDate,
                                SubmittedShipMethodId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].SubmittedShipMethodId,
                                TotalAmount = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].TotalAmount,
                                SalesCallId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].SalesCallId,
                                OriginalSalesOrderId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].OriginalSalesOrderId,
                                RouteId = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].RouteId,
                                Identifier = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                Inserted = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].Inserted,
                                lInserted = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].lInserted,
                                IsDeleted = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                IsPrinted = ((List<SalesOrderLocal>)vdcDCRowList)[nIndexUpdateItem].IsPrinted,
                            };
                            // TotalAmount is copied, not summed from item rows; the local items
                            // serialize separately through the next group of states.
                            return JsonConvert.SerializeObject(objSalesOrderLocalServer);

                        }
                    // Local sales order item rows are the largest block in the method. Besides
                    // quantity and price fields, they carry expected, found, delivered, requested
                    // and approved pairs (QuantityExpected and QuantityFound, QtyDelivered and
                    // PriceDelivery, QtyRequest and PriceRequest, QtyApproved and PriceApproved),
                    // the flags IsSent, IsRequired and IsApproved, and picking and back-order
                    // values.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERITEMLOCAL_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERITEMLOCAL_RESPONSE:
                        {
                            // No field here is computed. Example: a row with SubmittedQuantity 5
                            // and PickedQuantity 4 sends both numbers, and BackOrderQty is
                            // whatever the row stores, not 5 minus 4. Each of the 44 assignments
                            // re-casts and re-indexes the list.
                            SalesOrderItemLocalServer objSalesOrderItemLocalServer = new SalesOrderItemLocalServer
                            {
                                Id = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Id,
                                SalesOrderId = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].SalesOrderId,
                                OriginalOrderGuideId = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].OriginalOrderGuideId,
                                RadiusLineNumber = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].RadiusLineNumber,
                                ClientLineNumber = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].ClientLineNumber,
                                ProductId = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                PackageId = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Quantity = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Quantity,
                                PriceListId = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PriceListId,
                                Price = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Price,
                                RepNotes = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].RepNotes,
                                ProcessNotes = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].ProcessNotes,
                                SubmittedQuantity = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].SubmittedQuantity,
                                SubmittedPrice = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].SubmittedPrice,
                                ReturnPrice = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].ReturnPrice,
                                QuantityExpected = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].QuantityExpected,
                                QuantityFound = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].QuantityFound,
                                TxnDate = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                Identifier = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                Inserted = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Inserted,
                                lInserted = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].lInserted,
                                Status = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].Status,
                                IsDeleted = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                IsSent = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].IsSent,
                                IsRequired = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].IsRequired,
                                IsApproved = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].IsApproved,
                                QtyDelivered = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].QtyDelivered,
                                PriceExpected = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PriceExpected,
                                PriceFound = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PriceFound,
                                PriceDelivery = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PriceDelivery,
                                QtyRequest = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].QtyRequest,
                                PriceRequest = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PriceRequest,
                                QtyApproved = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].QtyApproved,
                                PriceApproved = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PriceApproved,
                                TruckQuantityNotes = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].TruckQuantityNotes,
                                DeliveryQuantityNotes = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].DeliveryQuantityNotes,
                                DeliveryPriceNotes = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].DeliveryPriceNotes,
                                PickerNote = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PickerNote,
                                PickedQuantity = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].PickedQuantity,
                                BackOrderQty = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].BackOrderQty,
                                InventorySiteId = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].InventorySiteId,
                                InventorySiteIdentifier = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].InventorySiteIdentifier,
                                InventorySiteRefFullName = ((List<SalesOrderItemLocal>)vdcDCRowList)[nIndexUpdateItem].InventorySiteRefFullName,
                            };
                            // A change to SalesOrderItemLocal that renames one of these properties
                            // must be mirrored here, or the build fails on that line. A new
                            // property reaches the JSON only once it is assigned above.
                            return JsonConvert.SerializeObject(objSalesOrderItemLocalServer);

                        }
                    // Sales order rows. Options and Status are cast to int explicitly, so
                    // SalesOrderServer receives integers whatever convertible type the SalesOrder
                    // properties have, and the JSON carries numbers for them. Stage and OrdType
                    // are assigned without a cast.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDER_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDER_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDER_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDER_RESPONSE:
                        {
                            // If Options or Status were an enum on SalesOrder, the (int) cast
                            // sends its numeric value. Example: a member whose underlying value is
                            // 2 goes out as 2, not as its name. Removing the cast changes the type
                            // check at compile time, not this behaviour at run time.
                            SalesOrderServer objSalesOrderServer = new SalesOrderServer
                            {
                                Id = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CustomerId = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                TerritoryId = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                RadiusOrderNumber = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].RadiusOrderNumber,
                                PONumber = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].PONumber,
                                Options = (int)((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].Options,
                                RepNotes = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].RepNotes,
                                Status = (int)((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].Status,
                                ClientOrderNumber = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].ClientOrderNumber,
                                ShipDate = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].ShipDate,
                                ShipMethodId = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].ShipMethodId,
                                SubmittedShipDate = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].SubmittedShipDate,
                                ProcessNotes = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].ProcessNotes,
                                TxnDate = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                ConfirmationDate = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].ConfirmationDate,
                                SubmittedShipMethodId = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].SubmittedShipMethodId,
                                Identifier = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                Stage = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].Stage,
                                OrdType = ((List<SalesOrder>)vdcDCRowList)[nIndexUpdateItem].OrdType,
                            };
                            // This branch has no TotalAmount, RouteId or SalesCallId, unlike the
                            // local sales order branch, so the two order shapes differ in the JSON
                            // the receiver gets.
                            return JsonConvert.SerializeObject(objSalesOrderServer);

                        }
                    // Sales order item rows copy quantity and price values, SubmittedQuantity and
                    // SubmittedPrice, PickedQuantity, BackOrderQty with the note property
                    // BackQtyResposeNote (spelled that way on both types), and Total, followed by
                    // the three InventorySite values.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_SALESORDERITEMS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_SALESORDERITEMS_RESPONSE:
                        {
                            // Total is copied from the row as stored; this method does not
                            // multiply Quantity by Price to check it.
                            SalesOrderItemServer objSalesOrderItemServer = new SalesOrderItemServer
                            {
                                Id = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].Id,
                                SalesOrderId = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].SalesOrderId,
                                RadiusLineNumber = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].RadiusLineNumber,
                                ClientLineNumber = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].ClientLineNumber,
                                ProductId = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                PackageId = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Quantity = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].Quantity,
                                PriceListId = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].PriceListId,
                                Price = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].Price,
                                RepNotes = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].RepNotes,
                                ProcessNotes = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].ProcessNotes,
                                SubmittedQuantity = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].SubmittedQuantity,
                                SubmittedPrice = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].SubmittedPrice,
                                TxnDate = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                Identifier = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                PickedQuantity = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].PickedQuantity,
                                BackQtyResposeNote = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].BackQtyResposeNote,
                                BackOrderQty = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].BackOrderQty,
                                Total = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].Total,
                                InventorySiteId = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].InventorySiteId,
                                InventorySiteRefFullName = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].InventorySiteRefFullName,
                                InventorySiteIdentifier = ((List<SalesOrderItem>)vdcDCRowList)[nIndexUpdateItem].InventorySiteIdentifier,
                            };
                            // The item is serialized on its own; its parent sales order appears
                            // only as the SalesOrderId value.
                            return JsonConvert.SerializeObject(objSalesOrderItemServer);

                        }
                    // Stop rows copy RouteId, CustomerId, DriverId, SalesOrderId and InvoiceId, so
                    // one stop's JSON links several other records by id, along with StartTime,
                    // EndTime, Notes and Status.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_STOPS_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_STOPS_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_STOPS_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_STOPS_RESPONSE:
                        {
                            // SalesOrderId and InvoiceId are copied even when one of them is unset
                            // on the row; with default settings, a null value of either is written
                            // as JSON null.
                            StopServer objStopServer = new StopServer
                            {
                                Id = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].Id,
                                RouteId = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].RouteId,
                                CustomerId = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                DriverId = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].DriverId,
                                SalesOrderId = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].SalesOrderId,
                                StartTime = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].StartTime,
                                EndTime = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].EndTime,
                                Notes = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].Notes,
                                Status = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].Status,
                                Identifier = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                InvoiceId = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].InvoiceId,
                                IsDeleted = ((List<Stop>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // As elsewhere, this is one stop per call. The stops of a route are
                            // not gathered into a single string.
                            return JsonConvert.SerializeObject(objStopServer);

                        }
                    // Customer price list rows copy CustomerId, TerritoryId, PriceListId,
                    // ProductId, PackageId and Price with Identifier and Updated. This is the only
                    // record branch that copies no IsDeleted value.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CUSTOMERPRICELIST_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CUSTOMERPRICELIST_RESPONSE:
                        {
                            // Because IsDeleted is not assigned here, any IsDeleted on
                            // CustomerPriceListServer keeps its value from construction, so this
                            // JSON never reflects a deleted flag from the source row.
                            CustomerPriceListServer objCustomerPriceListServer = new CustomerPriceListServer
                            {
                                Id = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CustomerId = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                TerritoryId = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].TerritoryId,
                                PriceListId = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].PriceListId,
                                ProductId = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                Price = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].Price,
                                PackageId = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                Identifier = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Updated = ((List<CustomerPriceList>)vdcDCRowList)[nIndexUpdateItem].Updated,
                            };
                            // Price is passed as stored, with no lookup in the price list named by
                            // PriceListId.
                            return JsonConvert.SerializeObject(objCustomerPriceListServer);

                        }
                    // Credit memo rows copy both ClientMemoNumber and RadiusMemoNumber, the
                    // PONumber, TotalAmount, ShipDate, TxnDate, ShipMethodId, Status, TermsId and
                    // SalesRepId, plus Updated and IsDeleted.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMO_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CREDITMEMO_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMO_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CREDITMEMO_RESPONSE:
                        {
                            // TermsId and SalesRepId come after IsDeleted in the initializer; that
                            // order has no effect on the output, whose key order follows
                            // CreditMemoServer.
                            CreditMemoServer objCreditMemoServer = new CreditMemoServer
                            {
                                Id = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CustomerId = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].CustomerId,
                                ClientMemoNumber = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].ClientMemoNumber,
                                PONumber = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].PONumber,
                                TotalAmount = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].TotalAmount,
                                ShipDate = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].ShipDate,
                                TxnDate = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                ShipMethodId = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].ShipMethodId,
                                RadiusMemoNumber = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].RadiusMemoNumber,
                                Status = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].Status,
                                Updated = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                TermsId = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].TermsId,
                                SalesRepId = ((List<CreditMemo>)vdcDCRowList)[nIndexUpdateItem].SalesRepId,
                            };
                            // TotalAmount is not recalculated from line items, which serialize
                            // separately through the credit memo line item states below.
                            return JsonConvert.SerializeObject(objCreditMemoServer);

                        }
                    // Credit memo line item rows carry CreditMemoId, ProductId, PackageId, three
                    // item values (ItemQuantity, ItemRate, ItemAmount) and a separate Price with
                    // PriceListId, plus TxnDate, CreditMemoNotes, Status and the three
                    // InventorySite values.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_CREDITMEMOLINEITEM_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_CREDITMEMOLINEITEM_RESPONSE:
                        {
                            // ItemAmount is copied, not computed. Example: ItemQuantity 2 and
                            // ItemRate 3.50 do not make this code produce 7.00; the JSON holds
                            // whatever ItemAmount the row has. Price and ItemRate are also sent
                            // side by side without comparison.
                            CreditMemoLineItemServer objCreditMemoLineItemServer = new CreditMemoLineItemServer
                            {
                                Id = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].Id,
                                CreditMemoId = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].CreditMemoId,
                                ProductId = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].ProductId,
                                PackageId = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].PackageId,
                                ItemQuantity = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].ItemQuantity,
                                ItemRate = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].ItemRate,
                                ItemAmount = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].ItemAmount,
                                Price = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].Price,
                                PriceListId = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].PriceListId,
                                TxnDate = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].TxnDate,
                                CreditMemoNotes = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].CreditMemoNotes,
                                Identifier = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Status = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].Status,
                                Updated = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                                InventorySiteId = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].InventorySiteId,
                                InventorySiteIdentifier = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].InventorySiteIdentifier,
                                InventorySiteRefFullName = ((List<CreditMemoLineItem>)vdcDCRowList)[nIndexUpdateItem].InventorySiteRefFullName,
                            };
                            // The line item's only link to its memo is the CreditMemoId value; the
                            // memo itself is not nested here.
                            return JsonConvert.SerializeObject(objCreditMemoLineItemServer);

                        }
                    // Territory rows copy Identifier, Name, Description, InvoicePrefix and
                    // InvoiceSerialNumber with Updated and IsDeleted. The serial number is sent as
                    // read and is not advanced by this method.
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_TERRITORY_SEND:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_SEND_TERRITORY_REQUEST:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_TERRITORY_READ:
                    case UpdateServerStateEnum.UPDATESERVER_STATE.UPDATESERVER_READ_TERRITORY_RESPONSE:
                        {
                            // This is the last record branch. A new record type needs its own four
                            // labels and a block of the same form placed before default; otherwise
                            // its states fall to default and give an empty string.
                            TerritoryServer objTerritoryServer = new TerritoryServer
                            {
                                Id = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].Id,
                                Identifier = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].Identifier,
                                Name = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].Name,
                                Description = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].Description,
                                InvoicePrefix = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].InvoicePrefix,
                                InvoiceSerialNumber = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].InvoiceSerialNumber,
                                Updated = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].Updated,
                                IsDeleted = ((List<Territory>)vdcDCRowList)[nIndexUpdateItem].IsDeleted,
                            };
                            // Like every branch, the serialized result reflects the row at the
                            // moment of the call; later changes to the same list element are not
                            // seen unless the method is called again.
                            return JsonConvert.SerializeObject(objTerritoryServer);

                        }
                    // States with no label above, including integers that match no named member,
                    // leave the switch without an exception and reach the final return. An enum
                    // member added without a matching case therefore produces an empty string, not
                    // an error.
                    default:
                        break;

                }
            }
            catch (Exception ex)
            {
                // Only ex.Message goes to the logger, after the class name and a format string
                // with a {0} placeholder. The exception type and stack trace are not passed in
                // this call, so a bad cast and a bad index can be told apart only by their message
                // text.
                GalreNix.Logger.LogErrorOnly("UpdateServerStateEnum", "StateObjectToJSON Exception: {0}", ex.Message);
            }

            // Reached from default or after a caught exception. This path returns an empty string,
            // not null, so a caller that tests for an empty result covers every failure path of
            // this method, and the token states too.
            return "";

        }//StateObjectToJSON ends here





    }

}
