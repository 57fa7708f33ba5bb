using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The order just submitted, as the after-submit page (AfterSubmitView4) shows it: its lines,
    /// stop and rep, and the changes made to it there (ship date, P.O. number, notes, rep), which
    /// the next update sends.
    /// </summary>
    public partial class NewOrderViewModel
    {
        bool isOpenCalander;
        /// <summary>
        /// The order submitted last (RouteModel's m_sMDCalcOrderGUID, which Submit sets).
        /// </summary>
        SalesOrder m_soSubmittedOrder;

        public NewOrderViewModel(ObservableCollection<OrderGuideItem> orderGuideItems, salesCallsQueriedStops objsalesCallsQueriedStops, ETemplate eTemplate, Territory tSeletedRep)
            : this(objsalesCallsQueriedStops, eTemplate, false)
        {
            try
            {
                m_soSubmittedOrder = MainDefinitions.SalesOrderDB.GetItem(new RouteModel().m_sMDCalcOrderGUID);
                m_lAllItems = orderGuideItems.ToList();
                SelectedRep = Reps.FirstOrDefault(r => r.Id == tSeletedRep?.Id) ?? SelectedRep;
                DatePickerAccept = new Command(() => UpdateSubmittedOrder(o => o.ShipDate = Radius360XGlobal.FormulateDateGivenDate(SelectedDate)));
                FilterListItems();
                Calculations();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vNewOrderViewModel, ErrorViews.mNewOrderViewModel4);
            }
        }

        /// <summary>
        /// The ship date calendar is open; DatePickerAccept makes the date chosen the order's.
        /// </summary>
        public bool IsOpenCalander { get => isOpenCalander; set => SetProperty(ref isOpenCalander, value); }
        public Command DatePickerAccept { get; }

        /// <summary>
        /// Changes the submitted order and marks it for the next update.
        /// </summary>
        public void UpdateSubmittedOrder(Action<SalesOrder> change)
        {
            if (m_soSubmittedOrder == null)
                return;
            change(m_soSubmittedOrder);
            m_soSubmittedOrder.Editted = 1;
            m_soSubmittedOrder.Updated = Radius360XGlobal.FormulateDate();
            m_soSubmittedOrder.ConvertDates();
            MainDefinitions.SalesOrderDB.SaveItem(m_soSubmittedOrder);
        }
    }
}
