using System;
using System.Collections.Generic;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the server order statuses the delivery and truck-loading lists
    /// filter on, and the step that completes one row of those lists.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// SalesOrder.Status values of orders still to be delivered or loaded (the queries' "IN (1,
        /// 3, 9)"). Not GalreNix.SalesOrderStatus, which is the stop colour scale.
        /// </summary>
        public enum SalesOrderStatus
        {
            Open = 1,
            Primary = 3,
            Promoted = 9
        }

        /// <summary>
        /// Completes a row of a delivery or truck-loading list: the customer's name and account
        /// number, its ship-to address, and the driver the order is listed under (driverId, with
        /// that driver's name). source names the list ("DeliveredStop", "TodayOrderforDelivery",
        /// "TruckLoading") for the log. Returns the same row.
        /// </summary>
        private SalesOrderLocalMod GetDeliveredStops(string driverId, SalesOrderLocalMod item, string source)
        {
            Logger.LogInfo("Radius360XQuery", "GetDeliveredStops {0} order={1} driver={2}", source, item.SalesOrderLocalId, driverId);

            Customer customer = string.IsNullOrEmpty(item.CustomerId) ? null : MainDefinitions.CustomerDB.GetItem(item.CustomerId);
            if (customer != null)
            {
                item.CustomerName = customer.Name;
                item.AccountNumber = customer.AccountNumber;
                Address address = string.IsNullOrEmpty(customer.ShipToAddressId) ? null : MainDefinitions.AddressDB.GetItem(customer.ShipToAddressId);
                if (address != null)
                {
                    item.MainAddress = address.MainAddress;
                }
            }

            item.DriverId = driverId;
            Driver driver = string.IsNullOrEmpty(driverId) ? null : MainDefinitions.DriverDB.GetItem(driverId);
            if (driver != null)
            {
                item.DriverName = driver.Name;
            }
            return item;
        }
    }
}
