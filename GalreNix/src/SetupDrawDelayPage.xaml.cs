/*
 * A Xamarin.Forms page for viewing and saving the invoice redraw delay. The constructor binds a
 * new SetupViewModel, which shares a fresh RouteModel, as the page's binding context. OnAppearing
 * initializes that view model and subscribes to ViewSetProgressValue messages; OnDisappearing
 * unsubscribes. A qualifying message stores a target value and animates the top progress bar
 * towards it on the main thread. The entry's TextChanged handler trims input that is not an
 * integer, and the save handler writes the parsed value with a timestamp only when it differs from
 * the stored one.
 */
using System;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetupDrawDelayPage : IndigoContentPage
	{
		private SetupViewModel m_vmUserViewModel;
		private int m_nPlatform;
		private string TAG;
		/// <summary>
		/// Written by the message handler and read later by the main-thread animation, so the
		/// animation uses whatever value is stored when that callback runs.
		/// </summary>
		private double m_dbProgressToValue;
		private RouteModel m_rmData;

		private static string mg_pageGUID = "f0d61834-f6da-4312-804a-fe112e4b9bff";

		public SetupDrawDelayPage(int nPlatform)
		{
			try
			{
				TAG = "SetupDrawDelayPage";
				m_nPlatform = nPlatform;
				m_rmData = new RouteModel();
				
				m_dbProgressToValue = 0;

				m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
				m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupDrawDelayPage);
				// Set before InitializeComponent so the XAML bindings resolve against this view
				// model as they are created.
				BindingContext = m_vmUserViewModel;

				InitializeComponent();

				NavigationPage.SetHasBackButton(this, false);
				NavigationPage.SetHasNavigationBar(this, false);
			}
			catch (Exception exc)
			{
				BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mSetupDrawDelayPage, "");
			}
		}

		private void SubscribeToMessages()
        {
            try
            {
				MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
				{
					try
					{
						// Messages missing either field are ignored; Parameter must hold a boxed
						// double for the cast below to succeed.
						if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
						{
							m_dbProgressToValue = (double)navigationMessage.Parameter;

							// WaitingProgressValue posts back to the main thread, because
							// ProgressTo changes a UI element.
							Task.Factory.StartNew(() => 
							{ 
								WaitingProgressValue();
							});
						}
					}
					catch (Exception exception)
					{
						BaseViewModel.AppErrorLogs(exception, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDSubscribe, "");

						Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", exception.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
					}
				});
			}
			catch (Exception exc)
			{
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDSubscribeToMessages, "");
			}
		}

		public void UnSubscribeFromMessages()
		{
            try
            {
				// Pairs with the subscription made in OnAppearing, so progress messages stop
				// reaching the page while it is hidden.
				MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
			}
			catch (Exception exc)
			{
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDUnSubscribeFromMessages, "");
            }
		}

		public void BackButton()
		{
			Logger.LogInfo(TAG, "OnBackButtonPressed", System.Array.Empty<object>());
		}

		protected override bool OnBackButtonPressed()
		{
			try
			{
				BackButton();
			}
			catch (Exception exc)
			{
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDOnBackButtonPressed, "");
			}
			// Only logs; the base implementation decides how the back press is handled.
			return base.OnBackButtonPressed();
		}

		protected override void OnAppearing()
		{
			try
			{ 
				base.OnAppearing();
				// Runs before subscribing, so the view model is initialized before any progress
				// message can arrive.
				m_vmUserViewModel.Initialize(this);
				SubscribeToMessages();
			}
			catch (Exception exc)
			{
				BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDOnAppearing, "");
			}
		}

		protected override void OnDisappearing()
		{
			try
			{
				UnSubscribeFromMessages();
				base.OnDisappearing();
			}
			catch (Exception exc)
			{
				BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDOnDisappearing, "");
			}
		}

		#region System Controls Events

		private void BackPlatform_Clicked(object sender, EventArgs args)
		{
			try
			{
				Application.Current.MainPage.Navigation.PopAsync();
			}
			catch (Exception exc)
			{
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDBackPlatform_Clicked, "");
			}
		}

		#endregion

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
				// This catch only covers posting the callback; the awaited 250 ms linear animation
				// runs later on the main thread, outside this try block.
				Device.BeginInvokeOnMainThread(async () =>
				{
					await SetupInvDelayViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
				});
			}
			catch (Exception exc)
			{
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDWaitingProgressValue, "");
				Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", exc.Message);
			}
		}

		public async void UpdateInvoiceRedrawDelayClicked(object sender, EventArgs e)
		{
			try
			{ 
				var db = new DBProgramUse();
				if (db.FillInProgramData(Radius360XGlobal.GetLoginUserName()))
				{
					// Null or empty text saves as 0, while "15" saves as 15.
					int nInvoiceRedrawDelay = 0;

					if (m_vmUserViewModel.InvoiceDrawDelayEntryBoxText != null && m_vmUserViewModel.InvoiceDrawDelayEntryBoxText.Length > 0)
					{
						nInvoiceRedrawDelay = Int32.Parse(m_vmUserViewModel.InvoiceDrawDelayEntryBoxText);
					}

					// Nothing is written and no alert appears when the value is unchanged; for
					// example, stored 10 and entered 10.
					if (db.GetInvoiceRedrawDelay() != nInvoiceRedrawDelay)
					{
						var sId = db.GetId();
						// The update needs a non-empty record id from the loaded program data.
						if ( sId != null && sId.Length > 0 )
						{
							var sTimeUpdated = Radius360XGlobal.FormulateDate();

							db.SetInvoiceRedrawDelayUpdatedNow(sId, nInvoiceRedrawDelay, sTimeUpdated);

							await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("", "Changes Saved.", "Ok");
						}
					}
				}
			}
			catch (Exception exc)
			{
				BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDUpdateInvoiceRedrawDelayClicked, "");
			}
		}

		private void InvoiceDrawDelayEntryBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				if (((RadEntry)sender).BindingContext is SetupViewModel vm)
				{
					if (!string.IsNullOrEmpty(e.NewTextValue))
					{					
						// When the helper flags the new text, its last character, presumably the
						// one just typed, is dropped.
						if (Radius360XGlobal.IsSign(e.NewTextValue))
						{
							vm.InvoiceDrawDelayEntryBoxText = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
						}
						else
						{ 
							// Text that Int32.TryParse rejects loses its last character. For
							// example, "12a" becomes "12", and an overflowing "99999999999"
							// becomes "9999999999"; each edit removes only one character, so the
							// later Int32.Parse in the save handler depends on this filtering.
							if ( Int32.TryParse(e.NewTextValue, out _) )
							{
								vm.InvoiceDrawDelayEntryBoxText = e.NewTextValue;
							}
							else
							{					
								vm.InvoiceDrawDelayEntryBoxText = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupDrawDelayPage, ErrorViews.mDDInvoiceDrawDelayEntryBox_TextChanged, "");
			}
		}
	}
}
