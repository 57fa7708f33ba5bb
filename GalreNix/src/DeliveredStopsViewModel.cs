/*
 * Loads the driver's delivered orders once, when the view model is built, and exposes them as a
 * bindable list. The grid and menu names are set before the query. Any exception is logged and
 * leaves the list empty.
 */
using System;
using System.Collections.ObjectModel;

namespace GalreNix
{
    /// <summary>
    /// The Delivered Stops screen: the driver's delivered orders, newest first
    /// (Radius360XQuery.GetDeliveredStopList).
    /// </summary>
    public class DeliveredStopsViewModel : BaseViewModel
    {
        const string TAG = "DeliveredStopsViewModel";
        ObservableCollection<SalesOrderLocalMod> deliveredStopList = new ObservableCollection<SalesOrderLocalMod>();

        public DeliveredStopsViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.DeliveredStops.ToString(), EnumGridName.CustomerStopsGrid.ToString());
                // Wrapped in a new collection and assigned through the property, so SetProperty
                // raises the change notice.
                DeliveredStopList = new ObservableCollection<SalesOrderLocalMod>(objRadius360XQuery.GetDeliveredStopList());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, TAG);
            }
        }

        public ObservableCollection<SalesOrderLocalMod> DeliveredStopList { get => deliveredStopList; set => SetProperty(ref deliveredStopList, value); }
    }
}
