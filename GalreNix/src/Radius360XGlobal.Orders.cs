using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XGlobal: the stock and allocation figures of an order line, the rounding
    /// of line totals, and the order page of the signed-in rep's template.
    /// </summary>
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// The decimals a line total is rounded to (a part case).
        /// </summary>
        public static int GetItemTotalRoundUpDigit()
        {
            return 2;
        }

        /// <summary>
        /// The decimals a line total is rounded to when it is whole cases.
        /// </summary>
        public static int GetItemTotalRoundUpDigitPackage()
        {
            return 2;
        }

        /// <summary>
        /// The allocation of the product in force today: the customer's where the allocation names
        /// a customer, else the rep's territory's. Null when there is none.
        /// </summary>
        public static Allocation GetAllocation(string sProductId, string sCustomerId)
        {
            DateTime dtToday = DateTime.UtcNow.Date;
            bool InForce(Allocation a) => DateTime.TryParse(a.StartDate, out DateTime dtStart) && dtStart.Date <= dtToday
                && DateTime.TryParse(a.EndDate, out DateTime dtEnd) && dtEnd.Date >= dtToday;
            List<Allocation> allocations = (MainDefinitions.AllocationDB.GetItemsFromIdOfField("ProductId", sProductId) ?? new List<Allocation>())
                .Where(a => a.IsDeleted == 0 && InForce(a)).ToList();
            return allocations.FirstOrDefault(a => a.CustomerId == sCustomerId)
                ?? allocations.FirstOrDefault(a => (string.IsNullOrEmpty(a.CustomerId) || a.CustomerId.Contains("00000000-0000-0000-0000-000000000000"))
                    && a.TerritoryId == GetTerryToryId());
        }

        /// <summary>
        /// What the customer may still be sold of the product from a warehouse: its stock on hand
        /// less what open sales orders and reserves hold, and no more than what is left of the
        /// allocation in force.
        /// </summary>
        public static double GetAllocatedQty(string sProductId, string sCustomerId, double dbQtyOnHand, double dbQtyOnSalesOrder, double dbReserveQty)
        {
            double dbAvailable = dbQtyOnHand - dbQtyOnSalesOrder - dbReserveQty;
            Allocation allocation = GetAllocation(sProductId, sCustomerId);
            if (allocation != null)
                dbAvailable = Math.Min(dbAvailable, allocation.AllocatedQty - allocation.SoldQty);
            return dbAvailable;
        }

        /// <summary>
        /// The stock of the product in each warehouse (AccountInventory rows with the warehouse's
        /// name and site), or in the one warehouse sWarehouseId names.
        /// </summary>
        public static List<WarehouseMod> GetInventoryWarehouses(string sProductId, string sWarehouseId)
        {
            string inventory = MainDefinitions.AccountInventoryDB.m_sTableName;
            string warehouse = MainDefinitions.WarehouseDB.m_sTableName;
            List<object> args = new List<object> { sProductId };
            string sSql = "SELECT " + inventory + ".*, " + warehouse + ".Id As WareHouseId, " + warehouse + ".Name As WareHouseName, "
                + warehouse + ".Identifier As InventorySiteIdentifier, " + warehouse + ".IsDefaultSite"
                + " FROM " + inventory + " LEFT JOIN " + warehouse + " ON " + warehouse + ".Id = " + inventory + ".AccountId"
                + " WHERE " + inventory + ".ProductId = ? AND " + inventory + ".IsDeleted = 0";
            if (!string.IsNullOrEmpty(sWarehouseId))
            {
                sSql += " AND " + inventory + ".AccountId = ?";
                args.Add(sWarehouseId);
            }
            List<WarehouseMod> warehouses = MainDefinitions.AccountInventoryDB.ExecuteCommand<WarehouseMod>(sSql, args.ToArray());
            foreach (WarehouseMod item in warehouses)
            {
                item.WareHouseName = item.WareHouseName ?? item.Identifier;
                item.DisplayWareHouseText = item.WareHouseName;
            }
            return warehouses;
        }

        /// <summary>
        /// Opens a new order for the stop: from the customer's order guide, or a blank order
        /// listing the customer's price list, as the rep chooses.
        /// </summary>
        public static async Task OpenNewOrder(salesCallsQueriedStops stop)
        {
            bool bOrderGuide = await Application.Current.MainPage.DisplayAlert("New Order", "Take the order of " + stop.Name + " from its order guide, or start a blank order?", "Order Guide", "Blank Order");
            await Application.Current.MainPage.Navigation.PushAsync(GetNewOrderPage(stop, bOrderGuide));
        }

        /// <summary>
        /// The new order page of the template the signed-in rep works with (the sign-in's
        /// SFATemplate: Template1, Template2 or Template3; the first when it names none).
        /// </summary>
        public static Page GetNewOrderPage(salesCallsQueriedStops stop, bool isOrderGuideOrBlank)
        {
            Enum.TryParse(CheckManagementLogin.mg_CML_SFATemplate, out ETemplate eTemplate);
            switch (eTemplate)
            {
                case ETemplate.Template2:
                    return new NewOrderTemp2(stop, isOrderGuideOrBlank);
                case ETemplate.Template3:
                    return new NewOrderTemp3(stop, isOrderGuideOrBlank);
                default:
                    return new NewOrderTemp1(stop, isOrderGuideOrBlank);
            }
        }
    }
}
