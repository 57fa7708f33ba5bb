using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using static GalreNix.NavigationMessage;

namespace GalreNix.Droid
{
    /// <summary>
    /// Shows the Telerik dialogs of the shared code (progress, server progress, integer, custom and
    /// edit) as modal pages over the current page, and hands back what the user answered. Each kind
    /// has at most one dialog open: starting one closes the previous one of that kind. A dialog
    /// closes on its stop message (Radius360XDialog*Stop), which the Stop methods send, on its own
    /// buttons, or on the back key; a dialog closed without an answer counts as cancelled.
    /// </summary>
    public class Radius360XDialogs_Android : IRadius360XDialogs
    {
        private const string TAG = "Radius360XDialogs_Android";

        private readonly object m_lock = new object();

        private Radius360XDialogPage m_progressPage;
        private Radius360XDialogPage m_serverProgressPage;

        private Radius360XDialogPage m_numericPage;
        private TelerikNumericDialog m_numericDialog;
        private TaskCompletionSource<string> m_tcsInteger;

        private Radius360XDialogPage m_customPage;
        private TelerikCustomDialog m_customDialog;
        private TaskCompletionSource<bool> m_tcsCustom;

        private Radius360XDialogPage m_editPage;
        private TelerikEditDialog m_editDialog;
        private TaskCompletionSource<string> m_tcsEdit;
        private bool m_bEditResult;

        public Radius360XDialogs_Android()
        {
            // The numeric dialog sends Done or Cancel; the custom and the edit dialog both send
            // CustomDone, so the handler asks each open dialog whether it has been answered.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.Radius360XDialogIntegerDone.ToString(), (navigationMessage) => OnNumericAnswered());
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.Radius360XDialogIntegerCancel.ToString(), (navigationMessage) => OnNumericAnswered());
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.Radius360XDialogCustomDone.ToString(), (navigationMessage) => OnCustomOrEditAnswered());
        }

        #region Progress Dialog
        public void StartProgressDialog(string sTitle, string sMessage, object pageObj = null)
        {
            Radius360XDialogPage page = NewProgressPage(sTitle, sMessage, eNavigationMessage.Radius360XDialogProgressStop);
            Radius360XDialogPage previous;
            lock (m_lock)
            {
                previous = m_progressPage;
                m_progressPage = page;
            }
            Open(page, previous, pageObj);
        }

        /// <summary>
        /// Does nothing when no progress dialog is open, so pages may call it on every appearing.
        /// </summary>
        public void StopProgressDialog()
        {
            SendMessage(eNavigationMessage.Radius360XDialogProgressStop);
        }

        /// <summary>
        /// The server progress dialog is separate from the progress dialog, so the sync can keep its
        /// dialog while pages open and close theirs. The context may be the activity or a page.
        /// </summary>
        public void StartProgressServerDialogContext(string sTitle, string sMessage, object AndroidContext = null)
        {
            Radius360XDialogPage page = NewProgressPage(sTitle, sMessage, eNavigationMessage.Radius360XDialogServerProgressStop);
            Radius360XDialogPage previous;
            lock (m_lock)
            {
                previous = m_serverProgressPage;
                m_serverProgressPage = page;
            }
            Open(page, previous, AndroidContext);
        }

        public void StopServerProgressDialog()
        {
            SendMessage(eNavigationMessage.Radius360XDialogServerProgressStop);
        }

        private Radius360XDialogPage NewProgressPage(string sTitle, string sMessage, eNavigationMessage stopMessage)
        {
            TelerikProgressDialog dialog = new TelerikProgressDialog();
            dialog.textTitleBlock.Text = sTitle;
            dialog.textBlock.Text = sMessage;
            dialog.progBar.IsBusy = true;
            return new Radius360XDialogPage(dialog, sTitle, stopMessage.ToString());
        }
        #endregion

        #region Integer Dialog
        /// <summary>
        /// The row and the case/unit flag are kept with the dialog, so the handler of the Done
        /// message can read them back through GetOriginalSelectedRow and GetOriginalCaseNOTUnitValue.
        /// </summary>
        public void StartIntegerDialog(string sTitle, int nSelectedRow, bool bCaseNOTUnit, object AndroidContext = null)
        {
            TelerikNumericDialog dialog = new TelerikNumericDialog();
            dialog.SetOriginalSelectedRow(nSelectedRow, bCaseNOTUnit);
            TaskCompletionSource<string> tcsInteger = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            Radius360XDialogPage page = new Radius360XDialogPage(dialog, sTitle, eNavigationMessage.Radius360XDialogNumericStop.ToString());

            // Closed without Done or Cancel (back key, stop message, a newer dialog): answered as a
            // Cancel, so the listeners of the Cancel message hear of it too.
            page.Closed += (sender, e) =>
            {
                if (tcsInteger.TrySetResult(dialog.GetInteger()))
                    SendMessage(eNavigationMessage.Radius360XDialogIntegerCancel);
            };

            Radius360XDialogPage previous;
            lock (m_lock)
            {
                previous = m_numericPage;
                m_numericPage = page;
                m_numericDialog = dialog;
                m_tcsInteger = tcsInteger;
            }
            Open(page, previous, AndroidContext);
        }

        /// <summary>
        /// The text the user confirmed with Done, as typed (for example "12.5"); after Cancel the
        /// last confirmed text, which is "" for a new dialog. Waits until the dialog is answered.
        /// </summary>
        public Task<string> GetIntegerValue()
        {
            lock (m_lock)
            {
                return m_tcsInteger != null ? m_tcsInteger.Task : Task.FromResult("");
            }
        }

        public Task<int> GetOriginalSelectedRow()
        {
            lock (m_lock)
            {
                return Task.FromResult(m_numericDialog != null ? m_numericDialog.GetOriginalSelectedRowValue() : -1);
            }
        }

        public Task<bool> GetOriginalCaseNOTUnitValue()
        {
            lock (m_lock)
            {
                return Task.FromResult(m_numericDialog != null && m_numericDialog.GetOriginalCaseNOTUnitValue());
            }
        }

        private void OnNumericAnswered()
        {
            Radius360XDialogPage page;
            TelerikNumericDialog dialog;
            TaskCompletionSource<string> tcsInteger;
            lock (m_lock)
            {
                page = m_numericPage;
                dialog = m_numericDialog;
                tcsInteger = m_tcsInteger;
            }
            if (page == null || page.IsClosed)
                return;

            // The dialog copies the confirmed text before it sends Done, so it is final here.
            tcsInteger.TrySetResult(dialog.GetInteger());
            SendMessage(eNavigationMessage.Radius360XDialogNumericStop);
        }
        #endregion

        #region Custom Dialog
        /// <summary>
        /// An empty secondary text leaves only the primary button.
        /// </summary>
        public void StartCustomDialog(string sTitle, string sMessage, string sButtonPrimaryText, string sButtonSecondaryText, object pageObj = null)
        {
            TelerikCustomDialog dialog = new TelerikCustomDialog();
            dialog.SetInformation(sTitle, sMessage, sButtonPrimaryText, sButtonSecondaryText);
            TaskCompletionSource<bool> tcsCustom = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Radius360XDialogPage page = new Radius360XDialogPage(dialog, sTitle, eNavigationMessage.Radius360XDialogCustomStop.ToString());

            page.Closed += (sender, e) =>
            {
                if (tcsCustom.TrySetResult(false))
                    SendMessage(eNavigationMessage.Radius360XDialogCustomDoneCancel);
            };

            Radius360XDialogPage previous;
            lock (m_lock)
            {
                previous = m_customPage;
                m_customPage = page;
                m_customDialog = dialog;
                m_tcsCustom = tcsCustom;
            }
            Open(page, previous, pageObj);
        }

        /// <summary>
        /// True for the primary button, false for the secondary button or a dialog closed without
        /// an answer. Waits until the dialog is answered.
        /// </summary>
        public Task<bool> GetCustomDialogResult()
        {
            lock (m_lock)
            {
                return m_tcsCustom != null ? m_tcsCustom.Task : Task.FromResult(false);
            }
        }

        public void StopCustomDialog()
        {
            SendMessage(eNavigationMessage.Radius360XDialogCustomStop);
        }
        #endregion

        #region Edit Dialog
        public void StartEditDialog(string sTitle, string sMessage, string sEditText, string sButtonPrimaryText,
            string sButtonSecondaryText, object pageObj = null)
        {
            TelerikEditDialog dialog = new TelerikEditDialog();
            dialog.SetInformation(sTitle, sMessage, sEditText, sButtonPrimaryText, sButtonSecondaryText);
            TaskCompletionSource<string> tcsEdit = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            Radius360XDialogPage page = new Radius360XDialogPage(dialog, sTitle, eNavigationMessage.Radius360XDialogEditStop.ToString());

            page.Closed += (sender, e) =>
            {
                string sText = "";
                dialog.GetResult(ref sText);
                if (tcsEdit.TrySetResult(sText))
                    SendMessage(eNavigationMessage.Radius360XDialogCustomDoneCancel);
            };

            Radius360XDialogPage previous;
            lock (m_lock)
            {
                previous = m_editPage;
                m_editPage = page;
                m_editDialog = dialog;
                m_tcsEdit = tcsEdit;
                m_bEditResult = false;
            }
            Open(page, previous, pageObj);
        }

        /// <summary>
        /// The text in the edit box when the dialog was answered or closed, whichever button was
        /// pressed. Waits until then.
        /// </summary>
        public Task<string> GetEditDialogStringResult()
        {
            lock (m_lock)
            {
                return m_tcsEdit != null ? m_tcsEdit.Task : Task.FromResult("");
            }
        }

        /// <summary>
        /// True only when the last edit dialog was answered with the primary (Ok) button.
        /// </summary>
        public bool GetEditDialogResult()
        {
            lock (m_lock)
            {
                return m_bEditResult;
            }
        }

        public void StopEditDialog()
        {
            SendMessage(eNavigationMessage.Radius360XDialogEditStop);
        }
        #endregion

        /// <summary>
        /// CustomDone comes from a button of the custom or of the edit dialog; the dialog that has a
        /// result now is the one answered. The answer goes on as CustomDoneOk or CustomDoneCancel.
        /// </summary>
        private void OnCustomOrEditAnswered()
        {
            Radius360XDialogPage customPage, editPage;
            TelerikCustomDialog customDialog;
            TelerikEditDialog editDialog;
            TaskCompletionSource<bool> tcsCustom;
            TaskCompletionSource<string> tcsEdit;
            lock (m_lock)
            {
                customPage = m_customPage;
                customDialog = m_customDialog;
                tcsCustom = m_tcsCustom;
                editPage = m_editPage;
                editDialog = m_editDialog;
                tcsEdit = m_tcsEdit;
            }

            if (customPage != null && !customPage.IsClosed && customDialog.GetCustomDialogResult() != -1)
            {
                bool bOk = customDialog.GetCustomDialogResult() == 1;
                if (tcsCustom.TrySetResult(bOk))
                    SendMessage(bOk ? eNavigationMessage.Radius360XDialogCustomDoneOk : eNavigationMessage.Radius360XDialogCustomDoneCancel);
                SendMessage(eNavigationMessage.Radius360XDialogCustomStop);
            }

            if (editPage != null && !editPage.IsClosed)
            {
                string sText = "";
                TelerikEditDialog.BUTTON_CHOICE choice = editDialog.GetResult(ref sText);
                if (choice != TelerikEditDialog.BUTTON_CHOICE.BUTTON_NOTHING)
                {
                    bool bOk = choice == TelerikEditDialog.BUTTON_CHOICE.BUTTON_OK;
                    lock (m_lock)
                    {
                        if (editDialog == m_editDialog)
                            m_bEditResult = bOk;
                    }
                    if (tcsEdit.TrySetResult(sText))
                        SendMessage(bOk ? eNavigationMessage.Radius360XDialogCustomDoneOk : eNavigationMessage.Radius360XDialogCustomDoneCancel);
                    SendMessage(eNavigationMessage.Radius360XDialogEditStop);
                }
            }
        }

        /// <summary>
        /// On the main thread: closes the dialog this one replaces and shows the new one over the
        /// page of the anchor.
        /// </summary>
        private void Open(Radius360XDialogPage page, Radius360XDialogPage previous, object anchor)
        {
            OnMainThread(() =>
            {
                try
                {
                    previous?.Close();
                    page.Show(OwnerNavigation(anchor));
                }
                catch (Exception ex)
                {
                    Logger.LogError(TAG, "Open: {0}", ex.Message);
                }
            });
        }

        /// <summary>
        /// The navigation of the page that holds the anchor (a page or a view on one) when that page
        /// is on the screen's page tree; otherwise, as for the activity, that of the current page.
        /// </summary>
        private static INavigation OwnerNavigation(object anchor)
        {
            Page anchorPage = null;
            for (Element element = anchor as Element; element != null; element = element.Parent)
            {
                if (anchorPage == null && element is Page page)
                    anchorPage = page;
                if (element is Application && anchorPage != null)
                    return anchorPage.Navigation;
            }

            Page mainPage = Application.Current?.MainPage;
            if (mainPage == null)
                return null;
            IReadOnlyList<Page> modalStack = mainPage.Navigation.ModalStack;
            Page currentPage = modalStack.Count > 0
                ? modalStack[modalStack.Count - 1]
                : mainPage.Navigation.NavigationStack.LastOrDefault() ?? mainPage;
            return currentPage.Navigation;
        }

        private static void SendMessage(eNavigationMessage message)
        {
            OnMainThread(() => MessagingCenter.Send(new NavigationMessage { Parameter = "" }, message.ToString()));
        }

        /// <summary>
        /// Dialogs are shown and closed on the main thread; the sync calls in from its timer threads.
        /// </summary>
        private static void OnMainThread(Action action)
        {
            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(action);
            else
                action();
        }
    }
}
