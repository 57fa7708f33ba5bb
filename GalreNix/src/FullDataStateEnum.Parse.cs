/*
 * Turns each server reply of the full download into rows of the local database, and reports how
 * far the download has got. ParseJSONFullDatabase is called once per step with a state number. The
 * switch maps each group of four states to one table, deserializes sBuffer into a list of that
 * table's type with Newtonsoft.Json, converts the dates and writes the rows. Most tables are
 * written by deleting each incoming Id with a SQL command built through SqlQuote and then
 * bulk-saving the batch. Some tables are saved directly with the caller's bUpdate flag, and users,
 * user roles and sync status have their own rules. No state is kept between calls, so the caller
 * decides the order of the steps, and each call reports its progress value, the batch's newest
 * receive date and its row count through the ref parameters and the return value.
 */
using System;
using System.Collections.Generic;

using GalreNix;

namespace GalreNix
{
    public partial class FullDataStateEnum
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal; for example
        /// O'Brien becomes O''Brien. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        static string SqlQuote(object value)
        {
            // Convert.ToString turns the key into text before the quotes are doubled, whatever
            // type the key has, so one helper serves every table's Id as well as the AccountId and
            // ProductId pair used for account inventory.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Handles the server JSON for one step of the full download. The step is chosen by the int
        /// state, cast to FULLR360DATA_STATE. It stores the rows in the local table, reports
        /// progress through nPercentValue and nMaxPercentValue, and sets dtUpdateDate to the newest
        /// receive date in the batch. It returns the number of rows received. It returns 0 for
        /// token steps, unknown states, a null list or any exception.
        /// </summary>
        static public int ParseJSONFullDatabase(int state, ref int nPercentValue, ref int nMaxPercentValue, ref DateTime dtUpdateDate, UpdateDataCommon.HTTP_RSP hrResponse, bool bUpdate)
        {
            // Every exception raised outside the per-table catches ends here, so the caller always
            // gets a count and never an exception.
            try
            {
                // The server can send several empty arrays joined together. That text is not one
                // valid JSON array, so it is collapsed to "[]" and deserializes to an empty list.
                if (hrResponse.sBuffer == "[][]" || hrResponse.sBuffer== "[][][]")
                    hrResponse.sBuffer = "[]";

                // Casting an int to an enum never throws in C#. A number that matches no member
                // still becomes a FULLR360DATA_STATE value, matches no case below, and goes on to
                // the reset of nPercentValue and the return of 0 at the end of the method.
                FullDataStateEnum.FULLR360DATA_STATE eState = (FullDataStateEnum.FULLR360DATA_STATE)state;
                // Table steps report progress against a ceiling of 66, which leaves room for the
                // image steps that follow.
                nMaxPercentValue = 66;  // we will add Images at the end
                // Each table accepts all four states of its request cycle (poll-for-send, send,
                // poll-for-read, read). The same parse runs whichever of the four the caller
                // passes.
                switch (eState)
                {
                    // sBuffer is not read for any of these four states, and dtUpdateDate keeps the
                    // value the caller passed in, so a token reply leaves the local database and
                    // the update date untouched.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_TOKEN_POLL_FOR_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_TOKEN_SEND_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_TOKEN_POLL_FOR_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_TOKEN_READ_RESPONSE:
                        // Token steps carry no table data. They report no progress and no rows.
                        nPercentValue = 0;
                        // Returning here skips the final reset, but the result is the same 0 for
                        // both progress and count.
                        return 0;

                    // Address is the first table step and reports 1. The table steps report rising
                    // values in the order the cases appear, from 1 up to 69, and the gaps between
                    // them are values this method never reports.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ADDRESS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_ADDRESS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ADDRESS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_ADDRESS_RESPONSE:
                        {
                            // The list is declared outside the try so that the return after the
                            // catch block can read its Count once the try has finished without
                            // returning.
                            List<Address> myAddresses = null;
                            // This inner try covers only the address work. Anything thrown here is
                            // logged under the address method code and never reaches the outer
                            // catch.
                            try
                            {
                                // Here the progress value is set inside the try, unlike most
                                // tables. It is the first statement, though, so the caller still
                                // sees 1 even when the parse on the next line throws.
                                nPercentValue = 1;
                                // Newtonsoft returns null for the JSON literal null. An empty
                                // array gives an empty list, which saves nothing and returns 0.
                                myAddresses = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Address>>(hrResponse.sBuffer);

                                // Dates are converted before saving so the stored rows and
                                // GetMaxReceiveDate see the converted values.
                                MainDefinitions.AddressDB.ConvertManyDates(myAddresses);

                                // This table is saved directly, with the caller's bUpdate flag. No
                                // rows are deleted by Id first.
                                MainDefinitions.AddressDB.SaveManyItems(myAddresses, bUpdate);

                                // dtUpdateDate is set before the null check, so any batch that
                                // reaches this line updates it.
                                dtUpdateDate = MainDefinitions.AddressDB.GetMaxReceiveDate(myAddresses);
                                // This check runs only after ConvertManyDates, SaveManyItems and
                                // GetMaxReceiveDate have returned for the list they were given.
                                // Once it passes, the list is known to be non-null and the Count
                                // read after the try is valid.
                                if (myAddresses == null)
                                    return 0;
                            }
                            catch (Exception ex)
                            {
                                // Each table logs under its own view and method code and returns
                                // 0, so a bad batch does not stop the later steps.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_ADDRESS_RESPONSE);
                                // When the failure comes before the GetMaxReceiveDate line,
                                // dtUpdateDate keeps whatever value it held when this call began,
                                // because the assignment was never reached.
                                return 0;
                            }
                            // The row count is returned so the caller can tell an empty batch (0)
                            // from a filled one.
                            return myAddresses.Count;
                        }

                    // Account inventory reports 2. Its rows are keyed on the pair AccountId and
                    // ProductId rather than on Id, and nothing is written to the table unless
                    // bUpdate is true.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ACCOUNTINVENTORY_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_ACCOUNTINVENTORY_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ACCOUNTINVENTORY_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_ACCOUNTINVENTORY_RESPONSE:
                        {
                            // This is set before the try, so a failed parse still leaves 2 in the
                            // caller's progress value while the method returns 0.
                            nPercentValue = 2;
                            // The list is declared with null outside the try so the final return
                            // can read its Count. That return is reached only when the try
                            // finished without returning.
                            List<AccountInventory> myAccountInventory = null;
                            try
                            {
                                // A reply holding two JSON objects yields a list of two
                                // AccountInventory items. A reply of "[]", including one collapsed
                                // from "[][]" above, yields an empty list, so the loop below runs
                                // zero times and the method returns 0.
                                myAccountInventory = Newtonsoft.Json.JsonConvert.DeserializeObject<List<AccountInventory>>(hrResponse.sBuffer);

                                // Dates are converted before the flag is tested, so the converted
                                // values reach both the store and GetMaxReceiveDate whichever
                                // branch follows.
                                MainDefinitions.AccountInventoryDB.ConvertManyDates(myAccountInventory);

                                // The whole write path sits under this flag. With bUpdate false
                                // the batch is only parsed, date-converted and measured.
                                if (bUpdate)
                                {
                                    // Rows are handled one at a time. A batch of 30 items issues
                                    // 30 lookups by ProductId and 30 delete commands before the
                                    // single bulk save that follows the loop.
                                    foreach (AccountInventory item in myAccountInventory)
                                    {
                                        if (MainDefinitions.AccountInventoryDB.GetItemsFromIdOfField("ProductId", item.ProductId).Count == 0)
                                        {
                                            MainDefinitions.AccountInventoryDB.SaveItem(item);
                                        }
                                        // Both key values pass through SqlQuote, so an AccountId
                                        // or ProductId that holds a quote stays inside its
                                        // literal. A SQL DELETE removes every stored row that
                                        // matches the pair, not just the first one.
                                        string query = "Delete from AccountInventory where AccountId = '" + SqlQuote(item.AccountId) + "' AND ProductId = '" + SqlQuote(item.ProductId) + "';";
                                        MainDefinitions.AccountInventoryDB.ExecuteCommand<AccountInventory>(query);
                                    }

                                    // This bulk save is reached only when bUpdate is true. When
                                    // bUpdate is false, nothing is written for this table, but
                                    // dtUpdateDate is still set below.
                                    MainDefinitions.AccountInventoryDB.SaveManyItems(myAccountInventory, false);
                                }

                                // This runs on both branches of the flag, so the caller gets the
                                // batch's newest receive date even when nothing was stored.
                                dtUpdateDate = MainDefinitions.AccountInventoryDB.GetMaxReceiveDate(myAccountInventory);
                                if (myAccountInventory == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The account inventory method code separates failures of this
                                // step from those of the other tables in the error log.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_ACCOUNTINVENTORY_RESPONSE);
                                // Returning 0 from the catch lets the caller move on to the next
                                // step. Any lookups, saves or deletes that ran before the failure
                                // are not undone here.
                                return 0;
                            }
                            // This is the number of rows parsed, not the number written. With
                            // bUpdate false a batch of 40 rows still returns 40.
                            return myAccountInventory.Count;
                        }

                    // Allocation reports 3. It is the first table written with the delete-by-Id
                    // then bulk-save pattern that most later cases repeat, with only the type,
                    // table, store and log code changed.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ALLOCATION_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_ALLOCATION_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ALLOCATION_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_ALLOCATION_RESPONSE:
                        {
                            // Most tables set their progress value here, before the try, so a
                            // parse failure does not hide which step was reached.
                            nPercentValue = 3;
                            List<Allocation> myAllocation = null;
                            try
                            {
                                // Each element of the JSON array becomes one Allocation. An object
                                // with fields the type does not have is still read, as long as the
                                // text is a valid JSON array.
                                myAllocation = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Allocation>>(hrResponse.sBuffer);

                                // ConvertManyDates returns nothing that is used, so any conversion
                                // it makes lands in the objects of this list, which the bulk save
                                // below then stores.
                                MainDefinitions.AllocationDB.ConvertManyDates(myAllocation);

                                // Each incoming row's Id is deleted first, then the whole batch is
                                // inserted with bUpdate false. The effect is an upsert by Id: rows
                                // already stored are replaced, and local rows missing from the
                                // batch are left untouched.
                                foreach (Allocation item in myAllocation)
                                {
                                    // The Id goes through SqlQuote so an embedded quote cannot end
                                    // the literal early.
                                    string query = "Delete from Allocation where Id = '" + SqlQuote(item.Id) + "';";
                                    // Each delete runs as its own command. A batch of 250 rows
                                    // issues 250 DELETE statements and then one bulk save. No
                                    // transaction is opened here, so if a later delete throws, the
                                    // earlier deletes stay done and the batch is not saved.
                                    MainDefinitions.AllocationDB.ExecuteCommand<Allocation>(query);
                                }

                                // Passing false here keeps to the delete-then-insert pattern,
                                // which does not depend on the caller's bUpdate. The same applies
                                // to every table saved this way below.
                                MainDefinitions.AllocationDB.SaveManyItems(myAllocation,false);

                                // The newest receive date is taken from the parsed batch, not read
                                // back from the table, so it reflects exactly the rows this reply
                                // carried.
                                dtUpdateDate = MainDefinitions.AllocationDB.GetMaxReceiveDate(myAllocation);
                                // For a JSON null the foreach above throws a
                                // NullReferenceException first. On this table a null reply
                                // therefore ends in the catch and is logged, and this check is
                                // passed only by a real list.
                                if (myAllocation == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Allocation failures are logged under their own method code and
                                // cause 0 to be returned. Rows deleted before the failure stay
                                // deleted.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_ALLOCATION_RESPONSE);
                                return 0;
                            }
                            // A batch of 12 rows returns 12. The caller gets the size of the
                            // reply, whatever the table held before.
                            return myAllocation.Count;
                        }

                    // Collection follows the same pattern as allocation, writing to the Collection
                    // table through MainDefinitions.CollectionDB.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_COLLECTION_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_COLLECTION_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_COLLECTION_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_COLLECTION_RESPONSE:
                        {
                            // Collection reports 11. The jump from 3 means the progress bar moves
                            // in uneven steps.
                            nPercentValue = 11;
                            List<Collection> myCollection = null;
                            try
                            {
                                // An empty array gives an empty list, so no delete runs, an empty
                                // bulk save is requested and the method returns 0.
                                myCollection = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Collection>>(hrResponse.sBuffer);

                                MainDefinitions.CollectionDB.ConvertManyDates(myCollection);

                                // If two rows in one batch share an Id, the same delete simply
                                // runs twice, and the second finds nothing left to remove.
                                foreach (Collection item in myCollection)
                                {
                                    string query = "Delete from Collection where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CollectionDB.ExecuteCommand<Collection>(query);
                                }

                                // The bulk save must follow the deletes. If the order were
                                // swapped, the deletes would remove the rows that had just been
                                // written.
                                MainDefinitions.CollectionDB.SaveManyItems(myCollection, false);

                                // dtUpdateDate is overwritten by every table step, so after a run
                                // of calls it holds the date from the last step that reached this
                                // line, not the newest across all tables.
                                dtUpdateDate = MainDefinitions.CollectionDB.GetMaxReceiveDate(myCollection);
                                if (myCollection == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The log entry names the collection read step, so the failing
                                // table can be found without the reply text.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_COLLECTION_RESPONSE);
                                return 0;
                            }
                            // The Count comes from the parsed list and is read after the try, so
                            // it is reached only when the try finished without returning.
                            return myCollection.Count;
                        }

                    // Collection distribution rows are replaced by Id in the
                    // CollectionDistribution table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_COLLECTIONDISTRIBUTION_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_COLLECTIONDISTRIBUTION_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_COLLECTIONDISTRIBUTION_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_COLLECTIONDISTRIBUTION_RESPONSE:
                        {
                            // Collection distribution reports 12, one step after collections.
                            nPercentValue = 12;
                            List<CollectionDistribution> myCollectionDistribution = null;
                            try
                            {
                                // If sBuffer is not a JSON array, for example an error object or
                                // plain text, DeserializeObject throws. The catch below then logs
                                // it and returns 0 without touching the table.
                                myCollectionDistribution = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CollectionDistribution>>(hrResponse.sBuffer);

                                MainDefinitions.CollectionDistributionDB.ConvertManyDates(myCollectionDistribution);

                                foreach (CollectionDistribution item in myCollectionDistribution)
                                {
                                    // The quoted Id makes one statement per row. An Id with a
                                    // quote in it has that quote doubled, so the statement still
                                    // targets that single value.
                                    string query = "Delete from CollectionDistribution where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CollectionDistributionDB.ExecuteCommand<CollectionDistribution>(query);
                                }

                                // Rows stored locally whose Id is not in this reply survive. A
                                // full download of this table therefore adds and replaces rows but
                                // never removes them.
                                MainDefinitions.CollectionDistributionDB.SaveManyItems(myCollectionDistribution, false);

                                dtUpdateDate = MainDefinitions.CollectionDistributionDB.GetMaxReceiveDate(myCollectionDistribution);
                                if (myCollectionDistribution == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_COLLECTIONDISTRIBUTION_RESPONSE);
                                // This step's failure leaves progress at 12 and the count at 0,
                                // and whatever deletes ran before the error are kept.
                                return 0;
                            }
                            return myCollectionDistribution.Count;
                        }

                    // Local sales orders from the server are written to the SalesOrderLocal table
                    // with the same delete-then-save steps.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERLOCAL_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SALESORDERLOCAL_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERLOCAL_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SALESORDERLOCAL_RESPONSE:
                        {
                            // Local sales orders report 14.
                            nPercentValue = 14;
                            List<SalesOrderLocal> mySalesOrderLocal = null;
                            try
                            {
                                // Each JSON object becomes a SalesOrderLocal. The local-side rows
                                // and the server-side SalesOrder rows handled later live in
                                // different tables.
                                mySalesOrderLocal = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderLocal>>(hrResponse.sBuffer);

                                MainDefinitions.SalesOrderLocalDB.ConvertManyDates(mySalesOrderLocal);

                                foreach (SalesOrderLocal item in mySalesOrderLocal)
                                {
                                    // The table name is written into the command text, so a change
                                    // to the table name must be made here as well as in the store.
                                    string query = "Delete from SalesOrderLocal where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.SalesOrderLocalDB.ExecuteCommand<SalesOrderLocal>(query);
                                }

                                // The false flag is fixed here. The caller's bUpdate does not
                                // change how this table is written.
                                MainDefinitions.SalesOrderLocalDB.SaveManyItems(mySalesOrderLocal, false);

                                dtUpdateDate = MainDefinitions.SalesOrderLocalDB.GetMaxReceiveDate(mySalesOrderLocal);
                                if (mySalesOrderLocal == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERLOCAL_RESPONSE);
                                return 0;
                            }
                            // The count returned lets the caller tell a filled batch from an empty
                            // one for local sales orders.
                            return mySalesOrderLocal.Count;
                        }

                    // Local sales order items use the SalesOrderItemLocal table. The merged
                    // variant further down uses a different table and store.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEMLOCAL_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SALESORDERITEMLOCAL_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEMLOCAL_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SALESORDERITEMLOCAL_RESPONSE:
                        {
                            // Local sales order items report 15.
                            nPercentValue = 15;
                            List<SalesOrderItemLocal> mySalesOrderItemLocal = null;
                            try
                            {
                                mySalesOrderItemLocal = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderItemLocal>>(hrResponse.sBuffer);

                                MainDefinitions.SalesOrderItemLocalDB.ConvertManyDates(mySalesOrderItemLocal);

                                foreach (SalesOrderItemLocal item in mySalesOrderItemLocal)
                                {
                                    // One delete per item Id. An order with 100 item rows in the
                                    // reply costs 100 commands before the save.
                                    string query = "Delete from SalesOrderItemLocal where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.SalesOrderItemLocalDB.ExecuteCommand<SalesOrderItemLocal>(query);
                                }

                                // The items are saved in the order the server sent them. Nothing
                                // here sorts or groups them by order.
                                MainDefinitions.SalesOrderItemLocalDB.SaveManyItems(mySalesOrderItemLocal, false);

                                dtUpdateDate = MainDefinitions.SalesOrderItemLocalDB.GetMaxReceiveDate(mySalesOrderItemLocal);
                                if (mySalesOrderItemLocal == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEMLOCAL_RESPONSE);
                                return 0;
                            }
                            // The Count covers the item rows in this reply only, not the items
                            // already stored.
                            return mySalesOrderItemLocal.Count;
                        }

                    // Customers are replaced by Id in the Customer table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_CUSTOMER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_CUSTOMER_RESPONSE:
                        {
                            // Customers report 16.
                            nPercentValue = 16;
                            List<Customer> myCustomer = null;
                            try
                            {
                                // A reply of "[][][]" reaches here as "[]" because of the collapse
                                // at the top, and gives an empty customer list and a count of 0.
                                myCustomer = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Customer>>(hrResponse.sBuffer);

                                MainDefinitions.CustomerDB.ConvertManyDates(myCustomer);

                                foreach (Customer item in myCustomer)
                                {
                                    // Deleting by Id before the save means a customer whose fields
                                    // changed on the server is stored with the new values, with no
                                    // merge with the old row.
                                    string query = "Delete from Customer where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CustomerDB.ExecuteCommand<Customer>(query);
                                }

                                MainDefinitions.CustomerDB.SaveManyItems(myCustomer, false);

                                // The customer step's newest receive date replaces whatever the
                                // previous step left in dtUpdateDate.
                                dtUpdateDate = MainDefinitions.CustomerDB.GetMaxReceiveDate(myCustomer);
                                if (myCustomer == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Customer failures are logged under their own read-response code.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_CUSTOMER_RESPONSE);
                                return 0;
                            }
                            return myCustomer.Count;
                        }

                    // Customer custom fields use the same delete-then-save steps on the
                    // CustomerCustomField table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMFIELD_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_CUSTOMERCUSTOMFIELD_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMFIELD_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_CUSTOMERCUSTOMFIELD_RESPONSE:
                        {
                            // Customer custom fields report 17, and the custom info and custom map
                            // steps follow at 18 and 19.
                            nPercentValue = 17;
                            List<CustomerCustomField> myCustomerCustomField = null;
                            try
                            {
                                myCustomerCustomField = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerCustomField>>(hrResponse.sBuffer);

                                MainDefinitions.CustomerCustomFieldDB.ConvertManyDates(myCustomerCustomField);

                                foreach (CustomerCustomField item in myCustomerCustomField)
                                {
                                    // Each field row is removed by its own Id before the batch is
                                    // saved, so a definition the server changed replaces the
                                    // stored one.
                                    string query = "Delete from CustomerCustomField where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CustomerCustomFieldDB.ExecuteCommand<CustomerCustomField>(query);
                                }

                                MainDefinitions.CustomerCustomFieldDB.SaveManyItems(myCustomerCustomField, false);

                                // The receive date comes from this batch's field rows, after the
                                // date conversion above.
                                dtUpdateDate = MainDefinitions.CustomerCustomFieldDB.GetMaxReceiveDate(myCustomerCustomField);
                                if (myCustomerCustomField == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_CUSTOMERCUSTOMFIELD_RESPONSE);
                                return 0;
                            }
                            return myCustomerCustomField.Count;
                        }

                    // Customer custom info rows are written to the CustomerCustomInfo table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMINFO_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_CUSTOMERCUSTOMINFO_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMINFO_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_CUSTOMERCUSTOMINFO_RESPONSE:
                        {
                            // Customer custom info reports 18.
                            nPercentValue = 18;
                            List<CustomerCustomInfo> myCustomerCustomInfo = null;
                            try
                            {
                                myCustomerCustomInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerCustomInfo>>(hrResponse.sBuffer);

                                MainDefinitions.CustomerCustomInfoDB.ConvertManyDates(myCustomerCustomInfo);

                                foreach (CustomerCustomInfo item in myCustomerCustomInfo)
                                {
                                    // Rows are deleted singly by Id. Info rows that the server no
                                    // longer sends stay in the table.
                                    string query = "Delete from CustomerCustomInfo where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CustomerCustomInfoDB.ExecuteCommand<CustomerCustomInfo>(query);
                                }

                                MainDefinitions.CustomerCustomInfoDB.SaveManyItems(myCustomerCustomInfo, false);

                                // If the batch is empty, what this date becomes depends on
                                // GetMaxReceiveDate. The assignment still runs.
                                dtUpdateDate = MainDefinitions.CustomerCustomInfoDB.GetMaxReceiveDate(myCustomerCustomInfo);
                                if (myCustomerCustomInfo == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_CUSTOMERCUSTOMINFO_RESPONSE);
                                return 0;
                            }
                            return myCustomerCustomInfo.Count;
                        }

                    // Customer custom maps are written to the CustomerCustomMap table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMMAP_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_CUSTOMERCUSTOMMAP_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMMAP_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_CUSTOMERCUSTOMMAP_RESPONSE:
                        {
                            // Customer custom maps report 19, the last of the customer group
                            // before delivery orders.
                            nPercentValue = 19;
                            List<CustomerCustomMap> myCustomerCustomMap = null;
                            try
                            {
                                myCustomerCustomMap = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerCustomMap>>(hrResponse.sBuffer);

                                MainDefinitions.CustomerCustomMapDB.ConvertManyDates(myCustomerCustomMap);

                                foreach (CustomerCustomMap item in myCustomerCustomMap)
                                {
                                    // Each map row's Id is quoted and deleted before the batch is
                                    // saved again.
                                    string query = "Delete from CustomerCustomMap where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CustomerCustomMapDB.ExecuteCommand<CustomerCustomMap>(query);
                                }

                                MainDefinitions.CustomerCustomMapDB.SaveManyItems(myCustomerCustomMap, false);

                                dtUpdateDate = MainDefinitions.CustomerCustomMapDB.GetMaxReceiveDate(myCustomerCustomMap);
                                if (myCustomerCustomMap == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Map failures are logged under the custom map code and cause 0 to
                                // be returned for this step.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_CUSTOMERCUSTOMMAP_RESPONSE);
                                return 0;
                            }
                            return myCustomerCustomMap.Count;
                        }

                    // Delivery orders are replaced by Id in the DeliveryOrder table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DELIVERY_ORDER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_DELIVERY_ORDER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DELIVERY_ORDER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_DELIVERY_ORDER_RESPONSE:
                        {
                            // Delivery orders report 24, a jump of five from the customer custom
                            // map step.
                            nPercentValue = 24;
                            List<DeliveryOrder> myDeliveryOrder = null;
                            try
                            {
                                myDeliveryOrder = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DeliveryOrder>>(hrResponse.sBuffer);

                                MainDefinitions.DeliveryOrderDB.ConvertManyDates(myDeliveryOrder);

                                foreach (DeliveryOrder item in myDeliveryOrder)
                                {
                                    // A delivery order sent again by the server is deleted and
                                    // saved fresh, so fields the server cleared do not survive
                                    // from the old row.
                                    string query = "Delete from DeliveryOrder where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.DeliveryOrderDB.ExecuteCommand<DeliveryOrder>(query);
                                }

                                // The bulk save follows all the deletes for this reply.
                                MainDefinitions.DeliveryOrderDB.SaveManyItems(myDeliveryOrder, false);

                                dtUpdateDate = MainDefinitions.DeliveryOrderDB.GetMaxReceiveDate(myDeliveryOrder);
                                if (myDeliveryOrder == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_DELIVERY_ORDER_RESPONSE);
                                return 0;
                            }
                            // Returns the number of delivery orders parsed, which can be 0 for an
                            // empty array.
                            return myDeliveryOrder.Count;
                        }

                    // Delivery order items use the DeliveryOrderItem table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DELIVERY_ORDER_ITEM_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_DELIVERY_ORDER_ITEM_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DELIVERY_ORDER_ITEM_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_DELIVERY_ORDER_ITEM_RESPONSE:
                        {
                            // Delivery order items report 25, right after their orders.
                            nPercentValue = 25;
                            List<DeliveryOrderItem> myDeliveryOrderItem = null;
                            try
                            {
                                myDeliveryOrderItem = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DeliveryOrderItem>>(hrResponse.sBuffer);

                                MainDefinitions.DeliveryOrderItemDB.ConvertManyDates(myDeliveryOrderItem);

                                foreach (DeliveryOrderItem item in myDeliveryOrderItem)
                                {
                                    // Item rows are matched on their own Id, not on the delivery
                                    // order they belong to, so items removed from an order on the
                                    // server stay stored locally.
                                    string query = "Delete from DeliveryOrderItem where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.DeliveryOrderItemDB.ExecuteCommand<DeliveryOrderItem>(query);
                                }

                                MainDefinitions.DeliveryOrderItemDB.SaveManyItems(myDeliveryOrderItem, false);

                                dtUpdateDate = MainDefinitions.DeliveryOrderItemDB.GetMaxReceiveDate(myDeliveryOrderItem);
                                if (myDeliveryOrderItem == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_DELIVERY_ORDER_ITEM_RESPONSE);
                                return 0;
                            }
                            // The Count read here is that of the item list, whatever number of
                            // orders the items belong to.
                            return myDeliveryOrderItem.Count;
                        }

                    // The OGINVOICES states fill the Invoices table with the Invoices type. The
                    // state names and the table name differ.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_OGINVOICES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_OGINVOICES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_OGINVOICES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_OGINVOICES_RESPONSE:
                        {
                            // Invoices report 28.
                            nPercentValue = 28;
                            List<Invoices> myInvoices = null;
                            try
                            {
                                myInvoices = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Invoices>>(hrResponse.sBuffer);

                                MainDefinitions.InvoicesDB.ConvertManyDates(myInvoices);

                                foreach (Invoices item in myInvoices)
                                {
                                    // Each invoice Id is deleted before the batch is saved, so an
                                    // invoice sent twice in separate replies ends up stored once
                                    // per Id.
                                    string query = "Delete from Invoices where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.InvoicesDB.ExecuteCommand<Invoices>(query);
                                }

                                MainDefinitions.InvoicesDB.SaveManyItems(myInvoices, false);

                                // The invoice batch's newest receive date becomes dtUpdateDate.
                                dtUpdateDate = MainDefinitions.InvoicesDB.GetMaxReceiveDate(myInvoices);
                                if (myInvoices == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_OGINVOICES_RESPONSE);
                                return 0;
                            }
                            return myInvoices.Count;
                        }

                    // The OGINVOICEITEMS states fill the InvoiceItems table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_OGINVOICEITEMS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_OGINVOICEITEMS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_OGINVOICEITEMS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_OGINVOICEITEMS_RESPONSE:
                        {
                            // Invoice items report 29.
                            nPercentValue = 29;
                            List<InvoiceItems> myInvoiceItems = null;
                            try
                            {
                                myInvoiceItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InvoiceItems>>(hrResponse.sBuffer);

                                MainDefinitions.InvoiceItemsDB.ConvertManyDates(myInvoiceItems);

                                foreach (InvoiceItems item in myInvoiceItems)
                                {
                                    // Deleting by item Id leaves other items of the same invoice
                                    // untouched unless they are also in this reply.
                                    string query = "Delete from InvoiceItems where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.InvoiceItemsDB.ExecuteCommand<InvoiceItems>(query);
                                }

                                MainDefinitions.InvoiceItemsDB.SaveManyItems(myInvoiceItems, false);

                                dtUpdateDate = MainDefinitions.InvoiceItemsDB.GetMaxReceiveDate(myInvoiceItems);
                                if (myInvoiceItems == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_OGINVOICEITEMS_RESPONSE);
                                return 0;
                            }
                            // A reply of 75 invoice item rows returns 75.
                            return myInvoiceItems.Count;
                        }

                    // Order guide items are replaced by Id, with every store call going through
                    // MainLib.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ORDERGUIDEITEMS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_ORDERGUIDEITEMS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ORDERGUIDEITEMS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_ORDERGUIDEITEMS_RESPONSE:
                        {
                            // Order guide items report 30.
                            nPercentValue = 30;
                            List<OrderGuideItems> myOrderGuideItems = null;
                            try
                            {
                                myOrderGuideItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<OrderGuideItems>>(hrResponse.sBuffer);

                                // This table and the merged sales-order items are reached through
                                // MainLib rather than MainDefinitions. The delete-then-insert
                                // steps are the same.
                                MainLib.OrderGuideItemsDB.ConvertManyDates(myOrderGuideItems);

                                foreach (OrderGuideItems item in myOrderGuideItems)
                                {
                                    // The command text names the OrderGuideItems table and runs
                                    // through the same MainLib store that converts and saves these
                                    // rows.
                                    string query = "Delete from OrderGuideItems where Id = '" + SqlQuote(item.Id) + "';";
                                    MainLib.OrderGuideItemsDB.ExecuteCommand<OrderGuideItems>(query);
                                }

                                // Like the other delete-then-save tables, the bulk save runs with
                                // false whatever bUpdate the caller passed.
                                MainLib.OrderGuideItemsDB.SaveManyItems(myOrderGuideItems, false);

                                dtUpdateDate = MainLib.OrderGuideItemsDB.GetMaxReceiveDate(myOrderGuideItems);
                                if (myOrderGuideItems == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_ORDERGUIDEITEMS_RESPONSE);
                                return 0;
                            }
                            // The count of order guide rows parsed, read after the try has
                            // finished.
                            return myOrderGuideItems.Count;
                        }

                    // Packages use the Packages table through MainDefinitions.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PACKAGES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PACKAGES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PACKAGES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PACKAGES_RESPONSE:
                        {
                            // Packages report 31.
                            nPercentValue = 31;
                            List<Packages> myPackages = null;
                            try
                            {
                                myPackages = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Packages>>(hrResponse.sBuffer);

                                MainDefinitions.PackagesDB.ConvertManyDates(myPackages);

                                foreach (Packages item in myPackages)
                                {
                                    // One delete command per package Id, run before the single
                                    // bulk save.
                                    string query = "Delete from Packages where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.PackagesDB.ExecuteCommand<Packages>(query);
                                }

                                MainDefinitions.PackagesDB.SaveManyItems(myPackages, false);

                                dtUpdateDate = MainDefinitions.PackagesDB.GetMaxReceiveDate(myPackages);
                                if (myPackages == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PACKAGES_RESPONSE);
                                return 0;
                            }
                            // The returned count tells the caller whether this package reply held
                            // any rows.
                            return myPackages.Count;
                        }

                    // Products are replaced by Id in the Product table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCT_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRODUCT_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCT_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRODUCT_RESPONSE:
                        {
                            // Products report 34. The image, custom field, custom info, custom map
                            // and type steps follow from 35 to 39.
                            nPercentValue = 34;
                            List<Product> myProduct = null;
                            try
                            {
                                // A product reply can be large. Every object is held in memory in
                                // this list until the case returns.
                                myProduct = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Product>>(hrResponse.sBuffer);

                                MainDefinitions.ProductDB.ConvertManyDates(myProduct);

                                foreach (Product item in myProduct)
                                {
                                    // For a reply of 2,000 products this loop issues 2,000
                                    // separate DELETE commands before the bulk save.
                                    string query = "Delete from Product where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ProductDB.ExecuteCommand<Product>(query);
                                }

                                MainDefinitions.ProductDB.SaveManyItems(myProduct, false);

                                // The product step's receive date replaces whatever date the
                                // previous step reported.
                                dtUpdateDate = MainDefinitions.ProductDB.GetMaxReceiveDate(myProduct);
                                if (myProduct == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRODUCT_RESPONSE);
                                return 0;
                            }
                            return myProduct.Count;
                        }

                    // Product image rows go to the ProductImages table. The image-file step later
                    // writes to the same table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTIMAGE_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRODUCTIMAGE_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTIMAGE_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRODUCTIMAGE_RESPONSE:
                        {
                            // Product images report 35.
                            nPercentValue = 35;
                            List<ProductImages> myProductImages = null;
                            try
                            {
                                myProductImages = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductImages>>(hrResponse.sBuffer);

                                MainDefinitions.ProductImagesDB.ConvertManyDates(myProductImages);

                                foreach (ProductImages item in myProductImages)
                                {
                                    // Here rows are replaced by Id. The image-file step further
                                    // down saves the same table with bUpdate and no delete, so the
                                    // two steps write the table in different ways.
                                    string query = "Delete from ProductImages where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ProductImagesDB.ExecuteCommand<ProductImages>(query);
                                }

                                // The save uses false after the deletes, like the other tables
                                // written with this pattern.
                                MainDefinitions.ProductImagesDB.SaveManyItems(myProductImages, false);

                                dtUpdateDate = MainDefinitions.ProductImagesDB.GetMaxReceiveDate(myProductImages);
                                if (myProductImages == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRODUCTIMAGE_RESPONSE);
                                return 0;
                            }
                            return myProductImages.Count;
                        }

                    // Product custom fields are written to the ProductCustomField table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMFIELD_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRODUCTCUSTOMFIELD_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMFIELD_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRODUCTCUSTOMFIELD_RESPONSE:
                        {
                            // Product custom fields report 36.
                            nPercentValue = 36;
                            List<ProductCustomField> myProductCustomField = null;
                            try
                            {
                                myProductCustomField = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCustomField>>(hrResponse.sBuffer);

                                MainDefinitions.ProductCustomFieldDB.ConvertManyDates(myProductCustomField);

                                foreach (ProductCustomField item in myProductCustomField)
                                {
                                    // Each field Id is quoted and deleted, then the batch is saved
                                    // again, so changed definitions replace stored ones.
                                    string query = "Delete from ProductCustomField where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ProductCustomFieldDB.ExecuteCommand<ProductCustomField>(query);
                                }

                                MainDefinitions.ProductCustomFieldDB.SaveManyItems(myProductCustomField, false);

                                dtUpdateDate = MainDefinitions.ProductCustomFieldDB.GetMaxReceiveDate(myProductCustomField);
                                if (myProductCustomField == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRODUCTCUSTOMFIELD_RESPONSE);
                                return 0;
                            }
                            return myProductCustomField.Count;
                        }

                    // Product custom info rows are written to the ProductCustomInfo table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMINFO_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRODUCTCUSTOMINFO_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMINFO_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRODUCTCUSTOMINFO_RESPONSE:
                        {
                            // Product custom info reports 37.
                            nPercentValue = 37;
                            List<ProductCustomInfo> myProductCustomInfo = null;
                            try
                            {
                                myProductCustomInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCustomInfo>>(hrResponse.sBuffer);

                                MainDefinitions.ProductCustomInfoDB.ConvertManyDates(myProductCustomInfo);

                                foreach (ProductCustomInfo item in myProductCustomInfo)
                                {
                                    // Info rows are deleted singly by Id. Rows absent from the
                                    // reply are left in place.
                                    string query = "Delete from ProductCustomInfo where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ProductCustomInfoDB.ExecuteCommand<ProductCustomInfo>(query);
                                }

                                MainDefinitions.ProductCustomInfoDB.SaveManyItems(myProductCustomInfo, false);

                                dtUpdateDate = MainDefinitions.ProductCustomInfoDB.GetMaxReceiveDate(myProductCustomInfo);
                                if (myProductCustomInfo == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRODUCTCUSTOMINFO_RESPONSE);
                                return 0;
                            }
                            return myProductCustomInfo.Count;
                        }

                    // Product custom maps are written to the ProductCustomMap table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMMAP_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRODUCTCUSTOMMAP_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMMAP_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRODUCTCUSTOMMAP_RESPONSE:
                        {
                            // Product custom maps report 38.
                            nPercentValue = 38;
                            List<ProductCustomMap> myProductCustomMap = null;
                            try
                            {
                                myProductCustomMap = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductCustomMap>>(hrResponse.sBuffer);

                                MainDefinitions.ProductCustomMapDB.ConvertManyDates(myProductCustomMap);

                                foreach (ProductCustomMap item in myProductCustomMap)
                                {
                                    // Each map row is removed by Id before the whole batch is
                                    // saved.
                                    string query = "Delete from ProductCustomMap where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ProductCustomMapDB.ExecuteCommand<ProductCustomMap>(query);
                                }

                                MainDefinitions.ProductCustomMapDB.SaveManyItems(myProductCustomMap, false);

                                dtUpdateDate = MainDefinitions.ProductCustomMapDB.GetMaxReceiveDate(myProductCustomMap);
                                if (myProductCustomMap == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRODUCTCUSTOMMAP_RESPONSE);
                                return 0;
                            }
                            return myProductCustomMap.Count;
                        }

                    // Product types are written to the ProductTypes table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTTYPES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRODUCTTYPES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTTYPES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRODUCTTYPES_RESPONSE:
                        {
                            // Product types report 39, the last of the product group.
                            nPercentValue = 39;
                            List<ProductTypes> myProductTypes = null;
                            try
                            {
                                myProductTypes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductTypes>>(hrResponse.sBuffer);

                                MainDefinitions.ProductTypesDB.ConvertManyDates(myProductTypes);

                                foreach (ProductTypes item in myProductTypes)
                                {
                                    // A type row sent again replaces the stored row with the same
                                    // Id.
                                    string query = "Delete from ProductTypes where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ProductTypesDB.ExecuteCommand<ProductTypes>(query);
                                }

                                MainDefinitions.ProductTypesDB.SaveManyItems(myProductTypes, false);

                                dtUpdateDate = MainDefinitions.ProductTypesDB.GetMaxReceiveDate(myProductTypes);
                                if (myProductTypes == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRODUCTTYPES_RESPONSE);
                                return 0;
                            }
                            return myProductTypes.Count;
                        }

                    // The PRICELISTS_CUSTOMER states fill the PriceLists table with the PriceLists
                    // type.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRICELISTS_CUSTOMER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRICELISTS_CUSTOMER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRICELISTS_CUSTOMER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRICELISTS_CUSTOMER_RESPONSE:
                        {
                            // Price lists report 40, with price list items following at 41.
                            nPercentValue = 40;
                            List<PriceLists> myPriceLists = null;
                            try
                            {
                                myPriceLists = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PriceLists>>(hrResponse.sBuffer);

                                MainDefinitions.PriceListsDB.ConvertManyDates(myPriceLists);

                                foreach (PriceLists item in myPriceLists)
                                {
                                    // Price list headers are always replaced by Id, unlike their
                                    // items below, which depend on bUpdate.
                                    string query = "Delete from PriceLists where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.PriceListsDB.ExecuteCommand<PriceLists>(query);
                                }

                                MainDefinitions.PriceListsDB.SaveManyItems(myPriceLists, false);

                                dtUpdateDate = MainDefinitions.PriceListsDB.GetMaxReceiveDate(myPriceLists);
                                if (myPriceLists == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRICELISTS_CUSTOMER_RESPONSE);
                                return 0;
                            }
                            return myPriceLists.Count;
                        }

                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRICELISTITEMS_CUSTOMER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_PRICELISTITEMS_CUSTOMER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRICELISTITEMS_CUSTOMER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_PRICELISTITEMS_CUSTOMER_RESPONSE:
                        {
                            // Price list items report 41.
                            nPercentValue = 41;
                            List<PriceListItems> myPriceListItems = null;
                            try
                            {
                                myPriceListItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PriceListItems>>(hrResponse.sBuffer);

                                MainDefinitions.PriceListItemsDB.ConvertManyDates(myPriceListItems);

                                // Price list items are deleted and re-saved only when bUpdate is
                                // true. When it is false, nothing is written, yet the row count
                                // and dtUpdateDate are still produced.
                                if (bUpdate)
                                {
                                    // Inside the flag each item Id is deleted singly, so 300 items
                                    // cost 300 commands before the save.
                                    foreach (PriceListItems item in myPriceListItems)
                                    {
                                        string query = "Delete from PriceListItems where Id = '" + SqlQuote(item.Id) + "';";
                                        MainDefinitions.PriceListItemsDB.ExecuteCommand<PriceListItems>(query);
                                    }
                                    // Inside the flag the save still passes false, matching the
                                    // other delete-then-save tables.
                                    MainDefinitions.PriceListItemsDB.SaveManyItems(myPriceListItems, false);
                                }

                                // This runs whether or not the flag let the rows be written.
                                dtUpdateDate = MainDefinitions.PriceListItemsDB.GetMaxReceiveDate(myPriceListItems);
                                if (myPriceListItems == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_PRICELISTITEMS_CUSTOMER_RESPONSE);
                                return 0;
                            }
                            return myPriceListItems.Count;
                        }

                    // Sales calls are replaced by Id in the SalesCalls table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESCALLS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SALESCALLS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESCALLS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SALESCALLS_RESPONSE:
                        {
                            // Sales calls report 42.
                            nPercentValue = 42;
                            List<SalesCalls> mySalesCalls = null;
                            try
                            {
                                mySalesCalls = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesCalls>>(hrResponse.sBuffer);

                                MainDefinitions.SalesCallsDB.ConvertManyDates(mySalesCalls);

                                foreach (SalesCalls item in mySalesCalls)
                                {
                                    // Each call Id is deleted before the batch is saved, so a call
                                    // edited on the server replaces the stored one.
                                    string query = "Delete from SalesCalls where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.SalesCallsDB.ExecuteCommand<SalesCalls>(query);
                                }

                                MainDefinitions.SalesCallsDB.SaveManyItems(mySalesCalls, false);

                                dtUpdateDate = MainDefinitions.SalesCallsDB.GetMaxReceiveDate(mySalesCalls);
                                if (mySalesCalls == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESCALLS_RESPONSE);
                                return 0;
                            }
                            return mySalesCalls.Count;
                        }

                    // Server sales orders go to the SalesOrder table, apart from the
                    // SalesOrderLocal table filled earlier.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SALESORDER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SALESORDER_RESPONSE:
                        {
                            // Sales orders report 44.
                            nPercentValue = 44;
                            List<SalesOrder> mySalesOrder = null;
                            try
                            {
                                mySalesOrder = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrder>>(hrResponse.sBuffer);

                                MainDefinitions.SalesOrderDB.ConvertManyDates(mySalesOrder);

                                foreach (SalesOrder item in mySalesOrder)
                                {
                                    // One delete per order Id, so orders absent from the reply
                                    // stay stored.
                                    string query = "Delete from SalesOrder where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.SalesOrderDB.ExecuteCommand<SalesOrder>(query);
                                }

                                MainDefinitions.SalesOrderDB.SaveManyItems(mySalesOrder, false);

                                // The newest receive date among the orders becomes dtUpdateDate.
                                dtUpdateDate = MainDefinitions.SalesOrderDB.GetMaxReceiveDate(mySalesOrder);
                                if (mySalesOrder == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDER_RESPONSE);
                                return 0;
                            }
                            return mySalesOrder.Count;
                        }

                    // Server sales order items go to the SalesOrderItem table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEM_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SALESORDERITEM_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEM_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SALESORDERITEM_RESPONSE:
                        {
                            // Sales order items report 45.
                            nPercentValue = 45;
                            List<SalesOrderItem> mySalesOrderItem = null;
                            try
                            {
                                mySalesOrderItem = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderItem>>(hrResponse.sBuffer);

                                MainDefinitions.SalesOrderItemDB.ConvertManyDates(mySalesOrderItem);

                                foreach (SalesOrderItem item in mySalesOrderItem)
                                {
                                    // Items are matched on their own Id, so the item set of an
                                    // order is not cleared before the save.
                                    string query = "Delete from SalesOrderItem where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.SalesOrderItemDB.ExecuteCommand<SalesOrderItem>(query);
                                }

                                MainDefinitions.SalesOrderItemDB.SaveManyItems(mySalesOrderItem, false);

                                dtUpdateDate = MainDefinitions.SalesOrderItemDB.GetMaxReceiveDate(mySalesOrderItem);
                                if (mySalesOrderItem == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            // Returns the number of sales order item rows parsed from this reply.
                            return mySalesOrderItem.Count;
                        }


                    // Loader-driver map rows are replaced by Id in the LoaderDriverMap table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_LOADERDRIVERMAP_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_LOADERDRIVERMAP_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_LOADERDRIVERMAP_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_LOADERDRIVERMAP_RESPONSE:
                        {
                            // Loader-driver maps report 46.
                            nPercentValue = 46;
                            List<LoaderDriverMap> myLoaderDriverMap = null;
                            try
                            {
                                myLoaderDriverMap = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LoaderDriverMap>>(hrResponse.sBuffer);

                                MainDefinitions.LoaderDriverMapDB.ConvertManyDates(myLoaderDriverMap);

                                foreach (LoaderDriverMap item in myLoaderDriverMap)
                                {
                                    // Each map Id is quoted and deleted, then the batch is saved
                                    // again.
                                    string query = "Delete from LoaderDriverMap where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.LoaderDriverMapDB.ExecuteCommand<LoaderDriverMap>(query);
                                }

                                MainDefinitions.LoaderDriverMapDB.SaveManyItems(myLoaderDriverMap, false);

                                dtUpdateDate = MainDefinitions.LoaderDriverMapDB.GetMaxReceiveDate(myLoaderDriverMap);
                                if (myLoaderDriverMap == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            return myLoaderDriverMap.Count;
                        }

                    // The merged local sales order items go to the SalesOrderItemLocalMerged table
                    // through MainLib.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SALESORDERITEMLOCALMERGED_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEMLOCALMERGED_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SALESORDERITEMLOCALMERGED_RESPONSE:
                        {
                            // Merged local items report 48.
                            nPercentValue = 48;
                            // The variable reuses the name mySalesOrderItemLocal but holds the
                            // merged type. Each case has its own braces, so it does not clash with
                            // the earlier case that uses the same name.
                            List<SalesOrderItemLocalMerged> mySalesOrderItemLocal = null;
                            try
                            {
                                mySalesOrderItemLocal = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesOrderItemLocalMerged>>(hrResponse.sBuffer);

                                MainLib.SalesOrderItemLocalMergedDB.ConvertManyDates(mySalesOrderItemLocal);

                                foreach (SalesOrderItemLocalMerged item in mySalesOrderItemLocal)
                                {
                                    // The command names the merged table, not SalesOrderItemLocal,
                                    // so the rows of the earlier local-items step are not touched
                                    // here.
                                    string query = "Delete from SalesOrderItemLocalMerged where Id = '" + SqlQuote(item.Id) + "';";
                                    MainLib.SalesOrderItemLocalMergedDB.ExecuteCommand<SalesOrderItemLocalMerged>(query);
                                }

                                MainLib.SalesOrderItemLocalMergedDB.SaveManyItems(mySalesOrderItemLocal, false);

                                dtUpdateDate = MainLib.SalesOrderItemLocalMergedDB.GetMaxReceiveDate(mySalesOrderItemLocal);
                                if (mySalesOrderItemLocal == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEMLOCALMERGED_RESPONSE);
                                return 0;
                            }
                            return mySalesOrderItemLocal.Count;
                        }
                    // Ship methods are replaced by Id in the ShipMethods table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SHIPMETHODS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SHIPMETHODS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SHIPMETHODS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SHIPMETHODS_RESPONSE:
                        {
                            // Ship methods report 51.
                            nPercentValue = 51;
                            List<ShipMethods> myShipMethods = null;
                            try
                            {
                                myShipMethods = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShipMethods>>(hrResponse.sBuffer);

                                MainDefinitions.ShipMethodsDB.ConvertManyDates(myShipMethods);

                                foreach (ShipMethods item in myShipMethods)
                                {
                                    // Each ship method Id is deleted before the batch is saved, so
                                    // a renamed method replaces the stored row.
                                    string query = "Delete from ShipMethods where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ShipMethodsDB.ExecuteCommand<ShipMethods>(query);
                                }

                                MainDefinitions.ShipMethodsDB.SaveManyItems(myShipMethods, false);

                                dtUpdateDate = MainDefinitions.ShipMethodsDB.GetMaxReceiveDate(myShipMethods);
                                if (myShipMethods == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SHIPMETHODS_RESPONSE);
                                return 0;
                            }
                            return myShipMethods.Count;
                        }
                    // Territories are written to the Territory table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_TERRITORY_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_TERRITORY_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_TERRITORY_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_TERRITORY_RESPONSE:
                        {
                            // Territories report 52.
                            nPercentValue = 52;
                            List<Territory> myTerritory = null;
                            try
                            {
                                myTerritory = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Territory>>(hrResponse.sBuffer);

                                MainDefinitions.TerritoryDB.ConvertManyDates(myTerritory);

                                foreach (Territory item in myTerritory)
                                {
                                    // One delete per territory Id before the bulk save.
                                    string query = "Delete from Territory where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.TerritoryDB.ExecuteCommand<Territory>(query);
                                }

                                MainDefinitions.TerritoryDB.SaveManyItems(myTerritory, false);

                                dtUpdateDate = MainDefinitions.TerritoryDB.GetMaxReceiveDate(myTerritory);
                                if (myTerritory == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_TERRITORY_RESPONSE);
                                return 0;
                            }
                            return myTerritory.Count;
                        }

                    // Routes are written to the Route table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ROUTE_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_ROUTE_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ROUTE_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_ROUTE_RESPONSE:
                        {
                            // Routes report 53, the value that client options and customer price
                            // lists also report.
                            nPercentValue = 53;
                            List<Route> myRoute = null;
                            try
                            {
                                myRoute = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Route>>(hrResponse.sBuffer);

                                MainDefinitions.RouteDB.ConvertManyDates(myRoute);

                                foreach (Route item in myRoute)
                                {
                                    // Each route Id is deleted before the routes are saved again.
                                    string query = "Delete from Route where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.RouteDB.ExecuteCommand<Route>(query);
                                }

                                MainDefinitions.RouteDB.SaveManyItems(myRoute, false);

                                dtUpdateDate = MainDefinitions.RouteDB.GetMaxReceiveDate(myRoute);
                                if (myRoute == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_ROUTE_RESPONSE);
                                return 0;
                            }
                            return myRoute.Count;
                        }

                    // Client options are replaced by Id in the ClientOption table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CLIENTOPTION_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_CLIENTOPTION_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CLIENTOPTION_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_CLIENTOPTION_RESPONSE:
                        {
                            // This step reports 53, the same value as the route step and the
                            // customer price list step, so the progress bar does not move between
                            // them.
                            nPercentValue = 53;
                            List<ClientOption> myClientOption = null;
                            try
                            {
                                myClientOption = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ClientOption>>(hrResponse.sBuffer);

                                MainDefinitions.ClientOptionDB.ConvertManyDates(myClientOption);

                                foreach (ClientOption item in myClientOption)
                                {
                                    // Each option row is deleted by Id before the batch is saved,
                                    // so an option changed on the server replaces the stored
                                    // value.
                                    string query = "Delete from ClientOption where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ClientOptionDB.ExecuteCommand<ClientOption>(query);
                                }

                                MainDefinitions.ClientOptionDB.SaveManyItems(myClientOption, false);

                                dtUpdateDate = MainDefinitions.ClientOptionDB.GetMaxReceiveDate(myClientOption);
                                if (myClientOption == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_CLIENTOPTION_RESPONSE);
                                return 0;
                            }
                            return myClientOption.Count;
                        }

                    // Customer price lists are written to the CustomerPriceList table, apart from
                    // the PriceLists table filled earlier.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERPRICELIST_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_CUSTOMERPRICELIST_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERPRICELIST_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_CUSTOMERPRICELIST_RESPONSE:
                        {
                            nPercentValue = 53;
                            List<CustomerPriceList> myCustomerPriceList = null;
                            try
                            {
                                myCustomerPriceList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerPriceList>>(hrResponse.sBuffer);

                                MainDefinitions.CustomerPriceListDB.ConvertManyDates(myCustomerPriceList);

                                foreach (CustomerPriceList item in myCustomerPriceList)
                                {
                                    // Each customer price list Id is deleted before the bulk save.
                                    string query = "Delete from CustomerPriceList where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.CustomerPriceListDB.ExecuteCommand<CustomerPriceList>(query);
                                }

                                MainDefinitions.CustomerPriceListDB.SaveManyItems(myCustomerPriceList, false);

                                dtUpdateDate = MainDefinitions.CustomerPriceListDB.GetMaxReceiveDate(myCustomerPriceList);
                                if (myCustomerPriceList == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_CUSTOMERPRICELIST_RESPONSE);
                                return 0;
                            }
                            return myCustomerPriceList.Count;
                        }

                    // Stops are replaced by Id in the Stop table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_STOP_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_STOP_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_STOP_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_STOP_RESPONSE:
                        {
                            // Stops report 54.
                            nPercentValue = 54;
                            List<Stop> myStop = null;
                            try
                            {
                                myStop = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Stop>>(hrResponse.sBuffer);

                                MainDefinitions.StopDB.ConvertManyDates(myStop);

                                foreach (Stop item in myStop)
                                {
                                    // One delete per stop Id, then the batch is saved with false.
                                    string query = "Delete from Stop where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.StopDB.ExecuteCommand<Stop>(query);
                                }

                                MainDefinitions.StopDB.SaveManyItems(myStop, false);

                                dtUpdateDate = MainDefinitions.StopDB.GetMaxReceiveDate(myStop);
                                if (myStop == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_STOP_RESPONSE);
                                return 0;
                            }
                            return myStop.Count;
                        }

                    // Users are merged with the stored users instead of being deleted and saved
                    // again.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_USERS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_USERS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_USERS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_USERS_RESPONSE:
                        {
                            // Users report 55.
                            nPercentValue = 55;
                            List<Users> myUsers = null;
                            try
                            {
                                // Users are not deleted by Id like the other tables. Locally held
                                // credentials are copied onto the incoming rows before saving.
                                myUsers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Users>>(hrResponse.sBuffer);

                                // Dates are converted before the merge, so the rows in listNew
                                // carry converted dates.
                                MainDefinitions.UsersDB.ConvertManyDates(myUsers);

                                // We only want to save the users updated from the server.
                                // If the password is changed on the server. It should be re-updated so keep the data if password is the same. 
                                List<Users> credentialCheck = MainDefinitions.UsersDB.GetItems();
                                // listNew collects every server user in the order received. Each
                                // user is added once, either unchanged or with the local
                                // credentials copied on.
                                List<Users> listNew = new List<Users>();
                                // first, validate users to keep changed credentials
                                foreach (var userItem in myUsers)
                                {
                                    Users credentialUser = null;
                                    // GetItems can give null, and then every server user is
                                    // treated as new and saved unchanged.
                                    if (credentialCheck != null)
                                    {
                                        // Users are matched by Id. When no local row exists, the
                                        // server row is saved unchanged.
                                        credentialUser = credentialCheck.Find(u => u.Id == userItem.Id);
                                    }
                                        
                                    // A server user with no stored match keeps the credentials
                                    // sent by the server. For example, a new Id 12 is saved
                                    // exactly as received.
                                    if (credentialUser == null)
                                    {
                                        // if user does not exist add directly, no need to check the new user as that will keep the old one if exist and will be empty if not exist.
                                        listNew.Add(userItem);
                                    } 
                                    else
                                    { 
                                        // if the username matches, we want to keep the changed local password and see if we need to download the changed data, which
                                        // is not typically done in the full refresh.
                                        userItem.Password = credentialUser.Password;
                                        // AuxPassword is kept along with Password, so both local
                                        // credentials survive a full download.
                                        userItem.AuxPassword = credentialUser.AuxPassword;
                                        // For a server user with Id 7 that already exists locally,
                                        // the row is saved with the server's other fields and the
                                        // stored Password and AuxPassword.
                                        listNew.Add(userItem);
                                    }
                                }
                                // Only users present in this batch are saved. Stored users missing
                                // from the batch are neither removed nor changed.
                                MainDefinitions.UsersDB.SaveManyItems(listNew, bUpdate);

                                // The receive date comes from the server list; the credential copy
                                // does not change it.
                                dtUpdateDate = MainDefinitions.UsersDB.GetMaxReceiveDate(myUsers);
                                // A JSON null makes the foreach above throw first, so a null user
                                // reply ends in the catch instead of at this check.
                                if (myUsers == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // User failures are logged under the users read-response code.
                                // Users already in the table are not changed by a failed step.
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_USERS_RESPONSE);
                                return 0;
                            }
                            // This is the number of server users received, which equals the number
                            // handed to SaveManyItems.
                            return myUsers.Count;
                        }

                    // Only the read-response state is handled for user roles. The other three
                    // states of that cycle match no case and end at the return of 0 after the
                    // switch.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_USER_ROLES_RESPONSE:
                        {
                            // User roles report 56.
                            nPercentValue = 56;
                            List<User_Roles> myUserRoles = null;
                            try
                            {
                                // The roles replace the stored ones; the login reads them to tell
                                // which apps the user works in.
                                myUserRoles = Newtonsoft.Json.JsonConvert.DeserializeObject<List<User_Roles>>(hrResponse.sBuffer);
                                // The table is cleared before the save on every call, even when
                                // the reply is an empty array. So "[]" leaves no roles stored and
                                // returns 0, unlike sync status, which keeps its rows on an empty
                                // batch.
                                MainDefinitions.User_RolesDB.DeleteAllThisTablesItems();
                                // Unlike most steps, this one calls neither ConvertManyDates nor
                                // GetMaxReceiveDate, so dtUpdateDate keeps the value it had when
                                // the call began.
                                MainDefinitions.User_RolesDB.SaveManyItems(myUserRoles, false);
                            }
                            catch (Exception ex)
                            {
                                // This failure goes to Logger.LogError rather than the app error
                                // log used by the other tables.
                                Logger.LogError("FullDataStateEnum", "READ_USER_ROLES_RESPONSE Exception: {0}", ex.Message);
                                return 0;
                            }
                            // This read is outside the inner try. A null roles list would throw
                            // here, and the outer catch would log it and return 0.
                            return myUserRoles.Count;
                        }

                    // Application files are written through MainLib.ApplicationFileDB with no
                    // delete step.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DOWNLOAD_APPFILES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_DOWNLOAD_APPFILES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DOWNLOAD_APPFILES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_DOWNLOAD_APPFILES_RESPONSE:
                        {
                            // Application files report 58.
                            nPercentValue = 58;
                            List<ApplicationFile> myAppFiles = null;
                            try
                            {
                                // Each object becomes an ApplicationFile. Only the rows from this
                                // reply are handed to the store.
                                myAppFiles = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ApplicationFile>>(hrResponse.sBuffer);

                                MainLib.ApplicationFileDB.ConvertManyDates(myAppFiles);
                                // Application files and the image-file step below save straight
                                // through with bUpdate and no delete by Id.
                                MainLib.ApplicationFileDB.SaveManyItems(myAppFiles, bUpdate);

                                // The newest receive date among the application files becomes
                                // dtUpdateDate.
                                dtUpdateDate = MainLib.ApplicationFileDB.GetMaxReceiveDate(myAppFiles);
                                if (myAppFiles == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_DOWNLOAD_APPFILES_RESPONSE);
                                return 0;
                            }
                            return myAppFiles.Count;
                        }

                    // The image-file states parse the reply as ProductImages and write to the same
                    // table as the product image step.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DOWNLOAD_IMAGEFILES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_DOWNLOAD_IMAGEFILES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DOWNLOAD_IMAGEFILES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_DOWNLOAD_IMAGEFILES_RESPONSE:
                        {
                            // Image files report 59.
                            nPercentValue = 59;
                            List<ProductImages> myAppFiles = null;
                            try
                            {
                                // This step reuses the ProductImages type and table that the
                                // product image step also fills.
                                myAppFiles = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductImages>>(hrResponse.sBuffer);

                                MainDefinitions.ProductImagesDB.ConvertManyDates(myAppFiles);

                                // Because there is no delete before this save, how a row with an
                                // Id already stored is handled depends on SaveManyItems and the
                                // caller's bUpdate.
                                MainDefinitions.ProductImagesDB.SaveManyItems(myAppFiles, bUpdate);

                                dtUpdateDate = MainDefinitions.ProductImagesDB.GetMaxReceiveDate(myAppFiles);
                                if (myAppFiles == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_DOWNLOAD_IMAGEFILES_RESPONSE);
                                return 0;
                            }
                            // The variable is named myAppFiles but holds product image rows, and
                            // its Count is what is returned.
                            return myAppFiles.Count;
                        }
                    // Drivers are replaced by Id in the Driver table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DRIVER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_DRIVER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DRIVER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_DRIVER_RESPONSE:
                        {
                            // Drivers report 60.
                            nPercentValue = 60;
                            List <Driver > myDrivers = null;
                            try
                            {
                                myDrivers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Driver>>(hrResponse.sBuffer);

                                MainDefinitions.DriverDB.ConvertManyDates(myDrivers);

                                foreach (Driver item in myDrivers)
                                {
                                    // Each driver Id is deleted before the drivers are saved again
                                    // with false.
                                    string query = "Delete from Driver where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.DriverDB.ExecuteCommand<Driver>(query);
                                }

                                MainDefinitions.DriverDB.SaveManyItems(myDrivers,false);

                                dtUpdateDate = MainDefinitions.DriverDB.GetMaxReceiveDate(myDrivers);
                                if (myDrivers == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_DRIVER_RESPONSE);
                                return 0;
                            }
                            return myDrivers.Count;
                        }

                    // Scheduled drivers are written to the ScheduledDriver table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SCHEDULEDDRIVER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SCHEDULEDDRIVER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SCHEDULEDDRIVER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SCHEDULEDDRIVER_RESPONSE:
                        {
                            // Scheduled drivers report 61.
                            nPercentValue = 61;
                            List<ScheduledDriver> myScheduleDrivers = null;
                            try
                            {
                                myScheduleDrivers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ScheduledDriver>>(hrResponse.sBuffer);

                                MainDefinitions.ScheduledDriverDB.ConvertManyDates(myScheduleDrivers);

                                foreach (ScheduledDriver item in myScheduleDrivers)
                                {
                                    // One delete per scheduled driver Id before the bulk save.
                                    string query = "Delete from ScheduledDriver where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.ScheduledDriverDB.ExecuteCommand<ScheduledDriver>(query);
                                }

                                MainDefinitions.ScheduledDriverDB.SaveManyItems(myScheduleDrivers,false);

                                dtUpdateDate = MainDefinitions.ScheduledDriverDB.GetMaxReceiveDate(myScheduleDrivers);
                                if (myScheduleDrivers == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SCHEDULEDDRIVER_RESPONSE);
                                return 0;
                            }
                            return myScheduleDrivers.Count;
                        }
                    // Sync status rows are written through MainLib.Radius360SyncStatusDB, and the
                    // whole table is replaced when rows arrive.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_R360SYNCSTATUS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_R360SYNCSTATUS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_R360SYNCSTATUS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_R360SYNCSTATUS_RESPONSE:
                        {
                            // Sync status reports 62.
                            nPercentValue = 62;
                            List<Radius360SyncStatus> myR360SyncStatus= null;
                            try
                            {
                                // A reply of "[]" or a collapsed "[][]" gives an empty list, so
                                // the clear below is skipped and the stored status rows are kept.
                                myR360SyncStatus= Newtonsoft.Json.JsonConvert.DeserializeObject<List<Radius360SyncStatus>>(hrResponse.sBuffer);

                                // The sync-status table is cleared only when the batch has at
                                // least one row. An empty or null response keeps the existing rows
                                // instead of wiping the table.
                                if(myR360SyncStatus!=null && myR360SyncStatus.Count>0)
                                MainLib.Radius360SyncStatusDB.DeleteAllThisTablesItems(); // Deletes all Existing Sync Items as it will be repopulated by download

                                // Sync status is saved after the table is cleared, so this table
                                // holds only the latest batch.
                                MainLib.Radius360SyncStatusDB.ConvertManyDates(myR360SyncStatus);

                                // The save passes the caller's bUpdate, not false. It runs after
                                // the clear when the batch had rows.
                                MainLib.Radius360SyncStatusDB.SaveManyItems(myR360SyncStatus, bUpdate);

                                dtUpdateDate = MainLib.Radius360SyncStatusDB.GetMaxReceiveDate(myR360SyncStatus);
                                if (myR360SyncStatus == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_R360SYNCSTATUS_RESPONSE);
                                return 0;
                            }
                            // A batch of 5 status rows replaces the whole table and returns 5.
                            return myR360SyncStatus.Count;
                        }

                    // The master grid, master and master button steps use INDIVIDUAL_* states
                    // rather than the POLL/SEND naming, but they follow the same
                    // delete-then-insert pattern.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTERGRID_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTERGRID_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTERGRID_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTERGRID_RESPONSE:
                        {
                            // The master grid reports 63, then master 64 and master button 65.
                            nPercentValue = 63;
                            List<MasterGridCustom> myMasterGridCustom = null;
                            try
                            {
                                myMasterGridCustom = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MasterGridCustom>>(hrResponse.sBuffer);

                                MainDefinitions.MasterGridCustomDB.ConvertManyDates(myMasterGridCustom);

                                foreach (MasterGridCustom item in myMasterGridCustom)
                                {
                                    // Each master grid Id is quoted and deleted before the batch
                                    // is saved again.
                                    string query = "Delete from MasterGridCustom where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.MasterGridCustomDB.ExecuteCommand<MasterGridCustom>(query);
                                }

                                MainDefinitions.MasterGridCustomDB.SaveManyItems(myMasterGridCustom, false);

                                dtUpdateDate = MainDefinitions.MasterGridCustomDB.GetMaxReceiveDate(myMasterGridCustom);
                                if (myMasterGridCustom == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_MASTERGRIDCUSTOM_RESPONSE);
                                return 0;
                            }
                            return myMasterGridCustom.Count;
                        }
                    // Master rows are written to the MasterCustom table in the same
                    // delete-then-save way.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_RESPONSE:
                        {
                            nPercentValue = 64;
                            List<MasterCustom> myMasterCustom = null;
                            try
                            {
                                myMasterCustom = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MasterCustom>>(hrResponse.sBuffer);

                                MainDefinitions.MasterCustomDB.ConvertManyDates(myMasterCustom);

                                foreach (MasterCustom item in myMasterCustom)
                                {
                                    // One delete per master Id, then one bulk save.
                                    string query = "Delete from MasterCustom where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.MasterCustomDB.ExecuteCommand<MasterCustom>(query);
                                }

                                MainDefinitions.MasterCustomDB.SaveManyItems(myMasterCustom, false);

                                dtUpdateDate = MainDefinitions.MasterCustomDB.GetMaxReceiveDate(myMasterCustom);
                                if (myMasterCustom == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_MASTERGRIDCUSTOM_RESPONSE);
                                return 0;
                            }
                            return myMasterCustom.Count;
                        }
                    // Master button rows are written to the MasterButtonCustom table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_BUTTON_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_BUTTON_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_BUTTON_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_BUTTON_RESPONSE:
                        {
                            nPercentValue = 65;
                            List<MasterButtonCustom> myMasterButtonCustom = null;
                            try
                            {
                                myMasterButtonCustom = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MasterButtonCustom>>(hrResponse.sBuffer);

                                MainDefinitions.MasterButtonCustomDB.ConvertManyDates(myMasterButtonCustom);

                                foreach (MasterButtonCustom item in myMasterButtonCustom)
                                {
                                    // Each button row is deleted by Id before the batch is saved.
                                    string query = "Delete from MasterButtonCustom where Id = '" + SqlQuote(item.Id) + "';";
                                    MainDefinitions.MasterButtonCustomDB.ExecuteCommand<MasterButtonCustom>(query);
                                }

                                MainDefinitions.MasterButtonCustomDB.SaveManyItems(myMasterButtonCustom, false);

                                dtUpdateDate = MainDefinitions.MasterButtonCustomDB.GetMaxReceiveDate(myMasterButtonCustom);
                                if (myMasterButtonCustom == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_MASTERGRIDCUSTOM_RESPONSE);
                                return 0;
                            }
                            return myMasterButtonCustom.Count;
                        }
                    // The picking status message rows are written to the SOPickingStatusMsg table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGSTATUSMSG_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SOPICKINGSTATUSMSG_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGSTATUSMSG_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SOPICKINGSTATUSMSG_RESPONSE:
                        {
                            // Picking status messages report 66, equal to nMaxPercentValue.
                            nPercentValue = 66;
                            List<SOPickingStatusMsg> mySOPickingStatusMsg = null;
                            try
                            {
                                // Each object becomes an SOPickingStatusMsg, and the list goes
                                // straight to the store after date conversion.
                                mySOPickingStatusMsg = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SOPickingStatusMsg>>(hrResponse.sBuffer);

                                MainDefinitions.SOPickingStatusMsgDB.ConvertManyDates(mySOPickingStatusMsg);

                                // The SO picking tables, invoice stops and invoice images are
                                // saved directly with bUpdate; no rows are deleted by Id first.
                                MainDefinitions.SOPickingStatusMsgDB.SaveManyItems(mySOPickingStatusMsg, bUpdate);

                                // The newest receive date among the messages becomes dtUpdateDate.
                                dtUpdateDate = MainDefinitions.SOPickingStatusMsgDB.GetMaxReceiveDate(mySOPickingStatusMsg);
                                if (mySOPickingStatusMsg == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            return mySOPickingStatusMsg.Count;
                        }

                    // Picking status rows are written to the SOPickingStatus table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGSTATUS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SOPICKINGSTATUS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGSTATUS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SOPICKINGSTATUS_RESPONSE:
                        {
                            // Picking status reports 67.
                            nPercentValue = 67;
                            List<SOPickingStatus> mySOPickingStatus = null;
                            try
                            {
                                mySOPickingStatus = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SOPickingStatus>>(hrResponse.sBuffer);

                                MainDefinitions.SOPickingStatusDB.ConvertManyDates(mySOPickingStatus);

                                // The caller's bUpdate is passed through, so this flag decides how
                                // stored rows are treated, with no delete by Id.
                                MainDefinitions.SOPickingStatusDB.SaveManyItems(mySOPickingStatus, bUpdate);

                                dtUpdateDate = MainDefinitions.SOPickingStatusDB.GetMaxReceiveDate(mySOPickingStatus);
                                if (mySOPickingStatus == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            return mySOPickingStatus.Count;
                        }

                    // Picking order item notes are written to the SOPickingOrderItemNotes table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGORDERITEMNOTES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_SOPICKINGORDERITEMNOTES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGORDERITEMNOTES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_SOPICKINGORDERITEMNOTES_RESPONSE:
                        {
                            // Picking order item notes report 68.
                            nPercentValue = 68;
                            List<SOPickingOrderItemNotes> mySOPickingOrderItemNotes = null;
                            try
                            {
                                mySOPickingOrderItemNotes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SOPickingOrderItemNotes>>(hrResponse.sBuffer);

                                MainDefinitions.SOPickingOrderItemNotesDB.ConvertManyDates(mySOPickingOrderItemNotes);

                                // The notes are saved directly with the caller's bUpdate, like the
                                // other picking tables.
                                MainDefinitions.SOPickingOrderItemNotesDB.SaveManyItems(mySOPickingOrderItemNotes, bUpdate);

                                dtUpdateDate = MainDefinitions.SOPickingOrderItemNotesDB.GetMaxReceiveDate(mySOPickingOrderItemNotes);
                                if (mySOPickingOrderItemNotes == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            return mySOPickingOrderItemNotes.Count;
                        }

                    // Invoice stop rows are written to the InvoiceStop table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_INVOICESTOPS_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_INVOICESTOPS_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_INVOICESTOPSS_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_INVOICESTOPS_RESPONSE:
                        {
                            // Invoice stops report 69, the highest value any step reports.
                            nPercentValue = 69;
                            List<InvoiceStop> myInvoiceStop = null;
                            try
                            {
                                myInvoiceStop = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InvoiceStop>>(hrResponse.sBuffer);

                                MainDefinitions.InvoiceStopDB.ConvertManyDates(myInvoiceStop);

                                // The stops are saved directly with bUpdate. Stored stops not in
                                // this reply are left alone.
                                MainDefinitions.InvoiceStopDB.SaveManyItems(myInvoiceStop, bUpdate);

                                dtUpdateDate = MainDefinitions.InvoiceStopDB.GetMaxReceiveDate(myInvoiceStop);
                                if (myInvoiceStop == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            return myInvoiceStop.Count;
                        }

                    // Invoice images are written to the InvoiceImage table.
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_INVOICEIMAGES_SEND:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_SEND_INVOICEIMAGES_REQUEST:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_INVOICEIMAGES_READ:
                    case FullDataStateEnum.FULLR360DATA_STATE.FULLR360DATA_READ_INVOICEIMAGES_RESPONSE:
                        {
                            // Invoice images report 69, the same value as invoice stops.
                            nPercentValue = 69;
                            List<InvoiceImage> myInvoiceImages = null;
                            try
                            {
                                myInvoiceImages = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InvoiceImage>>(hrResponse.sBuffer);

                                MainDefinitions.InvoiceImageDB.ConvertManyDates(myInvoiceImages);

                                // The images are saved directly with the caller's bUpdate and no
                                // delete by Id.
                                MainDefinitions.InvoiceImageDB.SaveManyItems(myInvoiceImages, bUpdate);

                                dtUpdateDate = MainDefinitions.InvoiceImageDB.GetMaxReceiveDate(myInvoiceImages);
                                if (myInvoiceImages == null)
                                {
                                    return 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mFULLR360DATA_READ_SALESORDERITEM_RESPONSE);
                                return 0;
                            }
                            // The count of invoice image rows parsed, read once the try has
                            // finished.
                            return myInvoiceImages.Count;
                        }
                }

            }
            catch (Exception ex)
            {
                // The message goes to the plain log and the full exception to the app error log.
                Logger.LogErrorOnly("FullDataStateEnum", "ParseJSONFullDatabase Exception: {0}", ex.Message);
                // The mParseJSONFullDatabase code marks failures that the table catches did not
                // handle, such as a bad response object or a failure when the user roles Count is
                // read.
                BaseViewModel.AppErrorLogs(ex, DBErrorViews.vFullDataStateEnum, DBErrorViews.mParseJSONFullDatabase);
            }
            // This point is reached by a state with no case, or after the outer catch. Progress is
            // reset to 0 so no stale percentage is shown.
            nPercentValue = 0;
            // Reached by states that no case handles, including the three unhandled user roles
            // states, and after the outer catch. Every such path gives the caller a count of 0.
            return 0;
        }
    }
}
