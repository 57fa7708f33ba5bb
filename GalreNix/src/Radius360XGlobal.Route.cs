using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreNix
{
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// Route.Status of a route the driver has closed (0 while it is open).
        /// </summary>
        public const int ROUTE_STATUS_CLOSED = 1;

        /// <summary>
        /// The signed-in user's routes that start today.
        /// </summary>
        public static List<Route> GetTodaysRoutes()
        {
            return MainDefinitions.RouteDB.GetItemsFromIdOfField("UserId", GetLoginUserGUID())
                .Where(r => r.IsDeleted == 0 && LQDate.ParseDateTime(r.StartTime).Date == DateTime.Today).ToList();
        }

        /// <summary>
        /// Closes the signed-in driver's routes of today (Close Route): each gets its end time
        /// and the closed status, flagged Editted so that the update sends it.
        /// </summary>
        public static void CloseRoute()
        {
            string sNow = FormulateDate();
            foreach (Route route in GetTodaysRoutes().Where(r => r.Status != ROUTE_STATUS_CLOSED))
            {
                route.EndTime = sNow;
                route.Status = ROUTE_STATUS_CLOSED;
                route.Editted = 1;
                route.Updated = sNow;
                route.ConvertDates();
                MainDefinitions.RouteDB.SaveItem(route);
            }
        }
    }
}
