/*
 * Shows a scrolling list of text and image rows that walks the user through turning on active
 * content in Internet Explorer's advanced security options, and animates a progress bar at the top
 * on request. The constructor builds the route model and view model, binds the view model,
 * inflates the XAML and then fills RemoveIEWarningStack through AddViewMainContent.
 * AddViewMainContent calls AddLabel and AddLeftAlignedImage in display order, and each call
 * appends one row and grows the stack's HeightRequest. While the page is visible it listens for
 * ViewSetProgressValue messages, stores the target in m_dbProgressToValue, and
 * WaitingProgressValue animates the bar on the main thread.
 */
using System;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using SQLite;
using GalreNix;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupIEInstructionPage : IndigoContentPage
    {
        #region ClassVariables

        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG = "SetupIEInstructionPage";

        /// <summary>
        /// One static value is returned by both GetPageGUID and GetThisPageGUID, so the type and
        /// every instance report the same identifier.
        /// </summary>
        private static string mg_pageGUID = "fe45b977-8e6c-4d73-aa94-2228e9e806cb";
        /// <summary>
        /// Target for the progress bar animation, written by the message handler and read later by
        /// WaitingProgressValue.
        /// </summary>
        private double m_dbProgressToValue = 0.0;
        private RouteModel m_rmData;

        #endregion

        #region ClassMethods

        public SetupIEInstructionPage( int nPlatform)
        {
            m_nPlatform = nPlatform;

            m_rmData = new RouteModel();

            m_dbProgressToValue = 0.0;

            // The view model receives the same platform value and route model that this page
            // holds.
            m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);   

            BindingContext = m_vmUserViewModel;

            // Must run before the lines below, because the named XAML elements used there are
            // created here.
            InitializeComponent();

            // The scroll is not awaited, so the constructor goes on to add the content while the
            // scroll is still pending.
            mainScroll.ScrollToAsync(RemoveIEWarningStack, ScrollToPosition.End, true);

            AddViewMainContent();

            pageTitleButton.Text = m_vmUserViewModel.PageTitle;
        }

        /////////////////////////////////////////////////////////////////////////////
        /// SubscribeToMessages
        ///////////////////////////////////////////////////////////////////////////// 
        private void SubscribeToMessages()
        {
            // The subscription key is the enum member's name, and UnSubscribeFromMessages must
            // pass the identical string.
            MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
            {
                try
                {
                    // The message is ignored unless both Parameter and ParameterMessage are set.
                    if ((navigationMessage.Parameter != null) && (navigationMessage.ParameterMessage != null))
                    {
                        // Unboxing requires a boxed double; a boxed int such as 1 throws
                        // InvalidCastException, which the catch below logs.
                        m_dbProgressToValue = (double)navigationMessage.Parameter;

                        // The background task does no work itself; it only posts the animation to
                        // the main thread.
                        Task taskWaiting = Task.Factory.StartNew(() =>
                        {
                            WaitingProgressValue();
                        });
                    }
                }
                catch (Exception Ex)
                {
                    Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}",
                                   new object[] { Ex.Message,
                                                  NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString()});
                }
            }
            );
        }

        /////////////////////////////////////////////////////////////////////////////
        /// UnSubscribeFromMessages
        ///////////////////////////////////////////////////////////////////////////// 
        public void UnSubscribeFromMessages()
        {
            MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
        }

        public void BackButton()
        {
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }
        protected override bool OnBackButtonPressed()
        {
            BackButton();

            return base.OnBackButtonPressed();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Initialize runs on every appearance, before the subscription, so the view model is
            // ready when messages arrive.
            m_vmUserViewModel.Initialize(this);

            SubscribeToMessages();
        }

        protected override void OnDisappearing()
        {
            // Unsubscribing here means progress messages sent while the page is hidden have no
            // effect on it.
            UnSubscribeFromMessages();

            base.OnDisappearing();
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            // Pops whatever page is on top of the application's main navigation stack.
            Application.Current.MainPage.Navigation.PopAsync();
        }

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
               

                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Animates linearly over 250 ms from the bar's current value to the field's
                    // value at the time this posted action runs, so a later message may already
                    // have replaced it.
                    await SetupIEInstructionViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", new object[] { e.Message });
            }
        }

        /// <summary>
        /// Left-aligns the text by pairing it with a spacer that expands to fill the rest of the
        /// row.
        /// </summary>
        public void AddLabel(string sLabel)
        {
            Label Label;

            Label LabelSpacer;

            StackLayout LabelHorizontalStack;

            LabelHorizontalStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsVisible = true,
            };

            Label = new Label
            {
                Text = sLabel,
                IsVisible = true,
                HeightRequest = m_vmUserViewModel.LabelHeightRequestBinder,
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = Color.Black
            };

            LabelSpacer = new Label
            {
                Text = " ",
                IsVisible = true,
                HeightRequest = m_vmUserViewModel.LabelHeightRequestBinder,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };


            LabelHorizontalStack.Children.Add(Label);
            LabelHorizontalStack.Children.Add(LabelSpacer);

            RemoveIEWarningStack.Children.Add(LabelHorizontalStack);

            // Each label row adds its label height plus 5; with the Xamarin.Forms default
            // HeightRequest of -1 and a label height of 20, the first call leaves -1 + 20 + 5 =
            // 24.
            RemoveIEWarningStack.HeightRequest = RemoveIEWarningStack.HeightRequest + m_vmUserViewModel.LabelHeightRequestBinder;

            RemoveIEWarningStack.HeightRequest = RemoveIEWarningStack.HeightRequest + 5;
        }

        /// <summary>
        /// Image rows grow the stack by the caller's nHeight only, with no extra 5, because the
        /// image itself has no size request.
        /// </summary>
        public void AddLeftAlignedImage(string sImageName, int nHeight)
        {
            Image ImageObj;

            Label LabelSpacer;

            StackLayout LabelHorizontalStack;

            LabelHorizontalStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsVisible = true,
            };

            // The file name is converted implicitly to a file-based ImageSource.
            ImageObj = new Image
            {
                Source = sImageName
            };


            LabelSpacer = new Label
            {
                Text = " ",
                IsVisible = true,
                HeightRequest = m_vmUserViewModel.LabelHeightRequestBinder,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            

            LabelHorizontalStack.Children.Add(ImageObj);
            LabelHorizontalStack.Children.Add(LabelSpacer);

            RemoveIEWarningStack.Children.Add(LabelHorizontalStack);

            RemoveIEWarningStack.HeightRequest = RemoveIEWarningStack.HeightRequest + nHeight;
        }

        public void AddViewMainContent()
        {
            // The order of these calls is the order of the rows on screen, and each image height
            // passed is the space reserved for that picture.
            AddLabel("If you see the circled in red warning message when you run the About report:");

            AddLeftAlignedImage ("remove_ie_warning.jpg",371);

            // A single-space label works as a blank spacer row and still adds its label height
            // plus 5 to the stack.
            AddLabel(" ");

            AddLabel("Start Internet Explorer.");

            AddLabel("If you have Windows 10, start Internet Explorer by using the start menu.  See the green circled example below:");

            AddLeftAlignedImage("win10_ie_starter.jpg", 621);

            AddLabel(" ");

            AddLabel("Once Internet Explorer has started, select Tools->Internet Options as shown circled in green below:");

            AddLeftAlignedImage("ie_options.jpg",645);

            AddLabel("Inside the Internet Options Box, select the advanced tab as shown circled in green below:");

            AddLeftAlignedImage("ie_options_view.jpg", 645);

            AddLabel(" ");


            AddLabel("In the Advanced tab, scroll down to the Security section circled in green below.");

            // The escaped quotes make the checkbox caption appear in quotation marks.
            AddLabel("In the security section, make sure, \"Allow active content to run in files on My Computer*\" checkbox is checked");

            AddLabel("As circled in light blue below:");

            AddLeftAlignedImage("ie_options_security.jpg", 645);

            AddLabel(" ");

            AddLabel("Press the \"OK\" button in Internet Options to save any changes.");

            AddLabel("Close Internet Explorer");

            AddLabel("Run the About report again.");
        }
        #endregion
    }
}
