using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The payment page of a delivered stop: the open invoices of the stop's customer, the
    /// payments taken for them, each of a collection type (cash, check...) on one invoice, and
    /// their saving: a Collection of the stop for each payment with its CollectionDistribution on
    /// the invoice, whose balance goes down by the amount; all flagged Editted for the next update.
    /// </summary>
    public class PaymentViewModel : BaseViewModel
    {
        const string NO_AMOUNT_MESSAGE = "Enter an amount above zero.";
        const string NO_PAYMENT_MESSAGE = "There is no payment to save.";
        readonly string m_sStopId;
        ObservableCollection<Invoices> invoiceList = new ObservableCollection<Invoices>();
        Invoices selectedInvoice;
        List<CollectionTypes> collectionTypes = new List<CollectionTypes>();
        CollectionTypes selectedCollectionType;
        string notation = "";
        string amount = "0.00";
        ObservableCollection<PaymentCollectionInfo> paymentList = new ObservableCollection<PaymentCollectionInfo>();
        double totalPaid;
        double collected;

        public PaymentViewModel(StopListItem stopListItem)
        {
            try
            {
                StopListItem = stopListItem;
                m_sStopId = MainDefinitions.StopDB.GetItemsFromIdOfField("SalesOrderId", stopListItem.SalesOrderId).FirstOrDefault()?.Id ?? "";
                Title = "Payment - " + stopListItem.CustomerName;
                GetPaymentCollectionList();
                Collected = new CollectionDataWrapper(m_sStopId).GetCollectionDistAmountSum();
                AddCommand = new Command(async () => await AddExecute());
                DeletePaymentCommand = new Command(DeletePaymentExecute);
                SaveCommand = new Command(async () => await SaveExecute());
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, RmErrorViews.mPaymentViewModel);
            }
        }

        #region Properties

        public StopListItem StopListItem { get; }

        /// <summary>
        /// The customer's invoices with a balance due, oldest first.
        /// </summary>
        public ObservableCollection<Invoices> InvoiceList { get => invoiceList; set => SetProperty(ref invoiceList, value); }

        /// <summary>
        /// The invoice the next payment goes to; at first the stop's own invoice.
        /// </summary>
        public Invoices SelectedInvoice { get => selectedInvoice; set => SetProperty(ref selectedInvoice, value); }
        public List<CollectionTypes> CollectionTypes { get => collectionTypes; set => SetProperty(ref collectionTypes, value); }
        public CollectionTypes SelectedCollectionType { get => selectedCollectionType; set => SetProperty(ref selectedCollectionType, value); }

        /// <summary>
        /// What the collection type asks for beside the amount (NotationName, e.g. the check number).
        /// </summary>
        public string Notation { get => notation; set => SetProperty(ref notation, value); }
        public string Amount { get => amount; set => SetProperty(ref amount, value); }

        /// <summary>
        /// The payments taken and not yet saved (TItemsGrid): Amount, PayMode (the type's name),
        /// CollectionTypeId, Notation, Description (the invoice's number) and Identifier (its Id).
        /// </summary>
        public ObservableCollection<PaymentCollectionInfo> PaymentList { get => paymentList; set => SetProperty(ref paymentList, value); }
        public double TotalPaid { get => totalPaid; set => SetProperty(ref totalPaid, value); }

        /// <summary>
        /// What was collected at the stop before (the stop's collection distributions).
        /// </summary>
        public double Collected { get => collected; set => SetProperty(ref collected, value); }

        public Command AddCommand { get; }
        public Command DeletePaymentCommand { get; }
        public Command SaveCommand { get; }
        public Command BackNavigationCommand { get; }

        #endregion

        #region Functions

        void GetPaymentCollectionList()
        {
            Customer customer = MainDefinitions.CustomerDB.GetItem(StopListItem.CustomerId);
            string sBillToId = string.IsNullOrEmpty(customer?.BillToCustomerId) ? StopListItem.CustomerId : customer.BillToCustomerId;
            InvoiceList = new ObservableCollection<Invoices>(MainDefinitions.InvoicesDB.GetItemsFromIdOfField("BillToCustomerId", sBillToId)
                .Where(i => i.IsDeleted == 0 && i.CurrentBalance > 0).OrderBy(i => i.lTxnDate));
            SelectedInvoice = InvoiceList.FirstOrDefault(i => i.StopId == m_sStopId) ?? InvoiceList.FirstOrDefault();
        }

        /// <summary>
        /// The page's collection types come from the server each time it shows.
        /// </summary>
        public async Task OnAppearing()
        {
            try
            {
                await Radius360XGlobal.RefreshTables(new CollectionTypes());
                GetCollectionTypeList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, RmErrorViews.mPOnAppearing);
            }
        }

        void GetCollectionTypeList()
        {
            CollectionTypes = MainDefinitions.CollectionTypesDB.GetItems().Where(t => t.IsDeleted == 0).OrderBy(t => t.DisplaySequence).ToList();
            SelectedCollectionType = CollectionTypes.FirstOrDefault();
        }

        /// <summary>
        /// Takes the payment entered for the chosen invoice: an amount above zero and no more
        /// than what is still due on it, with the notation its type requires.
        /// </summary>
        async Task AddExecute()
        {
            try
            {
                double.TryParse(Amount, NumberStyles.Number, CultureInfo.InvariantCulture, out double dbAmount);
                if (dbAmount <= 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Payment", NO_AMOUNT_MESSAGE, "Ok");
                    return;
                }
                if (SelectedInvoice == null || SelectedCollectionType == null)
                {
                    return;
                }
                double dbDue = Math.Round(SelectedInvoice.CurrentBalance - PaymentList.Where(p => p.Identifier == SelectedInvoice.Id).Sum(p => p.Amount), 2);
                if (Math.Round(dbAmount, 2) > dbDue)
                {
                    await Application.Current.MainPage.DisplayAlert("Payment", string.Format("The amount is more than the {0:C2} due on invoice {1}.", dbDue, SelectedInvoice.RadiusInvoiceNumber), "Ok");
                    return;
                }
                if (SelectedCollectionType.NotationRequired == 1 && string.IsNullOrWhiteSpace(Notation))
                {
                    await Application.Current.MainPage.DisplayAlert("Payment", "Enter the " + SelectedCollectionType.NotationName + ".", "Ok");
                    return;
                }
                PaymentList.Add(new PaymentCollectionInfo
                {
                    Amount = dbAmount,
                    PayMode = SelectedCollectionType.Name,
                    CollectionTypeId = SelectedCollectionType.Id,
                    Notation = Notation ?? "",
                    Description = SelectedInvoice.RadiusInvoiceNumber,
                    Identifier = SelectedInvoice.Id,
                    StopId = m_sStopId,
                    Sequence = (PaymentList.Count + 1).ToString(CultureInfo.InvariantCulture)
                });
                TotalPaid = PaymentList.Sum(p => p.Amount);
                Amount = "0.00";
                Notation = "";
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, RmErrorViews.mPAddExecute);
            }
        }

        /// <summary>
        /// Drops the payment of the tapped delete image (the image's row).
        /// </summary>
        void DeletePaymentExecute(object oImage)
        {
            try
            {
                PaymentList.Remove((oImage as BindableObject)?.BindingContext as PaymentCollectionInfo);
                TotalPaid = PaymentList.Sum(p => p.Amount);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, RmErrorViews.mPDeletePaymentExecute);
            }
        }

        /// <summary>
        /// Stores each payment (CollectionData) with its distribution on the invoice
        /// (CollectionDistData), lowers the invoice's balance, then goes back to the stops.
        /// </summary>
        async Task SaveExecute()
        {
            try
            {
                if (PaymentList.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Payment", NO_PAYMENT_MESSAGE, "Ok");
                    return;
                }
                string sNow = Radius360XGlobal.FormulateDate();
                foreach (PaymentCollectionInfo payment in PaymentList)
                {
                    CollectionData collection = new CollectionData(m_sStopId);
                    collection.SetStopId(m_sStopId, 0);
                    collection.SetCollectionCode(CollectionData.ConvertCollectionGUIDToCode(payment.CollectionTypeId), 0);
                    collection.SetNotation(payment.Notation, 0);
                    collection.SetAmount(payment.Amount, 0);
                    collection.SetEditted(1, 0);
                    collection.SetUpdated(sNow, 0);
                    collection.Insert();

                    CollectionDistData distribution = new CollectionDistData(m_sStopId);
                    distribution.SetCollectionId(collection.GetStockUnitUID(0));
                    distribution.SetInvoiceNumber(payment.Description);
                    distribution.SetAmount(payment.Amount);
                    distribution.SetEditted(1);
                    distribution.SetUpdated(sNow);
                    distribution.Insert();

                    Invoices invoice = MainDefinitions.InvoicesDB.GetItem(payment.Identifier);
                    invoice.CurrentBalance = Math.Round(invoice.CurrentBalance - payment.Amount, 2);
                    invoice.Editted = 1;
                    invoice.Updated = sNow;
                    invoice.ConvertDates();
                    MainDefinitions.InvoicesDB.SaveItem(invoice);
                }
                await Application.Current.MainPage.Navigation.PopToRootAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, RmErrorViews.mPSaveExecute);
            }
        }

        #endregion
    }
}
