using System;
using System.Diagnostics;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Log lines are "TAG: message" with String.Format arguments. Info and warnings go to the
    /// debug output only; errors and recorded lines are also written to the external log file
    /// through ISQLite.writeLoggerToExternal. LogErrorOnly never touches the database layer, so the
    /// data classes can use it from inside their own error handling.
    /// </summary>
    public static class Logger
    {
        public static void LogInfo(string sTag, string sFormat, params object[] args)
        {
            Write("I", sTag, sFormat, args);
        }

        public static void LogWarning(string sTag, string sFormat, params object[] args)
        {
            Write("W", sTag, sFormat, args);
        }

        public static void LogErrorOnly(string sTag, string sFormat, params object[] args)
        {
            Write("E", sTag, sFormat, args);
        }

        public static void LogError(string sTag, string sFormat, params object[] args)
        {
            Record(Write("E", sTag, sFormat, args));
        }

        public static void LogInfoRecord(string sTag, string sFormat, params object[] args)
        {
            Record(Write("I", sTag, sFormat, args));
        }

        static string Write(string sLevel, string sTag, string sFormat, object[] args)
        {
            string sMessage;
            try
            {
                sMessage = (args == null || args.Length == 0) ? sFormat : String.Format(sFormat, args);
            }
            catch (FormatException)
            {
                sMessage = sFormat;
            }
            string sLine = String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}/{2}: {3}", DateTime.Now, sLevel, sTag, sMessage);
            Debug.WriteLine(sLine);
            return sLine;
        }

        static void Record(string sLine)
        {
            try
            {
                DependencyService.Get<ISQLite>()?.writeLoggerToExternal("{0}", sLine);
            }
            catch (Exception Ex)
            {
                Debug.WriteLine("Logger: " + Ex.Message);
            }
        }
    }
}
