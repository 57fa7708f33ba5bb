/*
 * Android implementation of ISQLiteFiles. It reports the documents folder as the file location and
 * returns one fixed resource id for any type. Network-delay queries are passed straight to
 * MainFunctions.
 */
using System;
using SQLite;
using GalreNix;
using Android.App;

namespace EltaRia.Droid
{
    public class SQLiteFiles_Droid : ISQLiteFiles
    {
        public const int LAYOUT = 1;
        public const int MASTER = 2;
        public const int PROGRAM = 3;
        public string GetFileLocation()
        {
            var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return documentsPath;
        }

        public int GetFileResourceId( int nType )
        {
            // The same id is returned for any nType, including LAYOUT, MASTER and PROGRAM.
            return 2131558406;
        }

        public bool IsNetworkDelayEntered()
        {
            return MainFunctions.IsNetworkDelayEntered();
        }

        public void ClearNetworkDelayEntered()
        {
            MainFunctions.ClearNetworkDelayEntered();
        }
    }
}
