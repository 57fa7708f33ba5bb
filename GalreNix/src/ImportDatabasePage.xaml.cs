/*
 * Runs a two-phase database import from a page. The button handler, or the IMPORT_DATA request
 * when the page appears, asks the ISQLite3Importer to open the user's master file, and the
 * importer's events hand control back. A background task then copies the master tables and
 * afterwards the program tables, one table at a time. Progress travels from that task through
 * RefreshImportProgress messages to this page, which animates the bar and shows each step's text
 * on the main thread. m_dbProgressToValue is shared by the message handlers and the bar animation,
 * and the importer's result string carries failures from the copy to the final alert.
 * Subscriptions are made in OnAppearing and removed in OnDisappearing, so progress reaches the
 * page only while it is showing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GalreNix.Core.ImportDatabaseData;

namespace GalreNix
{
    /// <summary>
    /// Imports the signed-in user's master database and the program database from the device's
    /// Documents folder (where ExportDatabasePage's copies can be put) into the app's own databases
    /// through ISQLite3Importer: every table present in both is emptied and filled with the rows of
    /// the file, inside one transaction per table. A page opened for the push command "IMPORT_DATA"
    /// starts the import by itself.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImportDatabasePage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        private static string mg_pageGUID = "30ac21dc-c49c-4ccd-bef2-d48a6329ffbf";
        /// <summary>
        /// Target of the progress bar, from 0 to 1. The message handlers write it and
        /// WaitingProgressValue reads it later on the main thread, so the bar animates to whatever
        /// value is current when the animation starts.
        /// </summary>
        private double m_dbProgressToValue;
        private RouteModel m_rmData;
        /// <summary>
        /// Resolved once per page through DependencyService, so the events subscribed in
        /// OnAppearing and removed in OnDisappearing belong to the same instance.
        /// </summary>
        private ISQLite3Importer m_importer;

        /// <summary>
        /// "IMPORT_DATA" when the page was opened for that push command, otherwise "".
        /// </summary>
        private string m_sRequest;

        public ImportDatabasePage(string sRequest)
        {
            // An exception here is only logged, so the page may still be built with some of its
            // fields unset.
            try
            {
                TAG = "ImportDatabasePage";

                m_nPlatform = App.mg_nPlatformAssigned;
                m_sRequest = sRequest;
                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;
                m_importer = DependencyService.Get<ISQLite3Importer>();

                m_vmUserViewModel = new SetupViewModel(m_nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.ImportDatabasePage);
                // The binding context is set before InitializeComponent, so the XAML bindings find
                // the view model as soon as they are created.
                BindingContext = m_vmUserViewModel;

                InitializeComponent();

                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                // pageTitleButton exists only after InitializeComponent has run, so this has to
                // come after it.
                pageTitleButton.Text = m_vmUserViewModel.PageTitle;

                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImportDatabasePage);
            }
        }

        /// <summary>
        /// Besides the progress message, the page listens to the import's progress
        /// (RefreshImportProgress: Parameter the part done, 0 to 1, ParameterMessage the step) and
        /// to the importer's events.
        /// </summary>
        private void SubscribeToMessages()
        {
            try
            {
                // Both Parameter and ParameterMessage must be non-null, although only Parameter is
                // used. The bar update is started from a new task, which posts the animation to
                // the main thread.
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
                {
                    try
                    {
                        if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                        {
                            // Parameter holds a boxed double; any other type throws here and the
                            // message is only logged.
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            Task.Factory.StartNew(() => { WaitingProgressValue(); });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                    }
                });

                // SendProgress sends this message from the background copy task. MessagingCenter
                // calls the handler on the sender's thread, so the label change is posted to the
                // main thread. For example, Parameter 0.25 with "Importing master T2..." moves the
                // bar to a quarter and shows that text.
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.RefreshImportProgress.ToString(), (navigationMessage) =>
                {
                    try
                    {
                        if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                        {
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            WaitingProgressValue();

                            string sMessage = (string)navigationMessage.ParameterMessage;
                            Device.BeginInvokeOnMainThread(() => { ImportResultLabel.Text = sMessage; });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.RefreshImportProgress.ToString());
                    }
                });

                // Every OnAppearing runs this again. The matching removals in
                // UnSubscribeFromMessages keep each handler registered only once.
                m_importer.ProcessFailure += M_importer_ProcessingError;
                m_importer.ProcessMasterFile += M_importer_ProcessMasterFile;
                m_importer.ProcessImport += M_importer_ProcessImport;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImSubscribeToMessages);
            }
        }

        public void UnSubscribeFromMessages()
        {
            try
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.RefreshImportProgress.ToString());

                m_importer.ProcessFailure -= M_importer_ProcessingError;
                m_importer.ProcessMasterFile -= M_importer_ProcessMasterFile;
                m_importer.ProcessImport -= M_importer_ProcessImport;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImUnSubscribeFromMessages);
            }
        }

        /// <summary>
        /// Only logs; the system back key then gets the default behaviour from the base class.
        /// </summary>
        public void BackButton()
        {
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                BackButton();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImOnBackButtonPressed);
            }

            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                m_vmUserViewModel.Initialize(this);
                SubscribeToMessages();

                // Shows the folder the importer reads its files from.
                ImportPathLabel.Text = m_importer.GetImportDatabasePath();

                // The push command runs the import once, as if the button had been pressed.
                if (m_sRequest == "IMPORT_DATA")
                {
                    // The request is cleared before the import starts, so the page appearing again
                    // (for example after the alert or a return from another page) does not import
                    // a second time.
                    m_sRequest = "";
                    ImportButton_Clicked(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImOnAppearing);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                UnSubscribeFromMessages();
                base.OnDisappearing();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImOnDisappearing);
            }
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // The navigation bar and its back button are hidden in the constructor, so this
                // button is the page's own way back.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImBackPlatform_Clicked);
            }
        }

        /// <summary>
        /// The static and instance accessors return the same constant, so callers can identify the
        /// page with or without an instance.
        /// </summary>
        public static string GetPageGUID()
        {
            return mg_pageGUID;
        }

        public string GetThisPageGUID()
        {
            return mg_pageGUID;
        }

        public void WaitingProgressValue()
        {
            try
            {
                // The animation is always posted to the main thread, so this may be called from
                // any thread. It moves the bar from its current value to m_dbProgressToValue over
                // 250 ms.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await ImportDatabaseViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImWaitingProgressValue);
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the master database file; once both sides are open the importer raises
        /// ProcessMasterFile and the import goes on from there.
        /// </summary>
        private async void ImportButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The master file name depends on the signed-in user, as does the program file
                // name in ImportDatabases.
                string sMasterFileName = DependencyService.Get<ISQLite>().GetMasterFileName(Radius360XGlobal.GetLoginUserName());

                Logger.LogInfo(TAG, "ImportButton_Clicked importing {0}.", sMasterFileName);

                // Clearing the result string means M_importer_ProcessingFinished reports only the
                // failures of this run.
                m_importer.SetResultString("");
                m_dbProgressToValue = 0;
                WaitingProgressValue();
                ImportResultLabel.Text = "Importing...";

                await m_importer.OpenMasterImporter(sMasterFileName);

                // When the master file cannot be opened, only this message is shown. The copy
                // itself waits for the importer's ProcessImport event.
                if (!m_importer.GetMasterOpenResult())
                {
                    ImportResultLabel.Text = "Import FAIL: " + sMasterFileName + " could not be opened.";
                }
            }
            catch (Exception ex)
            {
                ImportResultLabel.Text = "Import FAIL: " + ex.Message;
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImImportButton_Clicked);
            }
        }

        /// <summary>
        /// Hands the open notification back to the importer through ProcessMasterOpenResult; the
        /// table copy starts only from ProcessImport.
        /// </summary>
        private void M_importer_ProcessMasterFile(object sender, EventArgs e)
        {
            m_importer.ProcessMasterOpenResult();
        }

        /// <summary>
        /// The master database is open: the tables are copied in the background.
        /// </summary>
        private void M_importer_ProcessImport(object sender, EventArgs e)
        {
            Task.Run(() => ImportDatabases());
        }

        /// <summary>
        /// Runs on a thread-pool thread. The master tables fill the first half of the bar (0 to
        /// 0.5) and the program tables the second half (0.5 to 1).
        /// </summary>
        private void ImportDatabases()
        {
            try
            {
                ImportTables("master", 0, 0.5);
                // The importer's input is closed before the program file is opened through the
                // same importer.
                m_importer.CloseImporter();

                string sProgramFileName = DependencyService.Get<ISQLite>().GetProgramFileName(Radius360XGlobal.GetLoginUserName());

                if (m_importer.OpenProgramImporter(sProgramFileName))
                {
                    ImportTables("program", 0.5, 0.5);
                    m_importer.CloseImporter();
                }
                else
                {
                    // When the program file cannot be opened, this is only logged. The master
                    // tables stay imported and the final alert still starts with "Databases
                    // imported.".
                    Logger.LogError(TAG, "ImportDatabases {0} could not be opened.", sProgramFileName);
                }
            }
            catch (Exception ex)
            {
                // The exception text goes into the result string, where
                // M_importer_ProcessingFinished picks it up for the alert.
                m_importer.SetResultString("Import FAIL: " + ex.Message);
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImexs);
            }

            // Runs after success and after an exception alike. It is posted to the main thread
            // because the handler writes a label and shows an alert.
            Device.BeginInvokeOnMainThread(() => { M_importer_ProcessingFinished(); });
        }

        /// <summary>
        /// Copies every table of the open input file into the table of the same name of the app's
        /// database. The progress goes from dbProgressStart over dbProgressSpan.
        /// </summary>
        private void ImportTables(string sDatabaseName, double dbProgressStart, double dbProgressSpan)
        {
            // Lists the user tables of the input file, leaving out SQLite's internal sqlite_
            // tables. If the query cannot be prepared, the list stays empty and only the final
            // progress message is sent.
            List<string> listTables = new List<string>();

            if (m_importer.Prepare2DBInput("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'"))
            {
                while (m_importer.StepDBInput() == SQLite3Result.Row)
                {
                    listTables.Add(m_importer.GetColumnStringDBInput(0));
                }
            }
            // Called whether or not the prepare succeeded, so the input statement is released
            // before each table is read with its own statement.
            m_importer.FinalizeDBInput();

            for (int i = 0; i < listTables.Count; i++)
            {
                SendProgress(dbProgressStart + dbProgressSpan * i / listTables.Count, "Importing " + sDatabaseName + " " + listTables[i] + "...");
                ImportTable(listTables[i]);
            }

            SendProgress(dbProgressStart + dbProgressSpan, "Imported the " + sDatabaseName + " database.");
        }

        /// <summary>
        /// Replaces the rows of sTable with those of the input file: the values are bound as
        /// parameters by their type (a blob goes as text, the only way the importer reads it). A
        /// table the app's database cannot take (missing, or other columns) is rolled back and left
        /// as it was.
        /// </summary>
        private void ImportTable(string sTable)
        {
            // A table whose rows cannot be selected is skipped before any transaction starts, so
            // the app's table is not touched.
            if (!m_importer.Prepare2DBInput("SELECT * FROM [" + sTable + "]"))
            {
                return;
            }

            int nColumns = m_importer.GetColumnCountDBInput();
            string sColumns = "";
            string sValues = "";

            // Builds the column list and the placeholders from the input's columns. For columns a,
            // b and c this gives "[a], [b], [c]" and "?, ?, ?". The brackets let names with spaces
            // or keywords through.
            for (int nColumn = 0; nColumn < nColumns; nColumn++)
            {
                if (nColumn > 0)
                {
                    sColumns += ", ";
                    sValues += ", ";
                }
                sColumns += "[" + m_importer.GetColumnNameDBInput(nColumn) + "]";
                sValues += "?";
            }

            // The DELETE and the INSERTs share this transaction, so a later ROLLBACK also brings
            // back the deleted rows.
            ExecuteOutDBOutput("BEGIN TRANSACTION");
            ExecuteOutDBOutput("DELETE FROM [" + sTable + "]");

            if (m_importer.Prepare2OutDBOutput("INSERT INTO [" + sTable + "] (" + sColumns + ") VALUES (" + sValues + ")"))
            {
                int nRows = 0;

                while (m_importer.StepDBInput() == SQLite3Result.Row)
                {
                    for (int nColumn = 0; nColumn < nColumns; nColumn++)
                    {
                        // The type is read for every value rather than once per column, because
                        // SQLite stores a type with each value and one column can mix types.
                        switch (m_importer.GetColumnTypeDBInput(nColumn))
                        {
                            case SQLite3ColType.Integer:
                                // Parameter numbers start at 1 while the column indexes start at
                                // 0, hence nColumn + 1.
                                m_importer.DatabaseBindInt64OutDBOutput(nColumn + 1, m_importer.GetColumnInt64DBInput(nColumn));
                                break;
                            case SQLite3ColType.Float:
                                m_importer.DatabaseBindDoubleOutDBOutput(nColumn + 1, m_importer.GetColumnDoubleDBInput(nColumn));
                                break;
                            case SQLite3ColType.Null:
                                m_importer.DatabaseBindNullOutDBOutput(nColumn + 1);
                                break;
                            default:
                                m_importer.DatabaseBindTextOutDBOutput(nColumn + 1, m_importer.GetColumnStringDBInput(nColumn));
                                break;
                        }
                    }

                    // A row that fails is logged, and the loop goes on with the next one.
                    if (m_importer.StepOutDBOutput() != SQLite3Result.Done)
                    {
                        Logger.LogError(TAG, "ImportTable {0}: {1}", sTable, m_importer.GetErrorMessageOutDBOutput());
                    }
                    // The reset makes the prepared INSERT ready for the next row. Every parameter
                    // is bound again for each row, so no value from the previous row is used.
                    m_importer.ResetOutDBOutput();
                    // Counts every row read from the input, including rows whose insert was logged
                    // as failed.
                    nRows++;
                }
                m_importer.FinalizeOutDBOutput();

                // Commits the emptied table together with the rows inserted into it.
                ExecuteOutDBOutput("COMMIT");
                Logger.LogInfo(TAG, "ImportTable {0}: {1} rows.", sTable, nRows);
            }
            else
            {
                ExecuteOutDBOutput("ROLLBACK");
                Logger.LogError(TAG, "ImportTable {0} is not imported: {1}", sTable, m_importer.GetErrorMessageOutDBOutput());
            }

            // Releases the SELECT on both branches. Only the early return at 336 skips it, and
            // there the prepare had failed.
            m_importer.FinalizeDBInput();
        }

        /// <summary>
        /// Runs a statement that has no parameters or rows: prepare, step once, finalize. When the
        /// prepare fails, nothing runs.
        /// </summary>
        private void ExecuteOutDBOutput(string sStatement)
        {
            if (m_importer.Prepare2OutDBOutput(sStatement))
            {
                m_importer.StepOutDBOutput();
                m_importer.FinalizeOutDBOutput();
            }
        }

        /// <summary>
        /// Called from the background copy task. The page's own RefreshImportProgress handler
        /// receives the message, moves the bar and shows the text.
        /// </summary>
        private void SendProgress(double dbProgress, string sMessage)
        {
            MessagingCenter.Send(new NavigationMessage()
            {
                Parameter = dbProgress,
                ParameterMessage = sMessage
            }, NavigationMessage.eNavigationMessage.RefreshImportProgress.ToString());
        }

        /// <summary>
        /// The importer's failure text (also kept as its result string).
        /// </summary>
        private void M_importer_ProcessingError(object sender, string sError)
        {
            try
            {
                Logger.LogError(TAG, "Import: {0}", sError);
                // The importer may raise this on any thread, so the label is set on the main
                // thread.
                Device.BeginInvokeOnMainThread(() => { ImportResultLabel.Text = sError; });
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImM_importer_ProcessingError);
            }
        }

        private async void M_importer_ProcessingFinished()
        {
            try
            {
                // The result string holds the importer's last failure, if any: a table it could
                // not import.
                string sResult = "Databases imported.";

                // GetResultString is read twice, so it must return the same text both times. An
                // empty string leaves the plain success message.
                if (m_importer.GetResultString().Length > 0)
                {
                    sResult += " " + m_importer.GetResultString();
                }

                ImportResultLabel.Text = sResult;
                // Awaiting keeps the handler's try block around the alert, so an exception raised
                // while it is shown is logged.
                await Application.Current.MainPage.DisplayAlert("", sResult, "Ok");
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vImportDatabasePage, ErrorViews.mImM_importer_ProcessingFinished);
            }
        }
    }
}
