using System;
using System.IO;
using EltaRia.Droid;
using GalreNix;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalreNix.Tests
{
    /// <summary>
    /// Starts the platform part the way MainFunctions.OnCreate does (Forms.Init, then the platform
    /// services registered), with the app's files folder in a fresh temporary folder.
    /// </summary>
    public static class AndroidDevice
    {
        static string mg_sFilesFolder;

        public static string FilesFolder
        {
            get
            {
                if (mg_sFilesFolder == null)
                {
                    // The files folder is the home's Documents, as MyDocuments gives it on Linux.
                    string sHome = Path.Combine(Path.GetTempPath(), "galrenix-tests-" + Guid.NewGuid().ToString("N"));
                    mg_sFilesFolder = Path.Combine(sHome, "Documents");
                    Directory.CreateDirectory(mg_sFilesFolder);
                    Environment.SetEnvironmentVariable("HOME", sHome);
                    Forms.Init(null, null);
                    DependencyService.Register<ISQLite, SQLite_Android>();
                }
                return mg_sFilesFolder;
            }
        }

        /// <summary>
        /// Signs a fresh user in, so each test has its own master database file.
        /// </summary>
        public static string NewUser()
        {
            Assert.NotNull(FilesFolder);
            string sUser = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Radius360XGlobal.SetLoginUserName(sUser);
            return sUser;
        }
    }
}
