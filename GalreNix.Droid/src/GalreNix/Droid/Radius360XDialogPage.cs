using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix.Droid
{
    /// <summary>
    /// The window one of the Telerik dialogs opens in: a modal page showing the content of the
    /// dialog's popup. It closes when its stop message arrives, when the dialog closes its popup,
    /// or when Close is called, and raises Closed once.
    /// </summary>
    public class Radius360XDialogPage : ContentPage
    {
        private readonly RadPopup m_popup;
        private readonly string m_sStopMessage;
        private bool m_bClosed;

        public Radius360XDialogPage(View dialogView, string sTitle, string sStopMessage)
        {
            DialogView = dialogView;
            m_sStopMessage = sStopMessage;
            Title = sTitle;

            // The dialogs draw into their RadPopup; the page shows the popup's content and takes
            // the popup's dimmed outside colour.
            m_popup = RadPopup.GetPopup(dialogView);
            if (m_popup != null)
            {
                BackgroundColor = m_popup.OutsideBackgroundColor;
                Content = m_popup.Content;
                m_popup.IsOpen = true;
                m_popup.PropertyChanged += OnPopupPropertyChanged;
            }
            else
            {
                Content = dialogView;
            }

            MessagingCenter.Subscribe<NavigationMessage>(this, m_sStopMessage, (navigationMessage) => Close());
        }

        /// <summary>
        /// Raised once, after the page has been taken off the screen or, if it never got there,
        /// after it was marked closed.
        /// </summary>
        public event EventHandler Closed;

        public View DialogView { get; }

        public bool IsClosed => m_bClosed;

        /// <summary>
        /// Pushes the page modally on the given navigation. A page closed before it was shown is
        /// not pushed. Call on the main thread.
        /// </summary>
        public void Show(INavigation navigation)
        {
            if (m_bClosed || navigation == null)
                return;
            navigation.PushModalAsync(this, false);
        }

        /// <summary>
        /// Closes the dialog. Only the top modal page can be popped, so a page with another modal
        /// page above it leaves the screen when it shows again. Call on the main thread.
        /// </summary>
        public void Close()
        {
            if (m_bClosed)
                return;
            m_bClosed = true;

            MessagingCenter.Unsubscribe<NavigationMessage>(this, m_sStopMessage);
            if (m_popup != null)
            {
                m_popup.PropertyChanged -= OnPopupPropertyChanged;
                m_popup.IsOpen = false;
            }

            IReadOnlyList<Page> modalStack = ModalStack();
            if (modalStack.Count > 0 && modalStack[modalStack.Count - 1] == this)
                PopAndReport();
            else if (!IsOnModalStack(modalStack))
                Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Android dialogs are cancelable: the back key closes the dialog, and an unanswered dialog
        /// counts as cancelled.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Close();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Closed while another modal page was above it.
            if (m_bClosed)
                PopAndReport();
        }

        private async void PopAndReport()
        {
            try
            {
                INavigation navigation = Application.Current?.MainPage?.Navigation;
                if (navigation != null)
                    await navigation.PopModalAsync(false);
            }
            catch (Exception ex)
            {
                Logger.LogError("Radius360XDialogPage", "PopAndReport: {0}", ex.Message);
            }
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private void OnPopupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The numeric and edit dialogs close their popup themselves after a button press.
            if (e.PropertyName == RadPopup.IsOpenProperty.PropertyName && !m_popup.IsOpen)
                Close();
        }

        private static IReadOnlyList<Page> ModalStack()
        {
            Page mainPage = Application.Current?.MainPage;
            return mainPage != null ? mainPage.Navigation.ModalStack : new List<Page>();
        }

        private bool IsOnModalStack(IReadOnlyList<Page> modalStack)
        {
            foreach (Page page in modalStack)
            {
                if (page == this)
                    return true;
            }
            return false;
        }
    }
}
