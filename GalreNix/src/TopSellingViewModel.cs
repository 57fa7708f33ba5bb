/*
 * Runs the same ranking query twice, once company wide and once per customer, and keeps both
 * results as unfiltered sources. Every search or filter-column change re-reads those sources to
 * rebuild the two bound lists. Because both lists are always filtered and ready, the toggle
 * commands only flip IsCompanyWide. A row picked in the customer grid sends its customer and
 * product ids to a detail query, and the result fills a third list that the search never touches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix.Views.TopSellingViews
{
    /// <summary>
    /// The Top Selling screen: the products of the synced sales orders, the most units first,
    /// company wide or by customer (Radius360XQuery.GetTopSelling); a customer's product picked
    /// lists its order lines. The search text keeps the rows whose chosen column holds it.
    /// </summary>
    public class TopSellingViewModel : BaseViewModel
    {
        /// <summary>
        /// Sources for the two bound lists. Only LoadTopSelling replaces them, and FilterTopSelling
        /// only reads them.
        /// </summary>
        List<TopSelling> companyWide = new List<TopSelling>();
        List<TopSelling> byCustomer = new List<TopSelling>();
        ObservableCollection<TopSelling> topSellingList = new ObservableCollection<TopSelling>();
        ObservableCollection<TopSelling> topSellingCustomerList = new ObservableCollection<TopSelling>();
        ObservableCollection<TopSelling> topSellingDetailList = new ObservableCollection<TopSelling>();
        bool isCompanyWide = true;
        GridFilter gridFilterModel;
        string searchText = string.Empty;

        public TopSellingViewModel()
        {
            try
            {
                GridFilterList = new ObservableCollection<GridFilter>
                {
                    new GridFilter { FilterColumnName = "SKU", FilterColumnId = nameof(TopSelling.Product_Sku) },
                    new GridFilter { FilterColumnName = "Product", FilterColumnId = nameof(TopSelling.Product_Name) },
                    new GridFilter { FilterColumnName = "Description", FilterColumnId = nameof(TopSelling.Product_Description) },
                    new GridFilter { FilterColumnName = "Customer", FilterColumnId = nameof(TopSelling.Customer_Name) },
                };
                // The commands exist before LoadTopSelling runs, so they stay usable even when the
                // load fails.
                TopSellingCompanyWidePCommand = new Command(() => IsCompanyWide = true);
                TopSellingItemCustomerWisePCCommand = new Command(() => IsCompanyWide = false);
                TopSellingCCustomerGridSelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(TopSellingCCustomerGrid_SelectionChangedExecute);
                // LoadTopSelling catches and logs its own errors, so a failing query never reaches
                // the constructor's catch, which covers only the setup above.
                LoadTopSelling();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vTopSellingViewModel, ErrorViews.mTopSellingViewModel);
            }
        }

        public ObservableCollection<GridFilter> GridFilterList { get; }

        public GridFilter GridFilterModel
        {
            get => gridFilterModel;
            // Refiltering happens only when SetProperty reports a changed column, so picking the
            // same column twice costs nothing.
            set { if (SetProperty(ref gridFilterModel, value)) FilterTopSelling(); }
        }

        public string SearchText
        {
            get => searchText;
            set { if (SetProperty(ref searchText, value)) FilterTopSelling(); }
        }

        /// <summary>
        /// Company wide (the products) rather than customer wise (each customer's products).
        /// </summary>
        public bool IsCompanyWide
        {
            get => isCompanyWide;
            // IsCustomerWise is computed and cannot raise its own change, so it is raised here by
            // hand for its bindings to follow the toggle.
            set { if (SetProperty(ref isCompanyWide, value)) OnPropertyChanged(nameof(IsCustomerWise)); }
        }

        public bool IsCustomerWise => !IsCompanyWide;
        public ObservableCollection<TopSelling> TopSellingList { get => topSellingList; set => SetProperty(ref topSellingList, value); }
        public ObservableCollection<TopSelling> TopSellingCustomerList { get => topSellingCustomerList; set => SetProperty(ref topSellingCustomerList, value); }
        public ObservableCollection<TopSelling> TopSellingDetailList { get => topSellingDetailList; set => SetProperty(ref topSellingDetailList, value); }

        public Command TopSellingCompanyWidePCommand { get; }
        public Command TopSellingItemCustomerWisePCCommand { get; }
        public Command TopSellingCCustomerGridSelectionChangedCommand { get; }

        void LoadTopSelling()
        {
            try
            {
                // false gives the company-wide ranking and true the per-customer one. If the
                // second call throws, companyWide already holds the new rows but FilterTopSelling
                // is skipped, so the bound lists keep what they showed before.
                companyWide = objRadius360XQuery.GetTopSelling(false);
                byCustomer = objRadius360XQuery.GetTopSelling(true);
                FilterTopSelling();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vTopSellingViewModel, ErrorViews.mLoadTopSelling);
            }
        }

        void FilterTopSelling()
        {
            // A fresh collection on every call means the grid swaps its whole source and the
            // previous collection is dropped. Both lists are refiltered no matter which view is
            // shown.
            TopSellingList = new ObservableCollection<TopSelling>(companyWide.Where(x => GridFilter.Matches(x, GridFilterModel, GridFilterList, SearchText)));
            TopSellingCustomerList = new ObservableCollection<TopSelling>(byCustomer.Where(x => GridFilter.Matches(x, GridFilterModel, GridFilterList, SearchText)));
        }

        void TopSellingCCustomerGrid_SelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // Takes the first TopSelling among the added items. A deselection, items of other
                // types or null args all give null.
                TopSelling row = args?.AddedItems?.OfType<TopSelling>().FirstOrDefault();
                // The detail query gets both ids from the picked row, so its lines belong to that
                // one customer and product pair. When nothing is picked, the detail list keeps its
                // last rows.
                if (row != null)
                    TopSellingDetailList = new ObservableCollection<TopSelling>(objRadius360XQuery.GetTopSellingDetail(row.Customer_ID, row.Product_Id));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vTopSellingViewModel, ErrorViews.mTopSellingCCustomerGrid_SelectionChangedExecute);
            }
        }
    }
}
