/*
 * Loads two ranked invoice lists once, at construction: one by product and one by customer. Both
 * are kept as unfiltered sources. Every change of the search text or the filter column rebuilds
 * both bound lists from those sources, so switching views needs no refiltering and the current
 * search is already applied. Picking a customer row runs a fresh query for that customer and fills
 * a third list, which the search never touches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Top Invoices screen: the products of the synced invoices, the largest amount first,
    /// or the customers invoiced, the largest amount first (Radius360XQuery.GetTopInvoiceItems,
    /// GetTopInvoiceCustomers); a customer picked lists the products invoiced to it. The search
    /// text keeps the rows whose chosen column holds it.
    /// </summary>
    public class TopInvoicesViewModel : BaseViewModel
    {
        /// <summary>
        /// Unfiltered sources that only the constructor sets; FilterTopInvoices only reads them, so
        /// clearing the search brings every row back.
        /// </summary>
        List<Radius360XQuery.Invoice> byItems = new List<Radius360XQuery.Invoice>();
        List<Radius360XQuery.Invoice> byCustomer = new List<Radius360XQuery.Invoice>();
        ObservableCollection<Radius360XQuery.Invoice> topInvoiceByItemsList = new ObservableCollection<Radius360XQuery.Invoice>();
        ObservableCollection<Radius360XQuery.Invoice> topInvoiceSummaryList = new ObservableCollection<Radius360XQuery.Invoice>();
        ObservableCollection<Radius360XQuery.Invoice> topInvoiceItemsByCustomerList = new ObservableCollection<Radius360XQuery.Invoice>();
        bool isByItems = true;
        GridFilter gridFilterModel;
        string searchText = string.Empty;

        public TopInvoicesViewModel()
        {
            try
            {
                GridFilterList = new ObservableCollection<GridFilter>
                {
                    new GridFilter { FilterColumnName = "SKU", FilterColumnId = nameof(Radius360XQuery.Invoice.ProductSku) },
                    new GridFilter { FilterColumnName = "Product", FilterColumnId = nameof(Radius360XQuery.Invoice.ProductName) },
                    new GridFilter { FilterColumnName = "Description", FilterColumnId = nameof(Radius360XQuery.Invoice.ProductDescription) },
                    new GridFilter { FilterColumnName = "Customer", FilterColumnId = nameof(Radius360XQuery.Invoice.CustomerName) },
                };
                // The commands are created before the queries, so the toggles and the customer
                // pick still exist if a query below throws.
                ByItemsCommand = new Command(() => IsByItems = true);
                ByCustomerCommand = new Command(() => IsByItems = false);
                CustomerSelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(CustomerSelectionChangedExecute);
                // If this call or the next one throws, FilterTopInvoices is skipped and both bound
                // lists keep the empty collections they started with; the catch logs the error and
                // the screen still opens.
                byItems = objRadius360XQuery.GetTopInvoiceItems(null);
                byCustomer = objRadius360XQuery.GetTopInvoiceCustomers();
                // GridFilterList is already built and GridFilterModel is still null here, and both
                // are handed to every Matches call.
                FilterTopInvoices();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vTopInvoicesViewModel, ErrorViews.vTopInvoicesViewModel);
            }
        }

        public ObservableCollection<GridFilter> GridFilterList { get; }

        public GridFilter GridFilterModel
        {
            get => gridFilterModel;
            // Refilters only when SetProperty reports a change, so choosing the same column again
            // does no work.
            set { if (SetProperty(ref gridFilterModel, value)) FilterTopInvoices(); }
        }

        public string SearchText
        {
            get => searchText;
            set { if (SetProperty(ref searchText, value)) FilterTopInvoices(); }
        }

        /// <summary>
        /// By items (the products) rather than by customer.
        /// </summary>
        public bool IsByItems
        {
            get => isByItems;
            // IsByCustomer has no setter, so its change is raised here; without it, bindings to
            // the two flags would fall out of step.
            set { if (SetProperty(ref isByItems, value)) OnPropertyChanged(nameof(IsByCustomer)); }
        }

        public bool IsByCustomer => !IsByItems;
        public ObservableCollection<Radius360XQuery.Invoice> TopInvoiceByItemsList { get => topInvoiceByItemsList; set => SetProperty(ref topInvoiceByItemsList, value); }
        public ObservableCollection<Radius360XQuery.Invoice> TopInvoiceSummaryList { get => topInvoiceSummaryList; set => SetProperty(ref topInvoiceSummaryList, value); }
        public ObservableCollection<Radius360XQuery.Invoice> TopInvoiceItemsByCustomerList { get => topInvoiceItemsByCustomerList; set => SetProperty(ref topInvoiceItemsByCustomerList, value); }

        public Command ByItemsCommand { get; }
        public Command ByCustomerCommand { get; }
        public Command CustomerSelectionChangedCommand { get; }

        /// <summary>
        /// Builds new collections instead of editing the bound ones, so each grid sees one property
        /// change rather than one notification per row. Both lists are rebuilt whichever view is
        /// showing.
        /// </summary>
        void FilterTopInvoices()
        {
            TopInvoiceByItemsList = new ObservableCollection<Radius360XQuery.Invoice>(byItems.Where(x => GridFilter.Matches(x, GridFilterModel, GridFilterList, SearchText)));
            TopInvoiceSummaryList = new ObservableCollection<Radius360XQuery.Invoice>(byCustomer.Where(x => GridFilter.Matches(x, GridFilterModel, GridFilterList, SearchText)));
        }

        void CustomerSelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // Only the first added Invoice is used. OfType skips items of other types, and
                // null args or an empty AddedItems gives null.
                Radius360XQuery.Invoice row = args?.AddedItems?.OfType<Radius360XQuery.Invoice>().FirstOrDefault();
                // A deselection adds nothing, so the customer's product list keeps its last rows
                // until another customer is picked.
                if (row != null)
                    TopInvoiceItemsByCustomerList = new ObservableCollection<Radius360XQuery.Invoice>(objRadius360XQuery.GetTopInvoiceItems(row.CustomerId));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vTopInvoicesViewModel, ErrorViews.vTopInvoicesViewModel);
            }
        }
    }
}
