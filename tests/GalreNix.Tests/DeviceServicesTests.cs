/*
 * Drives the shared signed-in sales rep program from Setup to the Update Frequency picker. It
 * checks that the picker is drawn by WhiteBGPickerRenderer, and that a pick goes through
 * CompatSpinner and raises the saved alert.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The Android head's device services as the signed-in sales rep meets them: the renderers of
    /// the pickers and entries.
    /// </summary>
    public class DeviceServicesTests : IClassFixture<SalesRepSession>
    {
        /// <summary>
        /// The program is the class fixture's, so one test's final taps decide the page the next
        /// test starts from.
        /// </summary>
        readonly ProgramSession m_program;

        public DeviceServicesTests(SalesRepSession rep)
        {
            m_program = rep.Program;
        }

        [Fact]
        public void UpdateFrequencyIsPickedInTheSpinnerOfThePickersRenderer()
        {
            m_program.Run("select menuListView Setup");
            m_program.Run("select lstSetting \"Update Frequency\"");
            Assert.Contains("WhiteBGPicker dropdownUpdateTimePicker \"\" (WhiteBGPickerRenderer)", m_program.ShowUntil("dropdownUpdateTimePicker", 30));

            Assert.Contains("picked in CompatSpinner", m_program.Run("pick dropdownUpdateTimePicker \"5 Minutes\""));
            Assert.Contains("alert \"\" \"Changes Saved.\"", m_program.ShowUntil("Changes Saved.", 10));
            m_program.Run("answer Ok");
            m_program.Run("tap pageTitleButton");
        }
    }
}
