using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreNix
{
    /// <summary>
    /// The Route screen: the signed-in driver's route of today (the Route row of the user that
    /// starts today) on a map, from stop to stop in the order of their start times.
    /// </summary>
    public class DriverRouteViewModel : BaseViewModel
    {
        const string TAG = "DriverRouteViewModel";
        const string MAPS_DIRECTIONS_URL = "https://www.google.com/maps/dir/";
        string webViewUrl = "";

        public DriverRouteViewModel()
        {
            try
            {
                WebViewUrl = GetTodaysRouteUrl();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, TAG);
            }
        }

        /// <summary>
        /// The directions through the ship-to addresses of today's stops; "" when the driver has
        /// no route today.
        /// </summary>
        public string WebViewUrl { get => webViewUrl; set => SetProperty(ref webViewUrl, value); }

        static string GetTodaysRouteUrl()
        {
            Route route = Radius360XGlobal.GetTodaysRoutes().FirstOrDefault();
            if (route == null)
            {
                return "";
            }
            List<string> addresses = new List<string>();
            foreach (Stop stop in MainDefinitions.StopDB.GetItemsFromIdOfField("RouteId", route.Id).Where(s => s.IsDeleted == 0).OrderBy(s => LQDate.ParseDateTime(s.StartTime)))
            {
                Customer customer = MainDefinitions.CustomerDB.GetItem(stop.CustomerId);
                Address address = customer == null ? null : MainDefinitions.AddressDB.GetItem(customer.ShipToAddressId);
                if (address != null)
                {
                    addresses.Add(Uri.EscapeDataString(address.MainAddress + ", " + address.City + ", " + address.State + " " + address.PostalCode));
                }
            }
            return MAPS_DIRECTIONS_URL + string.Join("/", addresses);
        }
    }
}
