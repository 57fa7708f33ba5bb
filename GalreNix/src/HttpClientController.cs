/*
 * Replaces locally stored rows of one named table with rows received as JSON text, and records how
 * many arrived. ModifiedDate_Reset picks a branch by table name and deserializes the text into a
 * list of that table's record type. In every branch but SalesOrderOptions, it then quotes each
 * record's Id with QuoteSqlValue, runs ConvertManyDates on the list, deletes matching local rows
 * whose Editted column is 0, saves the whole list and passes a label and the item count to
 * SetRadiusSyncStatusLocal. The DB handles are static members of MainDefinitions or MainLib,
 * shared with the rest of the program. Nothing runs without a connection, and exceptions are
 * logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreNix;

namespace GalreNix
{
    public partial class HttpClientController
    {
        /// <summary>
        /// Turns a value into a single-quoted SQL string literal for the Delete statements built
        /// below. Convert.ToString gives the value's text, and each single quote inside it is
        /// doubled, which is how SQL writes a quote inside a quoted literal. Example: the text ab'c
        /// becomes 'ab''c', and an Id of 42 becomes '42', so numeric and text Ids alike reach the
        /// In lists as quoted literals.
        /// </summary>
        private static string QuoteSqlValue(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Reloads one table. target_table selects the case by exact, case-sensitive match, as a C#
        /// string switch does. data must hold a JSON array of that table's records, and msg is
        /// handed unchanged to SetRadiusSyncStatusLocal. Nothing is returned. An unknown table
        /// name, JSON null, an empty array or a missing connection all end without any database
        /// call. Exceptions from parsing, deleting or saving are caught and logged, so a caller
        /// sees the same outcome whether the reload worked or not.
        /// </summary>
        public static void ModifiedDate_Reset(string target_table, string data, string msg = "")
        {
            // The connection check comes before parsing, so with no connection the data is never
            // deserialized and no status is recorded.
            if (Radius360XGlobal.IsConnection())
            {
                // One try covers the whole switch. The first exception stops the current branch at
                // the step that threw, and the steps already run before it, such as the Delete,
                // are not undone by this method.
                try
                {
                    // Each case section declares its list variable directly in the switch block,
                    // where all sections share one scope, so every list needs a distinct name.
                    // strIds and strIn sit inside the if braces and so can repeat from case to
                    // case. A target_table with no matching case leaves the switch without doing
                    // anything.
                    switch (target_table)
                    {
                        #region AccountInventory
                        // Deserializes the array into AccountInventory records. Malformed JSON
                        // makes JsonConvert throw, which lands in the catch at the end. JSON
                        // members the type does not declare are ignored and missing ones keep
                        // their defaults, which is Newtonsoft's default handling.
                        case "AccountInventory":
                            List<AccountInventory> AccountInventoryItems = null;
                            AccountInventoryItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<AccountInventory>>(data);
                            // The guard skips every later step, including the status report, when
                            // the text was JSON null or an empty array. An empty batch therefore
                            // never builds a Delete with an empty In list.
                            if (AccountInventoryItems != null && AccountInventoryItems.Count > 0)
                            {
                                // The array is sized to the item count and the loop fills slot i
                                // from item i, so strIds lines up one-to-one with the list and has
                                // no empty slots.
                                string[] strIds = new string[AccountInventoryItems.Count];
                                for (int i = 0; i < AccountInventoryItems.Count; i++)
                                {
                                    // Ids 5, 7 and 9 give strIds entries '5', '7' and '9', quotes
                                    // included.
                                    strIds[i] = QuoteSqlValue(AccountInventoryItems[i].Id);
                                }
                                // ConvertManyDates runs on the same list objects that are passed
                                // to SaveManyItems below, so whatever it changes on them is what
                                // gets stored.
                                MainDefinitions.AccountInventoryDB.ConvertManyDates(AccountInventoryItems);

                                // With the Ids above this becomes: Delete from AccountInventory
                                // where Id In ('5','7','9') AND Editted = 0; Local rows with those
                                // Ids whose Editted is not 0 stay, as do rows whose Ids are not in
                                // the batch.
                                string strIn = "Delete from AccountInventory where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.AccountInventoryDB.ExecuteNonQuery(strIn);

                                // The whole list is saved, including records whose Id matched a
                                // row that the Delete kept because its Editted was not 0. The
                                // false argument is passed as is.
                                MainDefinitions.AccountInventoryDB.SaveManyItems(AccountInventoryItems,false);
                                // Reports the number of records received, not the number of rows
                                // deleted or saved; three records report 3.
                                SetRadiusSyncStatusLocal("AccountInventory", AccountInventoryItems.Count, msg);
                            }
                            break;
                        #endregion AccountInventory
                        #region Address
                        // Same sequence as AccountInventory for the Address table. The case key is
                        // the singular table name, while the status label further down is the
                        // plural Addresses.
                        case "Address":
                            List<Address> AddressItems = null;
                            AddressItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Address>>(data);
                            if (AddressItems != null && AddressItems.Count > 0)
                            {
                                string[] strIds = new string[AddressItems.Count];
                                for (int i = 0; i < AddressItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(AddressItems[i].Id);
                                }
                                MainDefinitions.AddressDB.ConvertManyDates(AddressItems);

                                // For a single item with Id 12 this reads: Delete from Address
                                // where Id In ('12') AND Editted = 0; string.Join adds no comma
                                // when there is only one element.
                                string strIn = "Delete from Address where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.AddressDB.ExecuteNonQuery(strIn);

                                // The Delete must come before this save. A Delete run afterwards,
                                // with the same Id list, could remove just-saved rows whose
                                // Editted is 0.
                                MainDefinitions.AddressDB.SaveManyItems(AddressItems, false);
                                // The label Addresses matches neither the case key nor the table
                                // name, so anything keyed on the status label must use this plural
                                // spelling.
                                SetRadiusSyncStatusLocal("Addresses", AddressItems.Count, msg);
                            }
                            break;
                        #endregion Address
                        #region Allocation
                        // Allocation rows follow the same parse, quote, convert, delete, save and
                        // report order through AllocationDB on MainDefinitions.
                        case "Allocation":
                            List<Allocation> AllocationItems = null;
                            AllocationItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Allocation>>(data);
                            if (AllocationItems != null && AllocationItems.Count > 0)
                            {
                                string[] strIds = new string[AllocationItems.Count];
                                for (int i = 0; i < AllocationItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(AllocationItems[i].Id);
                                }
                                MainDefinitions.AllocationDB.ConvertManyDates(AllocationItems);

                                // Ids 1 and 2 give: Delete from Allocation where Id In ('1','2')
                                // AND Editted = 0;
                                string strIn = "Delete from Allocation where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.AllocationDB.ExecuteNonQuery(strIn);

                                MainDefinitions.AllocationDB.SaveManyItems(AllocationItems, false);
                                // The label is the plural Allocations, and the count is
                                // AllocationItems.Count, so two items report 2.
                                SetRadiusSyncStatusLocal("Allocations", AllocationItems.Count, msg);
                            }
                            break;
                        #endregion Allocation
                        #region PriceListItems
                        // The case key, record type, table and label all use the single name
                        // PriceListItems.
                        case "PriceListItems":
                            List<PriceListItems> PriceListItemsItems = null;
                            PriceListItemsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PriceListItems>>(data);
                            if (PriceListItemsItems != null && PriceListItemsItems.Count > 0)
                            {
                                string[] strIds = new string[PriceListItemsItems.Count];
                                for (int i = 0; i < PriceListItemsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(PriceListItemsItems[i].Id);
                                }
                                MainDefinitions.PriceListItemsDB.ConvertManyDates(PriceListItemsItems);

                                // Because of QuoteSqlValue, an Id holding a quote, such as a'b, is
                                // written as 'a''b' inside the In list, so its quote cannot end
                                // the literal early and break the list's commas and parentheses.
                                string strIn = "Delete from PriceListItems where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.PriceListItemsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.PriceListItemsDB.SaveManyItems(PriceListItemsItems, false);
                                // Reported even if every matching local row had Editted not 0 and
                                // so survived the Delete; the count always comes from the parsed
                                // list.
                                SetRadiusSyncStatusLocal("PriceListItems", PriceListItemsItems.Count, msg);
                            }
                            break;
                        #endregion PriceListItems
                        #region Product
                        // Product records go through ProductDB on MainDefinitions; key, type and
                        // table are all Product.
                        case "Product":
                            List<Product> ProductItems = null;
                            ProductItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Product>>(data);
                            if (ProductItems != null && ProductItems.Count > 0)
                            {
                                string[] strIds = new string[ProductItems.Count];
                                for (int i = 0; i < ProductItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductItems[i].Id);
                                }
                                MainDefinitions.ProductDB.ConvertManyDates(ProductItems);

                                // Ids p1, p2 and p3 give: Delete from Product where Id In
                                // ('p1','p2','p3') AND Editted = 0;
                                string strIn = "Delete from Product where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductDB.SaveManyItems(ProductItems, false);
                                // The label here is the plural Products, unlike the singular case
                                // key.
                                SetRadiusSyncStatusLocal("Products", ProductItems.Count, msg);
                            }
                            break;
                        #endregion Product
                        #region PriceLists
                        // PriceLists uses one name for case key, record type, table and label.
                        case "PriceLists":
                            List<PriceLists> PriceListsItems = null;
                            PriceListsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PriceLists>>(data);
                            if (PriceListsItems != null && PriceListsItems.Count > 0)
                            {
                                string[] strIds = new string[PriceListsItems.Count];
                                for (int i = 0; i < PriceListsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(PriceListsItems[i].Id);
                                }
                                MainDefinitions.PriceListsDB.ConvertManyDates(PriceListsItems);

                                // Rows in PriceLists with Editted not 0 are outside this Delete's
                                // reach, even when their Id appears in the incoming batch.
                                string strIn = "Delete from PriceLists where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.PriceListsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.PriceListsDB.SaveManyItems(PriceListsItems, false);
                                // msg is handed through unchanged, as it is in every branch.
                                SetRadiusSyncStatusLocal("PriceLists", PriceListsItems.Count, msg);
                            }
                            break;
                        #endregion PriceLists
                        #region Driver
                        // Driver records follow the shared sequence through DriverDB; the label
                        // stays singular as Driver.
                        case "Driver":
                            List<Driver> DriverItems = null;
                            DriverItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Driver>>(data);
                            if (DriverItems != null && DriverItems.Count > 0)
                            {
                                string[] strIds = new string[DriverItems.Count];
                                for (int i = 0; i < DriverItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(DriverItems[i].Id);
                                }
                                MainDefinitions.DriverDB.ConvertManyDates(DriverItems);

                                // Four Ids 10, 11, 12 and 13 produce an In list of four quoted
                                // literals separated by three commas.
                                string strIn = "Delete from Driver where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.DriverDB.ExecuteNonQuery(strIn);

                                MainDefinitions.DriverDB.SaveManyItems(DriverItems, false);
                                // The count comes from DriverItems.Count after deserialization,
                                // not from any database result.
                                SetRadiusSyncStatusLocal("Driver", DriverItems.Count, msg);
                            }
                            break;
                        #endregion Driver
                        #region CollectionTypes
                        // CollectionTypes uses the same name for key, type, table and label.
                        case "CollectionTypes":
                            List<CollectionTypes> CollectionTypesItems = null;
                            CollectionTypesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CollectionTypes>>(data);
                            if (CollectionTypesItems != null && CollectionTypesItems.Count > 0)
                            {
                                string[] strIds = new string[CollectionTypesItems.Count];
                                for (int i = 0; i < CollectionTypesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CollectionTypesItems[i].Id);
                                }
                                MainDefinitions.CollectionTypesDB.ConvertManyDates(CollectionTypesItems);

                                // Only rows whose Id is in this batch and whose Editted is 0 are
                                // removed from CollectionTypes before the save.
                                string strIn = "Delete from CollectionTypes where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CollectionTypesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CollectionTypesDB.SaveManyItems(CollectionTypesItems, false);
                                // A batch of one reports 1; an empty batch never reaches this
                                // call.
                                SetRadiusSyncStatusLocal("CollectionTypes", CollectionTypesItems.Count, msg);
                            }
                            break;
                        #endregion CollectionTypes
                        #region InventoryCodes
                        // InventoryCodes records are handled through InventoryCodesDB with the
                        // shared sequence.
                        case "InventoryCodes":
                            List<InventoryCodes> InventoryCodesItems = null;
                            InventoryCodesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InventoryCodes>>(data);
                            if (InventoryCodesItems != null && InventoryCodesItems.Count > 0)
                            {
                                string[] strIds = new string[InventoryCodesItems.Count];
                                for (int i = 0; i < InventoryCodesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(InventoryCodesItems[i].Id);
                                }
                                // The date step runs after the Ids are quoted, so any change it
                                // makes to a record cannot alter the Delete's In list, which is
                                // already built from the original Id values.
                                MainDefinitions.InventoryCodesDB.ConvertManyDates(InventoryCodesItems);

                                // Ids 100 and 200 give: Delete from InventoryCodes where Id In
                                // ('100','200') AND Editted = 0;
                                string strIn = "Delete from InventoryCodes where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.InventoryCodesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.InventoryCodesDB.SaveManyItems(InventoryCodesItems, false);
                                SetRadiusSyncStatusLocal("InventoryCodes", InventoryCodesItems.Count, msg);
                            }
                            break;
                        #endregion InventoryCodes
                        #region Packages
                        // Packages uses one name for case key, record type, table and label.
                        case "Packages":
                            List<Packages> PackagesItems = null;
                            PackagesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Packages>>(data);
                            if (PackagesItems != null && PackagesItems.Count > 0)
                            {
                                string[] strIds = new string[PackagesItems.Count];
                                for (int i = 0; i < PackagesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(PackagesItems[i].Id);
                                }
                                MainDefinitions.PackagesDB.ConvertManyDates(PackagesItems);

                                // Rows of Packages with other Ids are not touched here; this is a
                                // targeted replace, not a full table clear.
                                string strIn = "Delete from Packages where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.PackagesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.PackagesDB.SaveManyItems(PackagesItems, false);
                                // The status label Packages matches the case key.
                                SetRadiusSyncStatusLocal("Packages", PackagesItems.Count, msg);
                            }
                            break;
                        #endregion Packages
                        #region ProductTypes
                        // ProductTypes records are deserialized, quoted, converted, deleted where
                        // unedited, saved and reported.
                        case "ProductTypes":
                            List<ProductTypes> ProductTypesItems = null;
                            ProductTypesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductTypes>>(data);
                            if (ProductTypesItems != null && ProductTypesItems.Count > 0)
                            {
                                string[] strIds = new string[ProductTypesItems.Count];
                                for (int i = 0; i < ProductTypesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductTypesItems[i].Id);
                                }
                                MainDefinitions.ProductTypesDB.ConvertManyDates(ProductTypesItems);

                                // An Id given twice in the batch appears twice in the In list; SQL
                                // In treats the repeat as the same match.
                                string strIn = "Delete from ProductTypes where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductTypesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductTypesDB.SaveManyItems(ProductTypesItems, false);
                                // The reported count includes any repeated records, since it is
                                // the raw list size.
                                SetRadiusSyncStatusLocal("ProductTypes", ProductTypesItems.Count, msg);
                            }
                            break;
                        #endregion ProductTypes
                        #region SalesCalls
                        // SalesCalls follows the shared sequence through SalesCallsDB on
                        // MainDefinitions.
                        case "SalesCalls":
                            List<SalesCalls> SalesCallsItems = null;
                            SalesCallsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesCalls>>(data);
                            if (SalesCallsItems != null && SalesCallsItems.Count > 0)
                            {
                                string[] strIds = new string[SalesCallsItems.Count];
                                for (int i = 0; i < SalesCallsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SalesCallsItems[i].Id);
                                }
                                MainDefinitions.SalesCallsDB.ConvertManyDates(SalesCallsItems);

                                // Example with Ids 3 and 9: Delete from SalesCalls where Id In
                                // ('3','9') AND Editted = 0;
                                string strIn = "Delete from SalesCalls where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SalesCallsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SalesCallsDB.SaveManyItems(SalesCallsItems, false);
                                // The label SalesCalls is identical to the case key.
                                SetRadiusSyncStatusLocal("SalesCalls", SalesCallsItems.Count, msg);
                            }
                            break;
                        #endregion SalesCalls
                        #region ShipMethods
                        // ShipMethods uses one name for key, type, table and label.
                        case "ShipMethods":
                            List<ShipMethods> ShipMethodsItems = null;
                            ShipMethodsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShipMethods>>(data);
                            if (ShipMethodsItems != null && ShipMethodsItems.Count > 0)
                            {
                                string[] strIds = new string[ShipMethodsItems.Count];
                                for (int i = 0; i < ShipMethodsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ShipMethodsItems[i].Id);
                                }
                                MainDefinitions.ShipMethodsDB.ConvertManyDates(ShipMethodsItems);

                                // The Delete is one statement for the whole batch, however many
                                // Ids it carries.
                                string strIn = "Delete from ShipMethods where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ShipMethodsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ShipMethodsDB.SaveManyItems(ShipMethodsItems, false);
                                // The reported count is ShipMethodsItems.Count.
                                SetRadiusSyncStatusLocal("ShipMethods", ShipMethodsItems.Count, msg);
                            }
                            break;
                        #endregion ShipMethods
                        #region Territory
                        // Territory records go through TerritoryDB; the label keeps the singular
                        // Territory.
                        case "Territory":
                            List<Territory> TerritoryItems = null;
                            TerritoryItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Territory>>(data);
                            if (TerritoryItems != null && TerritoryItems.Count > 0)
                            {
                                string[] strIds = new string[TerritoryItems.Count];
                                for (int i = 0; i < TerritoryItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(TerritoryItems[i].Id);
                                }
                                MainDefinitions.TerritoryDB.ConvertManyDates(TerritoryItems);

                                // Ids 4, 5 and 6 give: Delete from Territory where Id In
                                // ('4','5','6') AND Editted = 0;
                                string strIn = "Delete from Territory where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.TerritoryDB.ExecuteNonQuery(strIn);

                                MainDefinitions.TerritoryDB.SaveManyItems(TerritoryItems, false);
                                // A failure in SaveManyItems above skips this call and jumps to
                                // the catch, so no status is recorded for that batch.
                                SetRadiusSyncStatusLocal("Territory", TerritoryItems.Count, msg);
                            }
                            break;
                        #endregion Territory
                        #region Warehouse
                        // Warehouse follows the shared sequence with one name for key, type, table
                        // and label.
                        case "Warehouse":
                            List<Warehouse> WarehouseItems = null;
                            WarehouseItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Warehouse>>(data);
                            if (WarehouseItems != null && WarehouseItems.Count > 0)
                            {
                                string[] strIds = new string[WarehouseItems.Count];
                                for (int i = 0; i < WarehouseItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(WarehouseItems[i].Id);
                                }
                                MainDefinitions.WarehouseDB.ConvertManyDates(WarehouseItems);

                                // Unedited Warehouse rows with the incoming Ids are removed so
                                // that SaveManyItems writes onto a clear set of those Ids.
                                string strIn = "Delete from Warehouse where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.WarehouseDB.ExecuteNonQuery(strIn);

                                MainDefinitions.WarehouseDB.SaveManyItems(WarehouseItems, false);
                                // The label Warehouse is singular, matching the key.
                                SetRadiusSyncStatusLocal("Warehouse", WarehouseItems.Count, msg);
                            }
                            break;
                        #endregion Warehouse
                        #region Catalogs
                        // Here the case key Catalogs, the record type Catalog and the table
                        // Catalog differ. Callers pass the plural key, while the Delete and
                        // CatalogDB work on the singular table.
                        case "Catalogs":
                            List<Catalog> CatalogsItems = null;
                            CatalogsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Catalog>>(data);
                            if (CatalogsItems != null && CatalogsItems.Count > 0)
                            {
                                string[] strIds = new string[CatalogsItems.Count];
                                for (int i = 0; i < CatalogsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CatalogsItems[i].Id);
                                }
                                MainDefinitions.CatalogDB.ConvertManyDates(CatalogsItems);

                                // The statement names the table Catalog, not Catalogs. Ids 1 and 2
                                // give: Delete from Catalog where Id In ('1','2') AND Editted = 0;
                                string strIn = "Delete from Catalog where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CatalogDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CatalogDB.SaveManyItems(CatalogsItems, false);
                                // The status label uses the plural Catalogs, the same spelling as
                                // the case key.
                                SetRadiusSyncStatusLocal("Catalogs", CatalogsItems.Count, msg);
                            }
                            break;
                        #endregion Catalogs
                        #region CatalogField
                        // The key CatalogFields is plural, while the record type CatalogField and
                        // its table are singular.
                        case "CatalogFields":
                            List<CatalogField> CatalogFieldsItems = null;
                            CatalogFieldsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CatalogField>>(data);
                            if (CatalogFieldsItems != null && CatalogFieldsItems.Count > 0)
                            {
                                string[] strIds = new string[CatalogFieldsItems.Count];
                                for (int i = 0; i < CatalogFieldsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CatalogFieldsItems[i].Id);
                                }
                                MainDefinitions.CatalogFieldDB.ConvertManyDates(CatalogFieldsItems);

                                // Targets the singular CatalogField table; Id 77 alone gives Id In
                                // ('77').
                                string strIn = "Delete from CatalogField where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CatalogFieldDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CatalogFieldDB.SaveManyItems(CatalogFieldsItems, false);
                                // The plural label CatalogFields matches the case key rather than
                                // the table.
                                SetRadiusSyncStatusLocal("CatalogFields", CatalogFieldsItems.Count, msg);
                            }
                            break;
                        #endregion CatalogField
                        #region CatalogPrice
                        // The case key and table are the singular CatalogPrice, and the label
                        // reported below is the plural CatalogPrices.
                        case "CatalogPrice":
                            List<CatalogPrice> CatalogPricesItems = null;
                            CatalogPricesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CatalogPrice>>(data);
                            if (CatalogPricesItems != null && CatalogPricesItems.Count > 0)
                            {
                                string[] strIds = new string[CatalogPricesItems.Count];
                                for (int i = 0; i < CatalogPricesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CatalogPricesItems[i].Id);
                                }
                                MainDefinitions.CatalogPriceDB.ConvertManyDates(CatalogPricesItems);

                                // Ids 8 and 15 give: Delete from CatalogPrice where Id In
                                // ('8','15') AND Editted = 0;
                                string strIn = "Delete from CatalogPrice where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CatalogPriceDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CatalogPriceDB.SaveManyItems(CatalogPricesItems, false);
                                // Reported under CatalogPrices, which differs from the case key.
                                SetRadiusSyncStatusLocal("CatalogPrices", CatalogPricesItems.Count, msg);
                            }
                            break;
                        #endregion CatalogPrice
                        #region Customer
                        // Customer records go through CustomerDB on MainDefinitions; key, type and
                        // table are all Customer.
                        case "Customer":
                            List<Customer> CustomersItems = null;
                            CustomersItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Customer>>(data);

                            if (CustomersItems != null && CustomersItems.Count > 0)
                            {
                                string[] strIds = new string[CustomersItems.Count];
                                for (int i = 0; i < CustomersItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomersItems[i].Id);
                                }
                                MainDefinitions.CustomerDB.ConvertManyDates(CustomersItems);

                                // Customer rows whose Editted is not 0 survive even when the
                                // incoming batch carries the same Id.
                                string strIn = "Delete from Customer where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerDB.SaveManyItems(CustomersItems, false);
                                // The label is the plural Customers.
                                SetRadiusSyncStatusLocal("Customers", CustomersItems.Count, msg);
                            }
                            break;
                        #endregion Customer
                        #region CustomerCustomField
                        // The key, type and table are the singular CustomerCustomField.
                        case "CustomerCustomField":
                            List<CustomerCustomField> CustomerCustomFieldsItems = null;
                            CustomerCustomFieldsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerCustomField>>(data);
                            if (CustomerCustomFieldsItems != null && CustomerCustomFieldsItems.Count > 0)
                            {
                                string[] strIds = new string[CustomerCustomFieldsItems.Count];
                                for (int i = 0; i < CustomerCustomFieldsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomerCustomFieldsItems[i].Id);
                                }
                                MainDefinitions.CustomerCustomFieldDB.ConvertManyDates(CustomerCustomFieldsItems);

                                // Ids 2, 4 and 6 give: Delete from CustomerCustomField where Id In
                                // ('2','4','6') AND Editted = 0;
                                string strIn = "Delete from CustomerCustomField where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerCustomFieldDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerCustomFieldDB.SaveManyItems(CustomerCustomFieldsItems, false);
                                // Reported as the plural CustomerCustomFields, unlike the key.
                                SetRadiusSyncStatusLocal("CustomerCustomFields", CustomerCustomFieldsItems.Count, msg);
                            }
                            break;
                        #endregion CustomerCustomField
                        #region CustomerCustomInfo
                        // CustomerCustomInfo keeps one name for key, type, table and label.
                        case "CustomerCustomInfo":
                            List<CustomerCustomInfo> CustomerCustomInfosItems = null;
                            CustomerCustomInfosItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerCustomInfo>>(data);
                            if (CustomerCustomInfosItems != null && CustomerCustomInfosItems.Count > 0)
                            {
                                string[] strIds = new string[CustomerCustomInfosItems.Count];
                                for (int i = 0; i < CustomerCustomInfosItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomerCustomInfosItems[i].Id);
                                }
                                MainDefinitions.CustomerCustomInfoDB.ConvertManyDates(CustomerCustomInfosItems);

                                // Unedited CustomerCustomInfo rows with the incoming Ids are
                                // cleared before the save.
                                string strIn = "Delete from CustomerCustomInfo where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerCustomInfoDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerCustomInfoDB.SaveManyItems(CustomerCustomInfosItems, false);
                                // The label matches the key exactly.
                                SetRadiusSyncStatusLocal("CustomerCustomInfo", CustomerCustomInfosItems.Count, msg);
                            }
                            break;
                        #endregion CustomerCustomInfo
                        #region CustomerCustomMap
                        // CustomerCustomMap follows the shared sequence through
                        // CustomerCustomMapDB.
                        case "CustomerCustomMap":
                            List<CustomerCustomMap> CustomerCustomMapsItems = null;
                            CustomerCustomMapsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerCustomMap>>(data);
                            if (CustomerCustomMapsItems != null && CustomerCustomMapsItems.Count > 0)
                            {
                                string[] strIds = new string[CustomerCustomMapsItems.Count];
                                for (int i = 0; i < CustomerCustomMapsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomerCustomMapsItems[i].Id);
                                }
                                MainDefinitions.CustomerCustomMapDB.ConvertManyDates(CustomerCustomMapsItems);

                                // Id 31 alone gives: Delete from CustomerCustomMap where Id In
                                // ('31') AND Editted = 0;
                                string strIn = "Delete from CustomerCustomMap where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerCustomMapDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerCustomMapDB.SaveManyItems(CustomerCustomMapsItems, false);
                                // The label is singular, matching the key.
                                SetRadiusSyncStatusLocal("CustomerCustomMap", CustomerCustomMapsItems.Count, msg);
                            }
                            break;
                        #endregion CustomerCustomMap
                        #region CustomerTaxCodes
                        // CustomerTaxCodes uses one name for key, type, table and label.
                        case "CustomerTaxCodes":
                            List<CustomerTaxCodes> CustomerTaxCodesItems = null;
                            CustomerTaxCodesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerTaxCodes>>(data);
                            if (CustomerTaxCodesItems != null && CustomerTaxCodesItems.Count > 0)
                            {
                                string[] strIds = new string[CustomerTaxCodesItems.Count];
                                for (int i = 0; i < CustomerTaxCodesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomerTaxCodesItems[i].Id);
                                }
                                MainDefinitions.CustomerTaxCodesDB.ConvertManyDates(CustomerTaxCodesItems);

                                // The quoted In list keeps Id values holding commas or quotes
                                // inside their own literals.
                                string strIn = "Delete from CustomerTaxCodes where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerTaxCodesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerTaxCodesDB.SaveManyItems(CustomerTaxCodesItems, false);
                                // The count is CustomerTaxCodesItems.Count.
                                SetRadiusSyncStatusLocal("CustomerTaxCodes", CustomerTaxCodesItems.Count, msg);
                            }
                            break;
                        #endregion CustomerTaxCodes
                        #region CustomerTerms
                        // CustomerTerms records are held in CustomerTermssItems and go through
                        // CustomerTermsDB with the shared sequence.
                        case "CustomerTerms":
                            List<CustomerTerms> CustomerTermssItems = null;
                            CustomerTermssItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerTerms>>(data);
                            if (CustomerTermssItems != null && CustomerTermssItems.Count > 0)
                            {
                                string[] strIds = new string[CustomerTermssItems.Count];
                                for (int i = 0; i < CustomerTermssItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomerTermssItems[i].Id);
                                }
                                MainDefinitions.CustomerTermsDB.ConvertManyDates(CustomerTermssItems);

                                // Ids 1, 2 and 3 give: Delete from CustomerTerms where Id In
                                // ('1','2','3') AND Editted = 0;
                                string strIn = "Delete from CustomerTerms where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerTermsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerTermsDB.SaveManyItems(CustomerTermssItems,false);
                                // The label is CustomerTerms, the same as the key.
                                SetRadiusSyncStatusLocal("CustomerTerms", CustomerTermssItems.Count, msg);
                            }
                            break;
                        #endregion CustomerTerms
                        #region InvoiceItems
                        // The key, type and table are the plural InvoiceItems, while the status
                        // label below is the singular InvoiceItem.
                        case "InvoiceItems":
                            List<InvoiceItems> InvoiceItemsItems = null;
                            InvoiceItemsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InvoiceItems>>(data);
                            if (InvoiceItemsItems != null && InvoiceItemsItems.Count > 0)
                            {
                                string[] strIds = new string[InvoiceItemsItems.Count];
                                for (int i = 0; i < InvoiceItemsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(InvoiceItemsItems[i].Id);
                                }
                                MainDefinitions.InvoiceItemsDB.ConvertManyDates(InvoiceItemsItems);

                                // Unedited InvoiceItems rows with the incoming Ids are removed
                                // before the list is saved.
                                string strIn = "Delete from InvoiceItems where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.InvoiceItemsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.InvoiceItemsDB.SaveManyItems(InvoiceItemsItems, false);
                                // Reported under InvoiceItem, without the trailing s, so it does
                                // not match the key.
                                SetRadiusSyncStatusLocal("InvoiceItem", InvoiceItemsItems.Count, msg);
                            }
                            break;
                        #endregion InvoiceItems
                        #region Invoices
                        // Invoices records go through InvoicesDB; key, type and table are all
                        // plural.
                        case "Invoices":
                            List<Invoices> InvoicesItems = null;
                            InvoicesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Invoices>>(data);
                            if (InvoicesItems != null && InvoicesItems.Count > 0)
                            {
                                string[] strIds = new string[InvoicesItems.Count];
                                for (int i = 0; i < InvoicesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(InvoicesItems[i].Id);
                                }
                                MainDefinitions.InvoicesDB.ConvertManyDates(InvoicesItems);

                                // Ids 50 and 51 give: Delete from Invoices where Id In ('50','51')
                                // AND Editted = 0;
                                string strIn = "Delete from Invoices where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.InvoicesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.InvoicesDB.SaveManyItems(InvoicesItems, false);
                                // The label is the singular Invoice, which differs from the key
                                // Invoices.
                                SetRadiusSyncStatusLocal("Invoice", InvoicesItems.Count, msg);
                            }
                            break;
                        #endregion Invoices
                        #region LoaderDriverMap
                        // LoaderDriverMap keeps one name for key, type, table and label.
                        case "LoaderDriverMap":
                            List<LoaderDriverMap> LoaderDriverMapsItems = null;
                            LoaderDriverMapsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LoaderDriverMap>>(data);
                            if (LoaderDriverMapsItems != null && LoaderDriverMapsItems.Count > 0)
                            {
                                string[] strIds = new string[LoaderDriverMapsItems.Count];
                                for (int i = 0; i < LoaderDriverMapsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(LoaderDriverMapsItems[i].Id);
                                }
                                MainDefinitions.LoaderDriverMapDB.ConvertManyDates(LoaderDriverMapsItems);

                                // Rows of LoaderDriverMap with Editted not 0 are kept whatever
                                // their Id.
                                string strIn = "Delete from LoaderDriverMap where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.LoaderDriverMapDB.ExecuteNonQuery(strIn);

                                MainDefinitions.LoaderDriverMapDB.SaveManyItems(LoaderDriverMapsItems, false);
                                // The count is LoaderDriverMapsItems.Count.
                                SetRadiusSyncStatusLocal("LoaderDriverMap", LoaderDriverMapsItems.Count, msg);
                            }
                            break;
                        #endregion LoaderDriverMap
                        #region ProductCatalog
                        // ProductCatalog is the key, type and table; the label below is plural.
                        case "ProductCatalog":
                            List<ProductCatalog> ProductCatalogsItems = null;
                            ProductCatalogsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCatalog>>(data);
                            if (ProductCatalogsItems != null && ProductCatalogsItems.Count > 0)
                            {
                                string[] strIds = new string[ProductCatalogsItems.Count];
                                for (int i = 0; i < ProductCatalogsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductCatalogsItems[i].Id);
                                }
                                MainDefinitions.ProductCatalogDB.ConvertManyDates(ProductCatalogsItems);

                                // Id 9 alone gives: Delete from ProductCatalog where Id In ('9')
                                // AND Editted = 0;
                                string strIn = "Delete from ProductCatalog where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductCatalogDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductCatalogDB.SaveManyItems(ProductCatalogsItems, false);
                                // Reported as ProductCatalogs, with a trailing s the key lacks.
                                SetRadiusSyncStatusLocal("ProductCatalogs", ProductCatalogsItems.Count, msg);
                            }
                            break;
                        #endregion ProductCatalog
                        #region ProductCustomField
                        // ProductCustomField uses one singular name throughout, label included,
                        // unlike the customer counterpart, which reports a plural.
                        case "ProductCustomField":
                            List<ProductCustomField> ProductCustomFieldsItems = null;
                            ProductCustomFieldsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCustomField>>(data);
                            if (ProductCustomFieldsItems != null && ProductCustomFieldsItems.Count > 0)
                            {
                                string[] strIds = new string[ProductCustomFieldsItems.Count];
                                for (int i = 0; i < ProductCustomFieldsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductCustomFieldsItems[i].Id);
                                }
                                MainDefinitions.ProductCustomFieldDB.ConvertManyDates(ProductCustomFieldsItems);

                                // Unedited ProductCustomField rows with the incoming Ids are
                                // cleared before the save.
                                string strIn = "Delete from ProductCustomField where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductCustomFieldDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductCustomFieldDB.SaveManyItems(ProductCustomFieldsItems, false);
                                // The label is the singular ProductCustomField.
                                SetRadiusSyncStatusLocal("ProductCustomField", ProductCustomFieldsItems.Count, msg);
                            }
                            break;
                        #endregion ProductCustomField
                        #region ProductCustomMap
                        // ProductCustomMap follows the shared sequence through ProductCustomMapDB.
                        case "ProductCustomMap":
                            List<ProductCustomMap> ProductCustomMapsItems = null;
                            ProductCustomMapsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCustomMap>>(data);
                            if (ProductCustomMapsItems != null && ProductCustomMapsItems.Count > 0)
                            {
                                string[] strIds = new string[ProductCustomMapsItems.Count];
                                for (int i = 0; i < ProductCustomMapsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductCustomMapsItems[i].Id);
                                }
                                MainDefinitions.ProductCustomMapDB.ConvertManyDates(ProductCustomMapsItems);

                                // Ids 12 and 13 give: Delete from ProductCustomMap where Id In
                                // ('12','13') AND Editted = 0;
                                string strIn = "Delete from ProductCustomMap where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductCustomMapDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductCustomMapDB.SaveManyItems(ProductCustomMapsItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("ProductCustomMap", ProductCustomMapsItems.Count, msg);
                            }
                            break;
                        #endregion ProductCustomMap
                        #region ProductCustomInfo
                        // ProductCustomInfo keeps one name for key, type, table and label.
                        case "ProductCustomInfo":
                            List<ProductCustomInfo> ProductCustomInfosItems = null;
                            ProductCustomInfosItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCustomInfo>>(data);
                            if (ProductCustomInfosItems != null && ProductCustomInfosItems.Count > 0)
                            {
                                string[] strIds = new string[ProductCustomInfosItems.Count];
                                for (int i = 0; i < ProductCustomInfosItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductCustomInfosItems[i].Id);
                                }
                                MainDefinitions.ProductCustomInfoDB.ConvertManyDates(ProductCustomInfosItems);

                                // Only rows matching both an incoming Id and Editted = 0 are
                                // removed from ProductCustomInfo.
                                string strIn = "Delete from ProductCustomInfo where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductCustomInfoDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductCustomInfoDB.SaveManyItems(ProductCustomInfosItems, false);
                                // The count is ProductCustomInfosItems.Count.
                                SetRadiusSyncStatusLocal("ProductCustomInfo", ProductCustomInfosItems.Count, msg);
                            }
                            break;
                        #endregion ProductCustomInfo
                        #region Route
                        // Route records go through RouteDB; key, type, table and label are all
                        // Route.
                        case "Route":
                            List<Route> RoutesItems = null;
                            RoutesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Route>>(data);
                            if (RoutesItems != null && RoutesItems.Count > 0)
                            {
                                string[] strIds = new string[RoutesItems.Count];
                                for (int i = 0; i < RoutesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(RoutesItems[i].Id);
                                }
                                MainDefinitions.RouteDB.ConvertManyDates(RoutesItems);

                                // Ids 2 and 8 give: Delete from Route where Id In ('2','8') AND
                                // Editted = 0;
                                string strIn = "Delete from Route where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.RouteDB.ExecuteNonQuery(strIn);

                                MainDefinitions.RouteDB.SaveManyItems(RoutesItems, false);
                                // The label is the singular Route.
                                SetRadiusSyncStatusLocal("Route", RoutesItems.Count, msg);
                            }
                            break;
                        #endregion Route
                        #region SalesOrder
                        // SalesOrder is the key, type and table; the label below is plural.
                        case "SalesOrder":
                            List<SalesOrder> SalesOrdersItems = null;
                            SalesOrdersItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrder>>(data);
                            if (SalesOrdersItems != null && SalesOrdersItems.Count > 0)
                            {
                                string[] strIds = new string[SalesOrdersItems.Count];
                                for (int i = 0; i < SalesOrdersItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SalesOrdersItems[i].Id);
                                }
                                MainDefinitions.SalesOrderDB.ConvertManyDates(SalesOrdersItems);

                                // Unedited SalesOrder rows with the incoming Ids are removed
                                // before SaveManyItems writes the batch.
                                string strIn = "Delete from SalesOrder where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SalesOrderDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SalesOrderDB.SaveManyItems(SalesOrdersItems, false);
                                // Reported under SalesOrders.
                                SetRadiusSyncStatusLocal("SalesOrders", SalesOrdersItems.Count, msg);
                            }
                            break;
                        #endregion SalesOrder
                        #region SalesOrderItem
                        // SalesOrderItem is the key, type and table; the label below is plural.
                        case "SalesOrderItem":
                            List<SalesOrderItem> SalesOrderItemsItems = null;
                            SalesOrderItemsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderItem>>(data);
                            if (SalesOrderItemsItems != null && SalesOrderItemsItems.Count > 0)
                            {
                                string[] strIds = new string[SalesOrderItemsItems.Count];
                                for (int i = 0; i < SalesOrderItemsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SalesOrderItemsItems[i].Id);
                                }
                                MainDefinitions.SalesOrderItemDB.ConvertManyDates(SalesOrderItemsItems);

                                // Ids 21, 22 and 23 give: Delete from SalesOrderItem where Id In
                                // ('21','22','23') AND Editted = 0;
                                string strIn = "Delete from SalesOrderItem where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SalesOrderItemDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SalesOrderItemDB.SaveManyItems(SalesOrderItemsItems, false);
                                // Reported under SalesOrderItems.
                                SetRadiusSyncStatusLocal("SalesOrderItems", SalesOrderItemsItems.Count, msg);
                            }
                            break;
                        #endregion SalesOrderItem
                        #region ScheduledCalls
                        // ScheduledCalls keeps one name for key, type, table and label.
                        case "ScheduledCalls":
                            List<ScheduledCalls> ScheduledCallsItems = null;
                            ScheduledCallsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ScheduledCalls>>(data);
                            if (ScheduledCallsItems != null && ScheduledCallsItems.Count > 0)
                            {
                                string[] strIds = new string[ScheduledCallsItems.Count];
                                for (int i = 0; i < ScheduledCallsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ScheduledCallsItems[i].Id);
                                }
                                MainDefinitions.ScheduledCallsDB.ConvertManyDates(ScheduledCallsItems);

                                // ScheduledCalls rows with Editted not 0 remain after this
                                // statement even if their Id is in the batch.
                                string strIn = "Delete from ScheduledCalls where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ScheduledCallsDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ScheduledCallsDB.SaveManyItems(ScheduledCallsItems, false);
                                // The count is ScheduledCallsItems.Count.
                                SetRadiusSyncStatusLocal("ScheduledCalls", ScheduledCallsItems.Count, msg);
                            }
                            break;
                        #endregion ScheduledCalls
                        #region SOPickingStatusMsg
                        // SOPickingStatusMsg uses one name for key, type, table and label.
                        case "SOPickingStatusMsg":
                            List<SOPickingStatusMsg> SOPickingStatusMsgsItems = null;
                            SOPickingStatusMsgsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SOPickingStatusMsg>>(data);
                            if (SOPickingStatusMsgsItems != null && SOPickingStatusMsgsItems.Count > 0)
                            {
                                string[] strIds = new string[SOPickingStatusMsgsItems.Count];
                                for (int i = 0; i < SOPickingStatusMsgsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SOPickingStatusMsgsItems[i].Id);
                                }
                                MainDefinitions.SOPickingStatusMsgDB.ConvertManyDates(SOPickingStatusMsgsItems);

                                // Id 5 alone gives: Delete from SOPickingStatusMsg where Id In
                                // ('5') AND Editted = 0;
                                string strIn = "Delete from SOPickingStatusMsg where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SOPickingStatusMsgDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SOPickingStatusMsgDB.SaveManyItems(SOPickingStatusMsgsItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("SOPickingStatusMsg", SOPickingStatusMsgsItems.Count, msg);
                            }
                            break;
                        #endregion SOPickingStatusMsg
                        #region CreditMemo
                        // CreditMemo is the key, type and table; the label below is plural.
                        case "CreditMemo":
                            List<CreditMemo> CreditMemosItems = null;
                            CreditMemosItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CreditMemo>>(data);
                            if (CreditMemosItems != null && CreditMemosItems.Count > 0)
                            {
                                string[] strIds = new string[CreditMemosItems.Count];
                                for (int i = 0; i < CreditMemosItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CreditMemosItems[i].Id);
                                }
                                MainDefinitions.CreditMemoDB.ConvertManyDates(CreditMemosItems);

                                // Unedited CreditMemo rows with the incoming Ids are cleared
                                // before the save.
                                string strIn = "Delete from CreditMemo where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CreditMemoDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CreditMemoDB.SaveManyItems(CreditMemosItems, false);
                                // Reported under CreditMemos.
                                SetRadiusSyncStatusLocal("CreditMemos", CreditMemosItems.Count, msg);
                            }
                            break;
                        #endregion CreditMemo
                        #region Collection
                        // Collection records go through CollectionDB; key, type, table and label
                        // all read Collection.
                        case "Collection":
                            List<Collection> CollectionsItems = null;
                            CollectionsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Collection>>(data);
                            if (CollectionsItems != null && CollectionsItems.Count > 0)
                            {
                                string[] strIds = new string[CollectionsItems.Count];
                                for (int i = 0; i < CollectionsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CollectionsItems[i].Id);
                                }
                                MainDefinitions.CollectionDB.ConvertManyDates(CollectionsItems);

                                // Ids 6 and 7 give: Delete from Collection where Id In ('6','7')
                                // AND Editted = 0;
                                string strIn = "Delete from Collection where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CollectionDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CollectionDB.SaveManyItems(CollectionsItems, false);
                                // The label is the singular Collection.
                                SetRadiusSyncStatusLocal("Collection", CollectionsItems.Count, msg);
                            }
                            break;
                        #endregion Collection
                        #region CollectionDistribution
                        // CollectionDistribution keeps one name for key, type, table and label.
                        case "CollectionDistribution":
                            List<CollectionDistribution> CollectionDistributionsItems = null;
                            CollectionDistributionsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CollectionDistribution>>(data);
                            if (CollectionDistributionsItems != null && CollectionDistributionsItems.Count > 0)
                            {
                                string[] strIds = new string[CollectionDistributionsItems.Count];
                                for (int i = 0; i < CollectionDistributionsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CollectionDistributionsItems[i].Id);
                                }
                                MainDefinitions.CollectionDistributionDB.ConvertManyDates(CollectionDistributionsItems);

                                // Rows of CollectionDistribution with Editted not 0 are left as
                                // they are.
                                string strIn = "Delete from CollectionDistribution where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CollectionDistributionDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CollectionDistributionDB.SaveManyItems(CollectionDistributionsItems, false);
                                // The count is CollectionDistributionsItems.Count.
                                SetRadiusSyncStatusLocal("CollectionDistribution", CollectionDistributionsItems.Count, msg);
                            }
                            break;
                        #endregion CollectionDistribution
                        #region OrderGuideItems
                        // OrderGuideItems uses the OrderGuideItemsDB handle on MainLib rather than
                        // MainDefinitions, and adds a second kind of delete inside the Id loop.
                        case "OrderGuideItems":
                            List<OrderGuideItems> OrderGuideItemss = null;
                            OrderGuideItemss = Newtonsoft.Json.JsonConvert.DeserializeObject<List<OrderGuideItems>>(data);
                            if (OrderGuideItemss != null && OrderGuideItemss.Count > 0)
                            {
                                string[] strIds = new string[OrderGuideItemss.Count];
                                for (int i = 0; i < OrderGuideItemss.Count; i++)
                                {
                                    // Before the Id-based Delete, each item deletes every local
                                    // row with the same SalesCallId and ProductId pair, and this
                                    // statement has no Editted condition. Such rows go whatever
                                    // their Editted value. Example: an item with SalesCallId 8 and
                                    // ProductId 21 runs Delete from OrderGuideItems where
                                    // SalesCallId = '8' AND ProductId = '21'. A batch of n items
                                    // issues n of these statements.
                                    string strIn2 = "Delete from OrderGuideItems where SalesCallId = " + QuoteSqlValue(OrderGuideItemss[i].SalesCallId) + " AND ProductId = " + QuoteSqlValue(OrderGuideItemss[i].ProductId);
                                    // Each pair delete runs at once inside the loop, so if one
                                    // throws, the earlier pairs are already removed and the
                                    // Id-based Delete and save never run.
                                    MainLib.OrderGuideItemsDB.ExecuteNonQuery(strIn2);

                                    // The Id is collected after its pair delete, so strIds is
                                    // complete only when the loop ends.
                                    strIds[i] = QuoteSqlValue(OrderGuideItemss[i].Id);
                                }
                                // ConvertManyDates runs after all the pair deletes, on the same
                                // list that is saved below.
                                MainLib.OrderGuideItemsDB.ConvertManyDates(OrderGuideItemss);
                                // By this point rows sharing an incoming pair are already gone, so
                                // this Delete clears unedited rows whose Id matches but whose pair
                                // differs, e.g. Id In ('3','4').
                                string strIn = "Delete from OrderGuideItems where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainLib.OrderGuideItemsDB.ExecuteNonQuery(strIn);

                                // The save goes through the same MainLib handle used for both
                                // deletes.
                                MainLib.OrderGuideItemsDB.SaveManyItems(OrderGuideItemss, false);
                                // The count is the number of items received, not the number of
                                // rows the pair deletes removed.
                                SetRadiusSyncStatusLocal("OrderGuideItems", OrderGuideItemss.Count, msg);
                            }
                            break;
                        #endregion OrderGuideItems
                        #region CreditMemoLineItem
                        // CreditMemoLineItem is the key, type and table; the label below is
                        // plural.
                        case "CreditMemoLineItem":
                            List<CreditMemoLineItem> CreditMemoLineItems = null;
                            CreditMemoLineItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CreditMemoLineItem>>(data);
                            if (CreditMemoLineItems != null && CreditMemoLineItems.Count > 0)
                            {
                                string[] strIds = new string[CreditMemoLineItems.Count];
                                for (int i = 0; i < CreditMemoLineItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CreditMemoLineItems[i].Id);
                                }
                                MainDefinitions.CreditMemoLineItemDB.ConvertManyDates(CreditMemoLineItems);

                                // Ids 40 and 41 give: Delete from CreditMemoLineItem where Id In
                                // ('40','41') AND Editted = 0;
                                string strIn = "Delete from CreditMemoLineItem where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CreditMemoLineItemDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CreditMemoLineItemDB.SaveManyItems(CreditMemoLineItems, false);
                                // Reported under CreditMemoLineItems.
                                SetRadiusSyncStatusLocal("CreditMemoLineItems", CreditMemoLineItems.Count, msg);
                            }
                            break;
                        #endregion CreditMemoLineItem
                        #region Stop
                        // Stop records go through StopDB; key, type, table and label all read
                        // Stop.
                        case "Stop":
                            List<Stop> StopItems = null;
                            StopItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Stop>>(data);
                            if (StopItems != null && StopItems.Count > 0)
                            {
                                string[] strIds = new string[StopItems.Count];
                                for (int i = 0; i < StopItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(StopItems[i].Id);
                                }
                                MainDefinitions.StopDB.ConvertManyDates(StopItems);

                                // Unedited Stop rows with the incoming Ids are removed before the
                                // save.
                                string strIn = "Delete from Stop where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.StopDB.ExecuteNonQuery(strIn);

                                MainDefinitions.StopDB.SaveManyItems(StopItems, false);
                                // The count is StopItems.Count.
                                SetRadiusSyncStatusLocal("Stop", StopItems.Count, msg);
                            }
                            break;
                        #endregion Stop
                        #region SalesOrderLocal
                        // SalesOrderLocal is the key, type and table; the label below is plural.
                        case "SalesOrderLocal":
                            List<SalesOrderLocal> SalesOrderLocalItems = null;
                            SalesOrderLocalItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderLocal>>(data);
                            if (SalesOrderLocalItems != null && SalesOrderLocalItems.Count > 0)
                            {
                                string[] strIds = new string[SalesOrderLocalItems.Count];
                                for (int i = 0; i < SalesOrderLocalItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SalesOrderLocalItems[i].Id);
                                }
                                MainDefinitions.SalesOrderLocalDB.ConvertManyDates(SalesOrderLocalItems);

                                // Id 3 alone gives: Delete from SalesOrderLocal where Id In ('3')
                                // AND Editted = 0;
                                string strIn = "Delete from SalesOrderLocal where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SalesOrderLocalDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SalesOrderLocalDB.SaveManyItems(SalesOrderLocalItems, false);
                                // Reported under SalesOrderLocals.
                                SetRadiusSyncStatusLocal("SalesOrderLocals", SalesOrderLocalItems.Count, msg);
                            }
                            break;
                        #endregion SalesOrderLocal
                        #region SalesOrderItemLocal
                        // SalesOrderItemLocal is the key, type and table; the label below is
                        // plural.
                        case "SalesOrderItemLocal":
                            List<SalesOrderItemLocal> SalesOrderItemLocalItems = null;
                            SalesOrderItemLocalItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderItemLocal>>(data);
                            if (SalesOrderItemLocalItems != null && SalesOrderItemLocalItems.Count > 0)
                            {
                                string[] strIds = new string[SalesOrderItemLocalItems.Count];
                                for (int i = 0; i < SalesOrderItemLocalItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SalesOrderItemLocalItems[i].Id);
                                }
                                MainDefinitions.SalesOrderItemLocalDB.ConvertManyDates(SalesOrderItemLocalItems);

                                // SalesOrderItemLocal rows with Editted not 0 are kept even when
                                // their Id is in the batch.
                                string strIn = "Delete from SalesOrderItemLocal where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SalesOrderItemLocalDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SalesOrderItemLocalDB.SaveManyItems(SalesOrderItemLocalItems, false);
                                // Reported under SalesOrderItemLocals.
                                SetRadiusSyncStatusLocal("SalesOrderItemLocals", SalesOrderItemLocalItems.Count, msg);
                            }
                            break;
                        #endregion SalesOrderItemLocal
                        #region SalesOrderOptions
                        // Unlike every other case, no Ids are collected and no Delete runs. The
                        // list goes straight from ConvertManyDates to SaveManyItems, and this is
                        // the single call in the method that passes true instead of false. The
                        // record type is SalesOrderOption, while the key and label are
                        // SalesOrderOptions.
                        case "SalesOrderOptions":
                            List<SalesOrderOption> SalesOrderOptionItems = null;
                            SalesOrderOptionItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderOption>>(data);
                            if (SalesOrderOptionItems != null && SalesOrderOptionItems.Count > 0)
                            {
                                MainDefinitions.SalesOrderOptionDB.ConvertManyDates(SalesOrderOptionItems);
                                // Existing rows are not removed first here, so what happens to
                                // local rows sharing an incoming Id is left to SaveManyItems with
                                // true.
                                MainDefinitions.SalesOrderOptionDB.SaveManyItems(SalesOrderOptionItems, true);
                                // The status is reported the same way as in the other cases, using
                                // the received count.
                                SetRadiusSyncStatusLocal("SalesOrderOptions", SalesOrderOptionItems.Count, msg);
                            }
                            break;
                        #endregion SalesOrderOptions
                        #region CustomerPriceList
                        // CustomerPriceList is the key, type and table; the label below is plural.
                        case "CustomerPriceList":
                            List<CustomerPriceList> CustomerPriceListsItems = null;
                            CustomerPriceListsItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerPriceList>>(data);
                            if (CustomerPriceListsItems != null && CustomerPriceListsItems.Count > 0)
                            {
                                string[] strIds = new string[CustomerPriceListsItems.Count];
                                for (int i = 0; i < CustomerPriceListsItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CustomerPriceListsItems[i].Id);
                                }
                                MainDefinitions.CustomerPriceListDB.ConvertManyDates(CustomerPriceListsItems);

                                // Ids 10 and 20 give: Delete from CustomerPriceList where Id In
                                // ('10','20') AND Editted = 0;
                                string strIn = "Delete from CustomerPriceList where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CustomerPriceListDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CustomerPriceListDB.SaveManyItems(CustomerPriceListsItems, false);
                                // Reported under CustomerPriceLists.
                                SetRadiusSyncStatusLocal("CustomerPriceLists", CustomerPriceListsItems.Count, msg);
                            }
                            break;
                        #endregion CustomerPriceList
                        #region MasterButtonCustom
                        // MasterButtonCustom keeps one name for key, type, table and label.
                        case "MasterButtonCustom":
                            List<MasterButtonCustom> MasterButtonCustomItems = null;
                            MasterButtonCustomItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MasterButtonCustom>>(data);
                            if (MasterButtonCustomItems != null && MasterButtonCustomItems.Count > 0)
                            {
                                string[] strIds = new string[MasterButtonCustomItems.Count];
                                for (int i = 0; i < MasterButtonCustomItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(MasterButtonCustomItems[i].Id);
                                }
                                MainDefinitions.MasterButtonCustomDB.ConvertManyDates(MasterButtonCustomItems);

                                // Unedited MasterButtonCustom rows with the incoming Ids are
                                // cleared before the save.
                                string strIn = "Delete from MasterButtonCustom where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.MasterButtonCustomDB.ExecuteNonQuery(strIn);

                                MainDefinitions.MasterButtonCustomDB.SaveManyItems(MasterButtonCustomItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("MasterButtonCustom", MasterButtonCustomItems.Count, msg);
                            }
                            break;
                        #endregion MasterButtonCustom
                        #region MasterCustom
                        // MasterCustom follows the shared sequence through MasterCustomDB.
                        case "MasterCustom":
                            List<MasterCustom> MasterCustomItems = null;
                            MasterCustomItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MasterCustom>>(data);
                            if (MasterCustomItems != null && MasterCustomItems.Count > 0)
                            {
                                string[] strIds = new string[MasterCustomItems.Count];
                                for (int i = 0; i < MasterCustomItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(MasterCustomItems[i].Id);
                                }
                                MainDefinitions.MasterCustomDB.ConvertManyDates(MasterCustomItems);

                                // Ids 1, 5 and 9 give: Delete from MasterCustom where Id In
                                // ('1','5','9') AND Editted = 0;
                                string strIn = "Delete from MasterCustom where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.MasterCustomDB.ExecuteNonQuery(strIn);

                                MainDefinitions.MasterCustomDB.SaveManyItems(MasterCustomItems, false);
                                // The count is MasterCustomItems.Count.
                                SetRadiusSyncStatusLocal("MasterCustom", MasterCustomItems.Count, msg);
                            }
                            break;
                        #endregion MasterCustom
                        #region MasterGridCustom
                        // MasterGridCustom keeps one name for key, type, table and label.
                        case "MasterGridCustom":
                            List<MasterGridCustom> MasterGridCustomItems = null;
                            MasterGridCustomItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MasterGridCustom>>(data);
                            if (MasterGridCustomItems != null && MasterGridCustomItems.Count > 0)
                            {
                                string[] strIds = new string[MasterGridCustomItems.Count];
                                for (int i = 0; i < MasterGridCustomItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(MasterGridCustomItems[i].Id);
                                }
                                MainDefinitions.MasterGridCustomDB.ConvertManyDates(MasterGridCustomItems);

                                // MasterGridCustom rows outside the incoming Ids are not affected.
                                string strIn = "Delete from MasterGridCustom where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.MasterGridCustomDB.ExecuteNonQuery(strIn);

                                MainDefinitions.MasterGridCustomDB.SaveManyItems(MasterGridCustomItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("MasterGridCustom", MasterGridCustomItems.Count, msg);
                            }
                            break;
                        #endregion MasterGridCustom
                        #region CatalogPackage
                        // The key CatalogPackages is plural, while the record type CatalogPackage
                        // and its table are singular.
                        case "CatalogPackages":
                            List<CatalogPackage> CatalogPackagesItems = null;
                            CatalogPackagesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CatalogPackage>>(data);
                            if (CatalogPackagesItems != null && CatalogPackagesItems.Count > 0)
                            {
                                string[] strIds = new string[CatalogPackagesItems.Count];
                                for (int i = 0; i < CatalogPackagesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(CatalogPackagesItems[i].Id);
                                }
                                MainDefinitions.CatalogPackageDB.ConvertManyDates(CatalogPackagesItems);

                                // Targets the singular CatalogPackage table; Id 14 alone gives Id
                                // In ('14').
                                string strIn = "Delete from CatalogPackage where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.CatalogPackageDB.ExecuteNonQuery(strIn);

                                MainDefinitions.CatalogPackageDB.SaveManyItems(CatalogPackagesItems, false);
                                // The label CatalogPackages matches the key rather than the table.
                                SetRadiusSyncStatusLocal("CatalogPackages", CatalogPackagesItems.Count, msg);
                            }
                            break;
                        #endregion CatalogPackage
                        #region ProductImages
                        // ProductImages keeps one name for key, type, table and label.
                        case "ProductImages":
                            List<ProductImages> ProductImagesItems = null;
                            ProductImagesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductImages>>(data);
                            if (ProductImagesItems != null && ProductImagesItems.Count > 0)
                            {
                                string[] strIds = new string[ProductImagesItems.Count];
                                for (int i = 0; i < ProductImagesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ProductImagesItems[i].Id);
                                }
                                MainDefinitions.ProductImagesDB.ConvertManyDates(ProductImagesItems);

                                // Unedited ProductImages rows with the incoming Ids are removed
                                // before the save.
                                string strIn = "Delete from ProductImages where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ProductImagesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ProductImagesDB.SaveManyItems(ProductImagesItems, false);
                                // The count is ProductImagesItems.Count.
                                SetRadiusSyncStatusLocal("ProductImages", ProductImagesItems.Count, msg);
                            }
                            break;
                        #endregion ProductImages
                        #region SalesOrderItemLocalMerged
                        // SalesOrderItemLocalMerged uses the handle on MainLib rather than
                        // MainDefinitions, with the shared sequence.
                        case "SalesOrderItemLocalMerged":
                            List<SalesOrderItemLocalMerged> SalesOrderItemLocalMergedItems = null;
                            SalesOrderItemLocalMergedItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderItemLocalMerged>>(data);
                            if (SalesOrderItemLocalMergedItems != null && SalesOrderItemLocalMergedItems.Count > 0)
                            {
                                string[] strIds = new string[SalesOrderItemLocalMergedItems.Count];
                                for (int i = 0; i < SalesOrderItemLocalMergedItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SalesOrderItemLocalMergedItems[i].Id);
                                }
                                MainLib.SalesOrderItemLocalMergedDB.ConvertManyDates(SalesOrderItemLocalMergedItems);

                                // Ids 2 and 3 give: Delete from SalesOrderItemLocalMerged where Id
                                // In ('2','3') AND Editted = 0;
                                string strIn = "Delete from SalesOrderItemLocalMerged where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainLib.SalesOrderItemLocalMergedDB.ExecuteNonQuery(strIn);

                                MainLib.SalesOrderItemLocalMergedDB.SaveManyItems(SalesOrderItemLocalMergedItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("SalesOrderItemLocalMerged", SalesOrderItemLocalMergedItems.Count, msg);
                            }
                            break;
                        #endregion SalesOrderItemLocalMerged
                        #region StopDocument
                        // StopDocument also goes through MainLib; key, type, table and label all
                        // read StopDocument.
                        case "StopDocument":
                            List<StopDocument> StopDocumentItems = null;                            
                            StopDocumentItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StopDocument>>(data);
                            if (StopDocumentItems != null && StopDocumentItems.Count > 0)
                            {
                                string[] strIds = new string[StopDocumentItems.Count];
                                for (int i = 0; i < StopDocumentItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(StopDocumentItems[i].Id);
                                }
                                MainLib.StopDocumentDB.ConvertManyDates(StopDocumentItems);

                                // StopDocument rows with Editted not 0 survive this statement.
                                string strIn = "Delete from StopDocument where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainLib.StopDocumentDB.ExecuteNonQuery(strIn);

                                MainLib.StopDocumentDB.SaveManyItems(StopDocumentItems, false);
                                // The count is StopDocumentItems.Count.
                                SetRadiusSyncStatusLocal("StopDocument", StopDocumentItems.Count, msg);
                            }
                            break;
                        #endregion StopDocument
                        #region SOPickingStatus
                        // SOPickingStatus keeps one name for key, type, table and label, distinct
                        // from the SOPickingStatusMsg case above.
                        case "SOPickingStatus":
                            List<SOPickingStatus> SOPickingStatusItems = null;
                            SOPickingStatusItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SOPickingStatus>>(data);
                            if (SOPickingStatusItems != null && SOPickingStatusItems.Count > 0)
                            {
                                string[] strIds = new string[SOPickingStatusItems.Count];
                                for (int i = 0; i < SOPickingStatusItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SOPickingStatusItems[i].Id);
                                }
                                MainDefinitions.SOPickingStatusDB.ConvertManyDates(SOPickingStatusItems);

                                // Id 6 alone gives: Delete from SOPickingStatus where Id In ('6')
                                // AND Editted = 0;
                                string strIn = "Delete from SOPickingStatus where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SOPickingStatusDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SOPickingStatusDB.SaveManyItems(SOPickingStatusItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("SOPickingStatus", SOPickingStatusItems.Count, msg);
                            }
                            break;
                        #endregion SOPickingStatus
                        #region SOPickingOrderItemNotes
                        // SOPickingOrderItemNotes follows the shared sequence through
                        // SOPickingOrderItemNotesDB.
                        case "SOPickingOrderItemNotes":
                            List<SOPickingOrderItemNotes> SOPickingOrderItemNotesItems = null;
                            SOPickingOrderItemNotesItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SOPickingOrderItemNotes>>(data);
                            if (SOPickingOrderItemNotesItems != null && SOPickingOrderItemNotesItems.Count > 0)
                            {
                                string[] strIds = new string[SOPickingOrderItemNotesItems.Count];
                                for (int i = 0; i < SOPickingOrderItemNotesItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(SOPickingOrderItemNotesItems[i].Id);
                                }
                                MainDefinitions.SOPickingOrderItemNotesDB.ConvertManyDates(SOPickingOrderItemNotesItems);

                                // Unedited SOPickingOrderItemNotes rows with the incoming Ids are
                                // cleared before the save.
                                string strIn = "Delete from SOPickingOrderItemNotes where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.SOPickingOrderItemNotesDB.ExecuteNonQuery(strIn);

                                MainDefinitions.SOPickingOrderItemNotesDB.SaveManyItems(SOPickingOrderItemNotesItems, false);
                                // The count is SOPickingOrderItemNotesItems.Count.
                                SetRadiusSyncStatusLocal("SOPickingOrderItemNotes", SOPickingOrderItemNotesItems.Count, msg);
                            }
                            break;
                        #endregion SOPickingOrderItemNotes
                        #region Price Override
                        // The case key is PriceOverride without the space used in the region name,
                        // and the handle lives on MainLib.
                        case "PriceOverride":
                            List<PriceOverride> PriceOverrideItems = null;
                            PriceOverrideItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PriceOverride>>(data);
                            if (PriceOverrideItems != null && PriceOverrideItems.Count > 0)
                            {
                                string[] strIds = new string[PriceOverrideItems.Count];
                                for (int i = 0; i < PriceOverrideItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(PriceOverrideItems[i].Id);
                                }
                                MainLib.PriceOverrideDB.ConvertManyDates(PriceOverrideItems);
                                // Ids 30 and 31 give: Delete from PriceOverride where Id In
                                // ('30','31') AND Editted = 0;
                                string strIn = "Delete from PriceOverride where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainLib.PriceOverrideDB.ExecuteNonQuery(strIn);

                                MainLib.PriceOverrideDB.SaveManyItems(PriceOverrideItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("PriceOverride", PriceOverrideItems.Count, msg);
                            }
                            break;
                        #endregion Price Override
                        #region Pricing module
                        // PricingModule is matched by the key without a space, although the region
                        // reads Pricing module.
                        case "PricingModule":
                            List<PricingModule> PricingModuleItems = null;
                            PricingModuleItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PricingModule>>(data);
                            if (PricingModuleItems != null && PricingModuleItems.Count > 0)
                            {
                                string[] strIds = new string[PricingModuleItems.Count];
                                for (int i = 0; i < PricingModuleItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(PricingModuleItems[i].Id);
                                }
                                MainDefinitions.PricingModuleDB.ConvertManyDates(PricingModuleItems);

                                // PricingModule rows with Editted not 0 are kept.
                                string strIn = "Delete from PricingModule where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.PricingModuleDB.ExecuteNonQuery(strIn);

                                MainDefinitions.PricingModuleDB.SaveManyItems(PricingModuleItems, false);
                                // The count is PricingModuleItems.Count.
                                SetRadiusSyncStatusLocal("PricingModule", PricingModuleItems.Count, msg);
                            }
                            break;
                        #endregion Pricing module
                        #region Client Options
                        // The key ClientOption is singular, although the region reads Client
                        // Options.
                        case "ClientOption":
                            List<ClientOption> ClientOptionItems = null;
                            ClientOptionItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ClientOption>>(data);
                            if (ClientOptionItems != null && ClientOptionItems.Count > 0)
                            {
                                string[] strIds = new string[ClientOptionItems.Count];
                                for (int i = 0; i < ClientOptionItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(ClientOptionItems[i].Id);
                                }
                                MainDefinitions.ClientOptionDB.ConvertManyDates(ClientOptionItems);

                                // Ids 1 and 2 give: Delete from ClientOption where Id In ('1','2')
                                // AND Editted = 0;
                                string strIn = "Delete from ClientOption where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.ClientOptionDB.ExecuteNonQuery(strIn);

                                MainDefinitions.ClientOptionDB.SaveManyItems(ClientOptionItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("ClientOption", ClientOptionItems.Count, msg);
                            }
                            break;
                        #endregion Client Options
                        #region InvoiceStop
                        // InvoiceStop keeps one name for key, type, table and label.
                        case "InvoiceStop":
                            List<InvoiceStop> InvoiceStopItems = null;
                            InvoiceStopItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InvoiceStop>>(data);
                            if (InvoiceStopItems != null && InvoiceStopItems.Count > 0)
                            {
                                string[] strIds = new string[InvoiceStopItems.Count];
                                for (int i = 0; i < InvoiceStopItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(InvoiceStopItems[i].Id);
                                }
                                MainDefinitions.InvoiceStopDB.ConvertManyDates(InvoiceStopItems);

                                // Unedited InvoiceStop rows with the incoming Ids are removed
                                // before the save.
                                string strIn = "Delete from InvoiceStop where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.InvoiceStopDB.ExecuteNonQuery(strIn);

                                MainDefinitions.InvoiceStopDB.SaveManyItems(InvoiceStopItems, false);
                                // The count is InvoiceStopItems.Count.
                                SetRadiusSyncStatusLocal("InvoiceStop", InvoiceStopItems.Count, msg);
                            }
                            break;
                        #endregion InvoiceStop
                        #region InvoiceImage
                        // InvoiceImage records are held in InvoiceImagItems and go through
                        // InvoiceImageDB with the shared sequence.
                        case "InvoiceImage":
                            List<InvoiceImage> InvoiceImagItems = null;
                            InvoiceImagItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InvoiceImage>>(data);
                            if (InvoiceImagItems != null && InvoiceImagItems.Count > 0)
                            {
                                string[] strIds = new string[InvoiceImagItems.Count];
                                for (int i = 0; i < InvoiceImagItems.Count; i++)
                                {
                                    strIds[i] = QuoteSqlValue(InvoiceImagItems[i].Id);
                                }
                                MainDefinitions.InvoiceImageDB.ConvertManyDates(InvoiceImagItems);

                                // Id 11 alone gives: Delete from InvoiceImage where Id In ('11')
                                // AND Editted = 0;
                                string strIn = "Delete from InvoiceImage where Id In (" + string.Join(",", strIds) + ") AND Editted = 0;";
                                MainDefinitions.InvoiceImageDB.ExecuteNonQuery(strIn);

                                MainDefinitions.InvoiceImageDB.SaveManyItems(InvoiceImagItems, false);
                                // The label matches the key.
                                SetRadiusSyncStatusLocal("InvoiceImage", InvoiceImagItems.Count, msg);
                            }
                            break;
                            #endregion InvoiceImage
                    }
                }
                catch (Exception ex)
                {
                    // Logs the table name and the exception message through Logger.LogInfo. The
                    // exception type and stack trace are not passed on, and the method then
                    // returns normally, so no status is recorded for the failed batch.
                    GalreNix.Logger.LogInfo(target_table, ex.Message);
                }
            }
        }
    }
}
