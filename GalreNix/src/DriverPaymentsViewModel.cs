/*
 * Shows the payments taken on today's routes in a sortable grid. When one payment is picked, it
 * fills a detail popup with that payment's invoice lines and their sum. LoadPayments queries by
 * the Ids of Radius360XGlobal.GetTodaysRoutes. Sorting and selection arrive as commands bound from
 * the view, and each replaces whole collections so the bindings refresh. Errors in each entry
 * point are logged, not rethrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Driver Payments screen: the payments collected at the stops of the driver's routes of
    /// today (Radius360XQuery.GetDriverPayments); a payment chosen shows the invoices it was
    /// applied to and their total.
    /// </summary>
    public class DriverPaymentsViewModel : BaseViewModel
    {
        const string TAG = "DriverPaymentsViewModel";
        ObservableCollection<Radius360XQuery.DriverPayment> paymentHistryList = new ObservableCollection<Radius360XQuery.DriverPayment>();
        ObservableCollection<Radius360XQuery.DriverPaymentDetail> paymentDetailList = new ObservableCollection<Radius360XQuery.DriverPaymentDetail>();
        bool paymentDetailIsOpen;
        double totalAmount;

        public DriverPaymentsViewModel()
        {
            try
            {
                SetDynamicProperty(EnumMenu.DriverPayments.ToString(), EnumGridName.DriverPaymentsGrid.ToString(), EnumGridName.DriverPaymentsDetailGrid.ToString());
                SortingChangedCommand = new Command<NotifyCollectionChangedEventArgs>(OnSortingChanged);
                GridSelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(GridSelectionChangedExecute);
                // Closing only hides the popup; PaymentDetailList and TotalAmount keep the last
                // payment's values until another is chosen.
                PaymentDetailIsOpenCommand = new Command(() => PaymentDetailIsOpen = false);
                LoadPayments();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, TAG);
            }
        }

        public ObservableCollection<Radius360XQuery.DriverPayment> PaymentHistryList { get => paymentHistryList; set => SetProperty(ref paymentHistryList, value); }
        public ObservableCollection<Radius360XQuery.DriverPaymentDetail> PaymentDetailList { get => paymentDetailList; set => SetProperty(ref paymentDetailList, value); }
        public bool PaymentDetailIsOpen { get => paymentDetailIsOpen; set => SetProperty(ref paymentDetailIsOpen, value); }
        public double TotalAmount { get => totalAmount; set => SetProperty(ref totalAmount, value); }

        public Command SortingChangedCommand { get; }
        public Command GridSelectionChangedCommand { get; }
        public Command PaymentDetailIsOpenCommand { get; }

        void LoadPayments()
        {
            // Builds a fresh collection each time, so a reload also drops any sort applied
            // earlier.
            PaymentHistryList = new ObservableCollection<Radius360XQuery.DriverPayment>(
                objRadius360XQuery.GetDriverPayments(Radius360XGlobal.GetTodaysRoutes().Select(r => r.Id).ToList()));
        }

        void OnSortingChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // When Sort gives null, the list is queried again instead of re-sorted, which
                // returns it to the order the query gives.
                var sorted = DataGridSortBehaviors.Sort(PaymentHistryList, e);
                if (sorted == null)
                    LoadPayments();
                else
                    PaymentHistryList = new ObservableCollection<Radius360XQuery.DriverPayment>(sorted);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, "OnSortingChanged");
            }
        }

        void GridSelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // The pattern match ignores deselection (no added item) and items of other types.
                // When several items are added, only the first is used.
                if (args?.AddedItems?.FirstOrDefault() is Radius360XQuery.DriverPayment payment)
                {
                    PaymentDetailList = new ObservableCollection<Radius360XQuery.DriverPaymentDetail>(objRadius360XQuery.GetDriverPaymentDetails(payment.Id));
                    // The sum is 0 when no detail lines come back. For example, lines of 12.5 and
                    // 7.5 give a TotalAmount of 20.
                    TotalAmount = PaymentDetailList.Sum(d => d.TotalAmount);
                    // Opened last, after the list and the total are set, so the popup appears
                    // already filled.
                    PaymentDetailIsOpen = true;
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, "GridSelectionChangedExecute");
            }
        }
    }
}
