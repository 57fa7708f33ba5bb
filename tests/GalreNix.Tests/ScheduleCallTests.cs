using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The sales rep's Dashboard, and the Schedule Call page that the Customers screen opens: the
    /// weekly or monthly days stored as ScheduledCalls rows and sent on Update. One sign-in of rep1
    /// for the class; each test starts and ends on the dashboard.
    /// </summary>
    public class ScheduleCallTests : IClassFixture<SalesRepSession>
    {
        /// <summary>
        /// The SalesCallId values that the server's rows are filtered by, one for each customer
        /// these tests schedule.
        /// </summary>
        const string LAKESIDE_SALES_CALL = "2990e231-1af6-5be2-a16c-c39e500c466d";
        const string HILLTOP_SALES_CALL = "7dfb7e64-5beb-5b11-87fc-cdc34b0387f4";

        readonly SalesRepSession m_session;

        public ScheduleCallTests(SalesRepSession session) => m_session = session;

        ProgramSession Program => m_session.Program;

        /// <summary>
        /// Re-reads the server's table file on each call, so polling sees new rows; it returns no
        /// rows before the file exists.
        /// </summary>
        JObject[] ServerScheduledCalls(string sSalesCallId) =>
            m_session.Server.Rows("ScheduledCalls").Where(r => (string)r["SalesCallId"] == sSalesCallId).ToArray();

        /// <summary>
        /// The returned screen lists the page's current schedule rows, which callers assert on.
        /// </summary>
        string OpenScheduleCall(string sCustomer)
        {
            Program.Run("select menuListView Customers");
            Program.ShowUntil(sCustomer, 30);
            Program.Run("select RadDataGrid \"" + sCustomer + "\"");
            Program.Run("tap btnScheduledCall");
            return Program.ShowUntil("ShecduleCallPageView", 30);
        }

        /// <summary>
        /// Update from the dashboard, until the server's rows pass the test and the update's dialog
        /// has closed.
        /// </summary>
        void Update(Func<bool> test)
        {
            Program.Run("select menuListView Update");
            // The server can have its rows while the update's dialog still covers the screen, so
            // the menu must show again before the next command.
            Assert.True(UpdateTests.Eventually(test, 120));
            Assert.Contains("menuListView", Program.ShowUntil("menuListView", 120));
        }

        [Fact]
        public void DashboardShowsTheBiAddressOfTheSetting()
        {
            // Appending to Preferences.txt sets BiUrl directly; the value is stored escaped and
            // the WebView shows it unescaped.
            File.AppendAllText(Path.Combine(Program.FilesFolder, "Preferences.txt"), "BiUrl=" + Uri.EscapeDataString("http://localhost/bi/sales") + "\n");

            Program.Run("select menuListView Dashboard");

            Assert.Contains("WebView webView1Powerbi \"http://localhost/bi/sales\"", Program.ShowUntil("webView1Powerbi", 30));
        }

        [Fact]
        public void WeeklyDaysAreStoredAndReachTheServerOnUpdate()
        {
            OpenScheduleCall("Lakeside Cafe");
            Program.Run("tap Weekly");
            Program.Run("tap Submit");
            // Submitting with no day ticked only raises this alert, and the alert must be answered
            // before the next tap.
            Assert.Contains("alert \"Schedule Call\" \"Tick at least one day.\"", Program.Run("show"));
            Program.Run("answer Ok");

            foreach (string sDay in new[] { "Monday", "Thursday" })
            {
                // Selecting the day's row first makes the following tap hit that row's checkbox.
                Program.Run("select RadDataGrid " + sDay);
                Program.Run("tap RadCheckBox");
            }
            Program.Run("tap Submit");

            string sScreen = Program.ShowUntil("TGridSchedule", 30);
            Assert.Contains("RotationalWeek=Every week, RotationDay=Monday", sScreen);
            Assert.Contains("RotationalWeek=Every week, RotationDay=Thursday", sScreen);
            Program.Run("back");
            Update(() => ServerScheduledCalls(LAKESIDE_SALES_CALL).Length == 2);
            // The server keeps numbers: "Every week" becomes 0, Monday 1 and Thursday 4.
            Assert.Equal(new[] { "0/1", "0/4" }, ServerScheduledCalls(LAKESIDE_SALES_CALL).Select(r => r["RotationWeek"] + "/" + r["RotationDay"]).OrderBy(s => s));
        }

        /// <summary>
        /// The server's monthly schedule comes down on Update; changed on the page, its old rows go
        /// back marked deleted beside the new ones.
        /// </summary>
        [Fact]
        public void ChangedMonthlyScheduleReplacesTheOldOnTheServer()
        {
            // Counting the download requests before the Update lets it wait for a fresh
            // ScheduledCalls download rather than an earlier one.
            Func<int> downloads = () => m_session.Server.Log().Count(l => l.Contains("GET /API/ScheduledCalls"));
            int nDownloads = downloads();
            Update(() => downloads() > nDownloads);
            Assert.Contains("RotationalWeek=Week 3, RotationDay=Wednesday", OpenScheduleCall("Hilltop Market"));

            // The page's own Update button opens the monthly grid with the current days ticked.
            Program.Run("tap Update");
            Assert.Contains("IsWedChecked=True", Program.ShowUntil("TGridMonthly", 30));
            Program.Run("select TGridMonthly \"Week 2\"");
            Program.Run("tap RadCheckBox");
            Program.Run("tap TBtnSubmitMonthly");
            Assert.Contains("RotationalWeek=Week 2, RotationDay=Monday", Program.ShowUntil("TGridSchedule", 30));

            Program.Run("back");
            // Five rows: the old 1/3 and 3/3 sent back with IsDeleted 1, and the new set 1/3, 2/1
            // and 3/3 with IsDeleted 0.
            Update(() => ServerScheduledCalls(HILLTOP_SALES_CALL).Length == 5);
            JObject[] rows = ServerScheduledCalls(HILLTOP_SALES_CALL);
            Assert.Equal(new[] { "1/3", "3/3" }, rows.Where(r => (int)r["IsDeleted"] == 1).Select(r => r["RotationWeek"] + "/" + r["RotationDay"]).OrderBy(s => s));
            Assert.Equal(new[] { "1/3", "2/1", "3/3" }, rows.Where(r => (int)r["IsDeleted"] == 0).Select(r => r["RotationWeek"] + "/" + r["RotationDay"]).OrderBy(s => s));
        }
    }
}
