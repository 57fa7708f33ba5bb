using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// One row of the Schedule Call page's grids: a day of the weekly schedule (RotationDay and
    /// its box), a week of the monthly schedule (RotationalWeek and a box per weekday, Monday
    /// first), or a scheduled call in the view (RotationalWeek and RotationDay).
    /// </summary>
    public class WeekMonthDay
    {
        public string RotationalWeek { get; set; }
        public string RotationDay { get; set; }
        public bool IsItemChecked { get; set; }
        public bool[] DayChecked { get; } = new bool[7];
        public bool IsMonChecked { get => DayChecked[0]; set => DayChecked[0] = value; }
        public bool IsTueChecked { get => DayChecked[1]; set => DayChecked[1] = value; }
        public bool IsWedChecked { get => DayChecked[2]; set => DayChecked[2] = value; }
        public bool IsThuChecked { get => DayChecked[3]; set => DayChecked[3] = value; }
        public bool IsFriChecked { get => DayChecked[4]; set => DayChecked[4] = value; }
        public bool IsSatChecked { get => DayChecked[5]; set => DayChecked[5] = value; }
        public bool IsSunChecked { get => DayChecked[6]; set => DayChecked[6] = value; }
    }

    /// <summary>
    /// The Schedule Call page of a customer (opened from the Customers screen): the days the rep
    /// calls on the customer, kept as ScheduledCalls rows of the customer's sales call. A weekly
    /// schedule's rows have RotationWeek 0 (every week), a monthly one's the week of the
    /// four-week rotation; RotationDay is 1 (Monday) to 7 (Sunday). Submit replaces the schedule:
    /// the old rows are marked deleted and the new ones added, all flagged Editted, so the next
    /// update sends them. A customer with a schedule sees it, and Update to change it; one
    /// without chooses Weekly or Monthly.
    /// </summary>
    public class ScheduleCallPageViewModel : BaseViewModel
    {
        const string TAG = "ScheduleCallPageViewModel";
        const int EVERY_WEEK = 0;
        const int WEEKS_IN_ROTATION = 4;
        static readonly string[] DAY_NAMES = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

        readonly customerlist customer;
        ObservableCollection<WeekMonthDay> weekMonthDayList = new ObservableCollection<WeekMonthDay>();
        bool weeklyIsVisible;
        bool monthlyIsVisible;
        bool updateScheduledCallIsVisible;
        bool weeklyViewIsVisible;
        bool monthlyViewIsVisible;
        bool scheduleGridViewIsVisible;

        public ScheduleCallPageViewModel(customerlist customer)
        {
            this.customer = customer;
            WeeklyCommand = new Command(() => ShowWeekly(ScheduledCalls()));
            MonthlyCommand = new Command(() => ShowMonthly(ScheduledCalls()));
            ViewScheduledCallCommand = new Command(async () => await ViewScheduledCallExecute());
            UpdateScheduledCallCommand = new Command(UpdateScheduledCallExecute);
            SubmitWeeklyCommand = new Command(async () => await SubmitExecute(Enumerable.Range(0, WeekMonthDayList.Count)
                .Where(d => WeekMonthDayList[d].IsItemChecked).Select(d => (EVERY_WEEK, d + 1))));
            SubmitMonthlyCommand = new Command(async () => await SubmitExecute(Enumerable.Range(0, WeekMonthDayList.Count)
                .SelectMany(w => Enumerable.Range(0, DAY_NAMES.Length).Where(d => WeekMonthDayList[w].DayChecked[d]).Select(d => (w + 1, d + 1)))));
            try
            {
                if (ScheduledCalls().Count > 0)
                    ShowScheduledCalls();
                else
                    WeeklyIsVisible = MonthlyIsVisible = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, TAG);
            }
        }

        #region Properties

        public string CustomerName => customer.Customer;
        public string PhoneNumber => customer.Phone;
        public string Address => customer.Address;

        public ObservableCollection<WeekMonthDay> WeekMonthDayList { get => weekMonthDayList; set => SetProperty(ref weekMonthDayList, value); }

        public bool WeeklyIsVisible { get => weeklyIsVisible; set => SetProperty(ref weeklyIsVisible, value); }
        public bool MonthlyIsVisible { get => monthlyIsVisible; set => SetProperty(ref monthlyIsVisible, value); }
        public bool UpdateScheduledCallIsVisible { get => updateScheduledCallIsVisible; set => SetProperty(ref updateScheduledCallIsVisible, value); }
        public bool WeeklyViewIsVisible { get => weeklyViewIsVisible; set => SetProperty(ref weeklyViewIsVisible, value); }
        public bool MonthlyViewIsVisible { get => monthlyViewIsVisible; set => SetProperty(ref monthlyViewIsVisible, value); }
        public bool ScheduleGridViewIsVisible { get => scheduleGridViewIsVisible; set => SetProperty(ref scheduleGridViewIsVisible, value); }

        public Command WeeklyCommand { get; }
        public Command MonthlyCommand { get; }
        public Command ViewScheduledCallCommand { get; }
        public Command UpdateScheduledCallCommand { get; }
        public Command SubmitWeeklyCommand { get; }
        public Command SubmitMonthlyCommand { get; }

        #endregion

        #region Functions

        /// <summary>
        /// The customer's schedule: the sales call's rows that are not deleted.
        /// </summary>
        List<ScheduledCalls> ScheduledCalls()
        {
            return MainDefinitions.ScheduledCallsDB.GetItemsFromIdOfTwoField("SalesCallId", customer.SalesCallsID, "IsDeleted", "0") ?? new List<ScheduledCalls>();
        }

        static string WeekName(int nWeek) => nWeek == EVERY_WEEK ? "Every week" : "Week " + nWeek;

        void ShowGrid(bool bWeekly, bool bMonthly, bool bSchedule)
        {
            WeeklyViewIsVisible = bWeekly;
            MonthlyViewIsVisible = bMonthly;
            ScheduleGridViewIsVisible = bSchedule;
        }

        void ShowScheduledCalls()
        {
            WeekMonthDayList = new ObservableCollection<WeekMonthDay>(ScheduledCalls().OrderBy(c => c.RotationWeek).ThenBy(c => c.RotationDay)
                .Select(c => new WeekMonthDay { RotationalWeek = WeekName(c.RotationWeek), RotationDay = DAY_NAMES[c.RotationDay - 1] }));
            ShowGrid(false, false, true);
            UpdateScheduledCallIsVisible = WeekMonthDayList.Count > 0;
        }

        /// <summary>
        /// The weekdays, those of a weekly schedule ticked.
        /// </summary>
        void ShowWeekly(List<ScheduledCalls> calls)
        {
            WeekMonthDayList = new ObservableCollection<WeekMonthDay>(DAY_NAMES.Select((sDay, i) => new WeekMonthDay
            {
                RotationalWeek = WeekName(EVERY_WEEK),
                RotationDay = sDay,
                IsItemChecked = calls.Any(c => c.RotationWeek == EVERY_WEEK && c.RotationDay == i + 1)
            }));
            ShowGrid(true, false, false);
        }

        /// <summary>
        /// The weeks of the rotation, the days of a monthly schedule ticked.
        /// </summary>
        void ShowMonthly(List<ScheduledCalls> calls)
        {
            WeekMonthDayList = new ObservableCollection<WeekMonthDay>(Enumerable.Range(1, WEEKS_IN_ROTATION).Select(nWeek =>
            {
                var row = new WeekMonthDay { RotationalWeek = WeekName(nWeek) };
                foreach (ScheduledCalls call in calls.Where(c => c.RotationWeek == nWeek))
                    row.DayChecked[call.RotationDay - 1] = true;
                return row;
            }));
            ShowGrid(false, true, false);
        }

        async Task ViewScheduledCallExecute()
        {
            try
            {
                if (ScheduledCalls().Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Schedule Call", "No call is scheduled for " + CustomerName + ".", "Ok");
                    return;
                }
                ShowScheduledCalls();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, nameof(ViewScheduledCallExecute));
            }
        }

        /// <summary>
        /// Weekly and Monthly come back, and the schedule opens in its own grid with its days
        /// ticked.
        /// </summary>
        void UpdateScheduledCallExecute()
        {
            try
            {
                WeeklyIsVisible = MonthlyIsVisible = true;
                List<ScheduledCalls> calls = ScheduledCalls();
                if (calls.All(c => c.RotationWeek == EVERY_WEEK))
                    ShowWeekly(calls);
                else
                    ShowMonthly(calls);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, nameof(UpdateScheduledCallExecute));
            }
        }

        /// <summary>
        /// Stores the ticked (week, day) pairs as the customer's schedule.
        /// </summary>
        async Task SubmitExecute(IEnumerable<(int nWeek, int nDay)> days)
        {
            try
            {
                List<(int nWeek, int nDay)> ticked = days.ToList();
                if (ticked.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Schedule Call", "Tick at least one day.", "Ok");
                    return;
                }
                string sUpdated = Radius360XGlobal.FormulateDate();
                foreach (ScheduledCalls call in ScheduledCalls())
                {
                    call.IsDeleted = 1;
                    SaveScheduledCall(call, sUpdated);
                }
                foreach ((int nWeek, int nDay) in ticked)
                    SaveScheduledCall(new ScheduledCalls { SalesCallId = customer.SalesCallsID, RotationWeek = nWeek, RotationDay = nDay }, sUpdated);
                Logger.LogInfo(TAG, "{0} calls scheduled for {1}", ticked.Count, CustomerName);
                WeeklyIsVisible = MonthlyIsVisible = false;
                ShowScheduledCalls();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, TAG, nameof(SubmitExecute));
            }
        }

        static void SaveScheduledCall(ScheduledCalls call, string sUpdated)
        {
            call.Editted = 1;
            call.Updated = sUpdated;
            call.ConvertDates();
            MainDefinitions.ScheduledCallsDB.SaveItem(call);
        }

        #endregion
    }
}
