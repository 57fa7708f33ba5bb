using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using SignaturePad.Forms;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The quantities of an order that are on the truck: each line of the order
    /// (Radius360XQuery.GetSOIAndSOILocalBySOIIDAndSOIL) with the quantity expected, the quantity
    /// picked (and the picker's note) and the quantity found on the truck, counted with the
    /// CustomStepperTruck steppers. A line whose count differs from the quantity expected takes a
    /// note and can be sent for approval by SMS ("TLA"); confirming stores each line's count and
    /// notes, flagged Editted for the next update.
    /// </summary>
    public class TodaysOrderDetailsViewModel : BaseViewModel
    {
        const string NOTE_NEEDED_MESSAGE = "Add a note to each line whose quantity found differs from the quantity expected.";
        const string APPROVE_TEXT = "Approve";
        const string APPROVAL_ASKED_TEXT = "Requested";
        protected readonly RouteModel m_rmData = new RouteModel();
        ObservableCollection<CustomerProductDetail> orderLines = new ObservableCollection<CustomerProductDetail>();
        List<ProcessNote> processNoteList = new List<ProcessNote>();
        ProcessNote selectedProcessNote;
        string qtyIncrement;
        double subTotal;
        double taxAmount;
        double total;

        public TodaysOrderDetailsViewModel()
        {
            qtyIncrement = Radius360XGlobal.QtyIncrement.ToString(CultureInfo.InvariantCulture);
            PickedQtyInfoCommand = new Command(async (o) => await PickedQtyInfoExecute(o));
            ApproveCommand = new Command(async (o) => await ApproveExecute(o));
            ConfirmQtyInTruckCommand = new Command(async () =>
            {
                if (await ConfirmQtyInTruck())
                {
                    await Application.Current.MainPage.DisplayAlert("Truck", "The quantities found are saved.", "Ok");
                }
            });
            FinishAllFromQtyCommand = new Command(async () => await FinishAllFromQtyExecute());
            BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
        }

        public TodaysOrderDetailsViewModel(SalesOrderLocalMod salesOrderLocalMod) : this()
        {
            SalesOrderLocal = salesOrderLocalMod;
        }

        #region Properties

        public SalesOrderLocalMod SalesOrderLocal { get; }

        /// <summary>
        /// The page's signature pad and the view that holds its lines, handed over by the page.
        /// </summary>
        public SignaturePadView SignatureView { get; set; }
        public View ParentTableview { get; set; }

        public ObservableCollection<CustomerProductDetail> OrderLines { get => orderLines; set => SetProperty(ref orderLines, value); }

        /// <summary>
        /// The notes the order's process note is picked from, and the one picked.
        /// </summary>
        public List<ProcessNote> ProcessNoteList { get => processNoteList; set => SetProperty(ref processNoteList, value); }
        public ProcessNote SelectedProcessNote { get => selectedProcessNote; set => SetProperty(ref selectedProcessNote, value); }

        /// <summary>
        /// The step of the quantity steppers' minus and plus buttons; a whole number above zero.
        /// </summary>
        public string QtyIncrement
        {
            get => qtyIncrement;
            set
            {
                SetProperty(ref qtyIncrement, value);
                if (int.TryParse(value, out int nIncrement) && nIncrement > 0)
                {
                    Radius360XGlobal.QtyIncrement = nIncrement;
                }
            }
        }

        public double SubTotal { get => subTotal; set => SetProperty(ref subTotal, value); }
        public double TaxAmount { get => taxAmount; set => SetProperty(ref taxAmount, value); }
        public double Total { get => total; set => SetProperty(ref total, value); }

        public Command PickedQtyInfoCommand { get; }
        public Command ApproveCommand { get; }
        public Command ConfirmQtyInTruckCommand { get; }
        public Command FinishAllFromQtyCommand { get; }
        public Command BackNavigationCommand { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Lists the order's lines; the page does it each time it shows.
        /// </summary>
        public void Initialize(SalesOrderLocalMod order)
        {
            try
            {
                Customer customer = MainDefinitions.CustomerDB.GetItem(order.CustomerId);
                m_rmData.m_dbTaxRate = 0;
                if (customer != null && !string.IsNullOrEmpty(customer.TaxCodeId) && MainDefinitions.CustomerTaxCodesDB.GetItem(customer.TaxCodeId) != null)
                {
                    m_rmData.SetupTaxSchedules(customer.TaxCodeId);
                }
                OrderLines = new ObservableCollection<CustomerProductDetail>(GetOrderLines(order));
                SalesTaxCalulation(true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsViewModel, RmErrorViews.mTodaysOrderDetailsViewModel);
            }
            IsLoadingMoreItems = false;
        }

        /// <summary>
        /// The lines of an order as the truck holds them: the quantity found is the count stored
        /// before, else the quantity picked.
        /// </summary>
        protected List<CustomerProductDetail> GetOrderLines(SalesOrderLocalMod order)
        {
            List<ProcessNote> notes = objRadius360XQuery.GetClientOptionList(Radius360XGlobal.ClientOptionEnum.DELIVERY_QUANTITY_NOTE.ToString());
            ProcessNoteList = notes;
            List<CustomerProductDetail> lines = new List<CustomerProductDetail>();
            foreach (SoItemAndSoItemLocal row in objRadius360XQuery.GetSOIAndSOILocalBySOIIDAndSOIL(order.OriginalSalesOrderId, order.SalesOrderLocalId))
            {
                SalesOrderItemLocal local = string.IsNullOrEmpty(row.SalesOrderItemIdSOIL) ? null : MainDefinitions.SalesOrderItemLocalDB.GetItem(row.SalesOrderItemIdSOIL);
                if (local == null || local.IsDeleted == 1)
                {
                    continue;
                }
                Product product = MainDefinitions.ProductDB.GetItem(local.ProductId) ?? new Product();
                bool bCounted = local.QuantityFound > 0 || !string.IsNullOrEmpty(local.TruckQuantityNotes);
                CustomerProductDetail line = new CustomerProductDetail
                {
                    CustomerID = order.CustomerId,
                    CustomerName = order.CustomerName,
                    ProductId = local.ProductId,
                    PackageId = local.PackageId,
                    ProductName = product.Name,
                    SKU = product.Sku,
                    Description = product.Description,
                    QuantityExpected = local.QuantityExpected,
                    PickedQuantity = local.PickedQuantity,
                    QuantityFound = bCounted ? local.QuantityFound : local.PickedQuantity,
                    BackOrderQty = row.BackOrderQty,
                    Price = local.Price,
                    PickerNote = string.IsNullOrEmpty(local.PickerNote)
                        ? MainDefinitions.SOPickingOrderItemNotesDB.GetItemsFromIdOfField("SalesOrderItemId", row.SalesOrderItemId).Select(n => n.PickerNote).FirstOrDefault(n => !string.IsNullOrEmpty(n))
                        : local.PickerNote,
                    OriginalSalesOrderId = order.OriginalSalesOrderId,
                    SalesOrderItemLocalId = local.Id,
                    SalesOrderLocalId = order.SalesOrderLocalId,
                    SalesOrder = order.ClientOrderNumber,
                    ClientOrderNumber = order.ClientOrderNumber,
                    PoNumber = order.PONumber,
                    ShipDate = order.ShipDate,
                    InventorySiteId = local.InventorySiteId,
                    InventorySiteIdentifier = local.InventorySiteIdentifier,
                    InventorySiteRefFullName = local.InventorySiteRefFullName,
                    TruckQuantityNotes = local.TruckQuantityNotes,
                    ProcessNoteList = new ObservableCollection<ProcessNote>(notes),
                    ApproveText = local.IsRequired == 1 ? APPROVAL_ASKED_TEXT : APPROVE_TEXT
                };
                line.ApproveBackgroundColor = GetApproveBackColor(line.TruckQuantityNotes, true);
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Whether a line's approval can be asked for: it has a note (given with bIsNote) that
        /// explains its count.
        /// </summary>
        public bool GetApproveBackColor(string sNote, bool bIsNote)
        {
            return bIsNote && !string.IsNullOrWhiteSpace(sNote);
        }

        /// <summary>
        /// How a line's count compares with the quantity expected: 0 the same, 1 short, 2 over
        /// (TruckQtyStatusToColorConverter's colours).
        /// </summary>
        public static int ValidateQtyFound(CustomerProductDetail line)
        {
            return line.QuantityFound < line.QuantityExpected ? 1 : line.QuantityFound > line.QuantityExpected ? 2 : 0;
        }

        /// <summary>
        /// The lines' truck status and the totals of the quantities found, with the tax of the
        /// customer's tax code (a rate in percent); the steppers call it after each change.
        /// </summary>
        public void SalesTaxCalulation(bool bAllLines)
        {
            try
            {
                foreach (CustomerProductDetail line in OrderLines)
                {
                    line.TruckQtyStatus = ValidateQtyFound(line);
                }
                SubTotal = OrderLines.Sum(l => l.Price * l.QuantityFound);
                TaxAmount = Math.Round(SubTotal * m_rmData.m_dbTaxRate / 100, 2);
                Total = SubTotal + TaxAmount;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsViewModel, RmErrorViews.mQtyIncrement);
            }
        }

        /// <summary>
        /// Each time the page shows again (after the SMS page, say): the lines' status and totals.
        /// </summary>
        public void RefreshPart()
        {
            SalesTaxCalulation(true);
        }

        static CustomerProductDetail LineOf(object oSender)
        {
            return oSender as CustomerProductDetail ?? (oSender as BindableObject)?.BindingContext as CustomerProductDetail;
        }

        /// <summary>
        /// What the picker noted on the line of the tapped information image.
        /// </summary>
        async Task PickedQtyInfoExecute(object oSender)
        {
            try
            {
                CustomerProductDetail line = LineOf(oSender);
                if (line != null)
                {
                    await Application.Current.MainPage.DisplayAlert("Picked Quantity " + line.PickedQuantity.ToString("F2", CultureInfo.InvariantCulture),
                        string.IsNullOrEmpty(line.PickerNote) ? "The picker left no note." : line.PickerNote, "Ok");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsViewModel, RmErrorViews.mPickedQtyInfoExecute);
            }
        }

        /// <summary>
        /// Asks by SMS for the approval of the count of the tapped button's line: the count is
        /// stored as the quantity asked, then the SMS page sends the truck loading approval link
        /// ("TLA") of the line's order.
        /// </summary>
        async Task ApproveExecute(object oButton)
        {
            try
            {
                CustomerProductDetail line = LineOf(oButton);
                if (line == null)
                {
                    return;
                }
                SalesOrderItemLocal item = MainDefinitions.SalesOrderItemLocalDB.GetItem(line.SalesOrderItemLocalId);
                item.QtyRequest = line.QuantityFound;
                item.IsRequired = 1;
                SaveLine(item, line, Radius360XGlobal.FormulateDate());
                line.ApproveText = APPROVAL_ASKED_TEXT;
                m_rmData.m_sMDCalcOrderGUID = line.SalesOrderLocalId;
                m_rmData.m_sSelectCustomerGUID = line.CustomerID;
                await Application.Current.MainPage.Navigation.PushAsync(new SmsPage(App.mg_nPlatformAssigned, "TLA"));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsViewModel, RmErrorViews.mApproveExecute);
            }
        }

        /// <summary>
        /// Stores the count of each line with its note; a line whose count differs from the
        /// quantity expected needs a note, else nothing is stored and the page says so. True when
        /// stored.
        /// </summary>
        public async Task<bool> ConfirmQtyInTruck()
        {
            try
            {
                SalesTaxCalulation(true);
                if (OrderLines.Any(l => l.TruckQtyStatus != 0 && string.IsNullOrWhiteSpace(NoteOf(l))))
                {
                    await Application.Current.MainPage.DisplayAlert("Alert", NOTE_NEEDED_MESSAGE, "Ok");
                    return false;
                }
                UpdateSalesOrderLocals();
                return true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsViewModel, RmErrorViews.mConfirmQtyInTruck);
                return false;
            }
        }

        /// <summary>
        /// Each line's count and notes and the order's process note, flagged for the next update.
        /// </summary>
        void UpdateSalesOrderLocals()
        {
            string sNow = Radius360XGlobal.FormulateDate();
            if (SalesOrderLocal != null && SelectedProcessNote != null)
            {
                SalesOrderLocal order = MainDefinitions.SalesOrderLocalDB.GetItem(SalesOrderLocal.SalesOrderLocalId);
                order.ProcessNotes = SelectedProcessNote.Note;
                order.Editted = 1;
                order.Updated = sNow;
                order.ConvertDates();
                MainDefinitions.SalesOrderLocalDB.SaveItem(order);
            }
            foreach (CustomerProductDetail line in OrderLines)
            {
                SalesOrderItemLocal item = MainDefinitions.SalesOrderItemLocalDB.GetItem(line.SalesOrderItemLocalId);
                item.QuantityFound = line.QuantityFound;
                SaveLine(item, line, sNow);
            }
        }

        /// <summary>
        /// A line's note: the one typed or picked into TruckQuantityNotes, else the note picked
        /// into TruckQuantityNote.
        /// </summary>
        static string NoteOf(CustomerProductDetail line)
        {
            return string.IsNullOrWhiteSpace(line.TruckQuantityNotes) ? line.TruckQuantityNote : line.TruckQuantityNotes;
        }

        static void SaveLine(SalesOrderItemLocal item, CustomerProductDetail line, string sNow)
        {
            item.TruckQuantityNotes = NoteOf(line);
            item.Editted = 1;
            item.Updated = sNow;
            item.ConvertDates();
            MainDefinitions.SalesOrderItemLocalDB.SaveItem(item);
        }

        /// <summary>
        /// Confirms the counts and goes back to the list the order was opened from.
        /// </summary>
        async Task FinishAllFromQtyExecute()
        {
            try
            {
                if (await ConfirmQtyInTruck())
                {
                    await Application.Current.MainPage.Navigation.PopAsync();
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsViewModel, RmErrorViews.mFinishAllFromQtyExecute);
            }
        }

        #endregion
    }
}
