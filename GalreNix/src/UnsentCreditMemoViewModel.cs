/*
 * Loads the unsent credit memos once into a bound list. When one is picked, everything in the host
 * grid is replaced by a credit memo view built from that memo, so this list leaves the screen.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The credit memos saved but not submitted yet; the one chosen opens on the credit memo screen
    /// in the dashboard's content grid, to be changed or submitted.
    /// </summary>
    public class UnsentCreditMemoViewModel : BaseViewModel
    {
        /// <summary>
        /// Has no initializer, so it stays null if the query in the constructor throws.
        /// </summary>
        ObservableCollection<CreditMemoProduct> orderHistoryList;

        public UnsentCreditMemoViewModel(Grid mainContainerGrid)
        {
            try
            {
                // The host grid is kept so the selection handler can replace its children later.
                MenuGrid = mainContainerGrid;
                SetDynamicProperty(EnumMenu.UnsentCreditMemo.ToString(), EnumGridName.UnsentCreditMemoGrid.ToString(), EnumGridName.UnsentCreditMemoDetailGrid.ToString());
                SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(SelectionChangedExecute);
                OrderHistoryList = new ObservableCollection<CreditMemoProduct>(objRadius360XQuery.GetUnsentCreditMemoList());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, "UnsentCreditMemoViewModel", RmErrorViews.mGetCreditMemo);
            }
        }

        public ObservableCollection<CreditMemoProduct> OrderHistoryList { get => orderHistoryList; set => SetProperty(ref orderHistoryList, value); }

        public Command SelectionChangedCommand { get; }

        void SelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            CreditMemoProduct creditMemo = args?.AddedItems?.OfType<CreditMemoProduct>().FirstOrDefault();
            // A deselection or a pick of another item type gives no memo, so the screen stays as
            // it is.
            if (creditMemo == null)
                return;
            MenuGrid.Children.Clear();
            MenuGrid.Children.Add(new CreditMemoReturnRefundView(creditMemo));
        }
    }
}
