using System.IO;
using System.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The sales rep rep1, signed in on a device whose Bluetooth is bonded to one printer (the
    /// launcher's --printer).
    /// </summary>
    public class PrinterSession : SignedInSession
    {
        public const string ADDRESS = "00:11:22:AA:BB:CC";

        public PrinterSession() : base("rep1", "rep1pass", "--printer " + ADDRESS)
        {
        }
    }

    /// <summary>
    /// Printer Settings: the bonded printer, its address set, and its test page.
    /// </summary>
    public class PrinterTests : IClassFixture<PrinterSession>
    {
        readonly PrinterSession m_session;

        public PrinterTests(PrinterSession session)
        {
            m_session = session;
        }

        [Fact]
        public void TestPageWithNoAddressSetIsLoggedAndWithThePrintersAddressReachesThePrinter()
        {
            ProgramSession program = m_session.Program;
            string sPrinter = "Microflash 4te " + PrinterSession.ADDRESS;
            program.Run("select menuListView Setup");
            program.Run("select lstSetting \"Printer Settings\"");
            Assert.Contains("[0] " + sPrinter, program.ShowUntil(sPrinter, 30));

            // No address is set yet: the failure is logged, not thrown, and nothing reaches the printer.
            Assert.Equal("tap: Button \"Print Test page\" clicked", program.Run("tap \"Print Test page\""));
            Assert.Contains(File.ReadAllLines(Path.Combine(program.FilesFolder, "External", "GalreNixLog.txt")),
                l => l.Contains("E/ONeilPrinter_Android: PrintTestPage \"\":"));
            Assert.False(File.Exists(Path.Combine(m_session.Spooler, "bluetooth_1")));

            program.Run("pick dropdownBluetoothPicker \"" + sPrinter + "\"");
            program.Run("tap \"Set Printer MAC Address\"");
            Assert.Contains("Label \"Set as: \"\nLabel \"" + sPrinter + "\"", program.Run("show"));
            program.Run("tap \"Print Test page\"");

            // The printer's one connection got an O'Neil image: the reset and line print codes, ESC V
            // and its line count, rows of the print head's 104 bytes with black dots, and ESC @.
            byte[] vbPage = File.ReadAllBytes(Path.Combine(m_session.Spooler, "bluetooth_1"));
            Assert.Equal(new byte[] { 27, 64, 27, 69, 90, 123, 125, 123, 76, 80, 125, 27, 86 }, vbPage.Take(13));
            Assert.Equal(new byte[] { 27, 64 }, vbPage.Skip(vbPage.Length - 2));
            Assert.True(vbPage.Length > 17 && (vbPage.Length - 17) % 104 == 0, vbPage.Length + " bytes");
            Assert.Equal((vbPage.Length - 17) / 104, vbPage[13] * 256 + vbPage[14]);
            Assert.Contains((byte)0xFF, vbPage.Skip(15));
        }
    }
}
