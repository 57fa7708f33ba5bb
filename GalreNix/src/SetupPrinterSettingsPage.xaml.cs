/*
 * Lets the user pick a Bluetooth printer from a dropdown, save that printer's address to the
 * logged-in user's program-data record and print a test page. A dropdown pick writes an index and
 * name into static fields. The set button copies them into the "Final" statics and saves the
 * address found at that index in Radius360XGlobal through DBProgramUse. OnAppearing subscribes to
 * a progress message that animates the top progress bar on the main thread and hooks the dropdown
 * event, and OnDisappearing undoes both. Because the selection fields are static, they outlive any
 * single page instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using Telerik.XamarinForms.DataControls.ListView;
using System.Threading.Tasks;
using Plugin.Media;

namespace GalreNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetupPrinterSettingsPage : IndigoContentPage
{
		/// <summary>
		/// Fixed identifier handed out by GetPageGUID; it is the same for every instance.
		/// </summary>
		private const string mg_pageGUID = "9fdf9f62-d452-4f69-8b94-36b946ad573a";

		SetupViewModel m_vmUserViewModel;
		/// <summary>
		/// Stays -1 only until the constructor stores the platform passed in.
		/// </summary>
		int m_nPlatform = -1;

		string TAG;

		/// <summary>
		/// Target fraction for the progress bar. The message handler writes it off the main thread
		/// and WaitingProgressValue reads it later, so a newer message can replace it before the
		/// animation reads it.
		/// </summary>
		double m_dbProgressToValue;

		public enum SetupPrintState
		{
			PrinterIdle,
			PrinterPrinting,
		}

		/// <summary>
		/// CallBackPrintTestPageButton sets this to PrinterPrinting, and CallbackSetupPrintTimer
		/// switches on it every tick.
		/// </summary>
		SetupPrintState m_spsState;

		RouteModel m_rmData;

		/// <summary>
		/// The timer started in CallbackToSetupPagePrintTimerStart keeps repeating while this is
		/// false, and every start resets it to false.
		/// </summary>
		bool m_bTimerStop;

		/// <summary>
		/// Working selection from the dropdown, kept static so it carries over to later instances
		/// of the page.
		/// </summary>
		static string mg_sBlueToothAdapterSelected = "";
		static string mg_sBlueToothAdapterAddressSelected = "";
		static int mg_nBlueToothAdapterIndexSelected = -1;

		/// <summary>
		/// Committed selection, copied from the working fields when the set button is pressed.
		/// </summary>
		static string mg_sBlueToothAdapterAddressSelectedFinal = "";
		static int mg_nBlueToothAdapterIndexSelectedFinal = -1;

        public SetupPrinterSettingsPage(int nPlatform)
		{
			TAG = "SetupPrinterSettingsPage";

			m_spsState = SetupPrintState.PrinterIdle;

			m_nPlatform = nPlatform;

			m_rmData = new RouteModel();

			m_dbProgressToValue = 0;
			m_bTimerStop = false;

			// The view model becomes the binding context before InitializeComponent, so XAML
			// bindings resolve against it as soon as the controls are built.
			m_vmUserViewModel = new SetupViewModel(nPlatform,m_rmData);
			m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupPrinterSettingsPage);
			base.BindingContext = m_vmUserViewModel;

			InitializeComponent();

			NavigationPage.SetHasBackButton(this, false);
			NavigationPage.SetHasNavigationBar(this, false);

			// pageTitleButton exists only after InitializeComponent, so this must come after it.
			pageTitleButton.Text = m_vmUserViewModel.PageTitle;

			Logger.LogInfo(TAG, "construction completed.");

		}
		void SubscribeToMessages()
		{
			// Subscribe to incoming messages
			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
			{
				try
				{
					// Both values must be non-null. A Parameter that is not a boxed double throws
					// on the cast and is caught below.
					if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
					{
						m_dbProgressToValue = (double)navigationMessage.Parameter;

						// The background task only queues work onto the main thread, where the
						// animation must run.
						Task.Factory.StartNew(() =>
						{
							WaitingProgressValue();
						});
					}
				}
				catch (Exception ex)
				{
					Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
				}
			});
		}
		public void UnSubscribeFromMessages()
		{
			MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
		}
		public void WaitingProgressValue()
		{
			try
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					// Animates from the current value to the target over 250 ms.
					await SetupPrinterSettingsViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
				});
			}
			catch (Exception ex)
			{
				Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
			}
		}
		public static string GetPageGUID()
		{
			return mg_pageGUID;
		}
		public void BackButton()
		{
			Logger.LogInfo(TAG, "OnBackButtonPressed");

			return;
		}

		protected override bool OnBackButtonPressed()
		{
			// BackButton only logs, and the base class decides whether back navigation is handled.
			BackButton();
			return base.OnBackButtonPressed();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			m_vmUserViewModel.Initialize(this);
			// Subscribing on each appearance is balanced by the unsubscribe in OnDisappearing, so
			// handlers do not pile up across visits.
			SubscribeToMessages();

            dropdownBluetoothPicker.OnSelected += OnDropDownBluetoothPickerSelected;

			return;
		}

		protected override void OnDisappearing()
		{
			UnSubscribeFromMessages();

			dropdownBluetoothPicker.OnSelected -= OnDropDownBluetoothPickerSelected;

			base.OnDisappearing();

			return;
		}
		private void CallbackToSetupPagePrintTimerStart()
		{
			m_bTimerStop = false;

			// Each tick returns whether Device.StartTimer should fire again, about every 500 ms.
			Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
			{
				try
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						CallbackSetupPrintTimer();
					});
				}
				catch (Exception ex)
				{
					Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, "CallbackToSetupPagePrintTimerStart function");
				}

				// Once m_bTimerStop is true, the next tick returns false and the timer ends.
				if (!m_bTimerStop)
				{
					return true;
				}

				return false;
			});
		}

		void BackPlatform_Clicked(object sender, EventArgs args)
		{
			Application.Current.MainPage.Navigation.PopAsync();

			return;
		}

		private void OnTapFrom(object sender, CustomTapArgs e)
		{
			dropdownBluetoothPicker.DoHideDropDownOnTap(e);

			return;
		}

		void OnDropDownBluetoothPickerSelected(object sender, string e)
		{
			int nCount = 0;
			int i = 0;

			// The count is read before the null checks and sets how many entries the loop
			// compares.
			nCount = m_vmUserViewModel.BluetoothAdapterCollection.Count;



			if (dropdownBluetoothPicker != null)
			{
				if (e == null)
				{
					Logger.LogInfo(TAG, "OnDropDownBluetoothPickerSelected selection unknown");
					return;
				}

				// An empty selection is only logged, and the loop still runs and can match an
				// empty entry.
				if (e.Length == 0)
				{
					Logger.LogInfo(TAG, "OnDropDownBluetoothPickerSelected selection unknown");
				}

				// The loop has no break, so with duplicates the last match wins, e.g.
				// ["A","B","A"] with e = "A" leaves index 2.
				for (i = 0; i < nCount; i++)
				{
					if (e.CompareTo(m_vmUserViewModel.BluetoothAdapterCollection[i]) == 0)
					{
						dropdownBluetoothPicker.SelectedIndex = i;
						m_vmUserViewModel.BluetoothAdapterSelectedName = e;
						Logger.LogInfo(TAG, "OnDropDownBluetoothPickerSelected selection: {0}", dropdownBluetoothPicker.SelectedIndex);
						mg_nBlueToothAdapterIndexSelected = i;
						// This stores the entry text e. The set button saves the address looked up
						// by index instead of this string.
						mg_sBlueToothAdapterAddressSelected = e;
					}
				}
			}

			return;
		}

		void Initialize()
		{
			DBProgramUse dbProgramUse = new DBProgramUse();

			if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()) == true)
			{
				if (dropdownBluetoothPicker != null)
				{
					int nBluetoothAdapterCountValid = 0;

					int j = 0;

					// Set up BluetoothAdapters - start
					nBluetoothAdapterCountValid = m_vmUserViewModel.BluetoothAdapterCollection.Count;

					// The match runs only when the global address list and the view-model
					// collection have the same length, and it treats them as index-aligned.
					if (Radius360XGlobal.GetBlueToothAdapterAddressCount() == nBluetoothAdapterCountValid)
					{
						for (j = 0; j < nBluetoothAdapterCountValid; j++)
						{
							// Preselects the entry whose global address equals the address already
							// saved for this user.
							if (dbProgramUse.GetPrinterAddress().CompareTo(Radius360XGlobal.GetBlueToothAdapterAddress(j)) == 0)
							{
								dropdownBluetoothPicker.SelectedText = m_vmUserViewModel.BluetoothAdapterCollection[j];

								mg_nBlueToothAdapterIndexSelected = j;
								mg_sBlueToothAdapterAddressSelected = dropdownBluetoothPicker.SelectedText;
								mg_sBlueToothAdapterAddressSelectedFinal = m_vmUserViewModel.BluetoothAdapterCollection[j];
								m_vmUserViewModel.PrinterMAC = m_vmUserViewModel.BluetoothAdapterCollection[j];
							}
						}
					}

					// Set up BluetoothAdapters - end
				}
			}

			return;
		}

		public void CallbackSetupPrintTimer()
		{
			// Neither state takes any action yet, so each tick has no effect.
			switch (m_spsState)
			{
				case SetupPrintState.PrinterIdle:

					break;

				case SetupPrintState.PrinterPrinting:

					break;
			}
		}
		private void CallBackPrintTestPageButton(object sender, EventArgs args)
		{
			DBProgramUse dbPrinter = new DBProgramUse();

			// The timer starts and the state changes only when the user's program data loads. The
			// test page then goes to the saved address, not the current dropdown pick.
			if (dbPrinter.FillInProgramData(Radius360XGlobal.GetLoginUserName()) == true)
			{
				CallbackToSetupPagePrintTimerStart();

				m_spsState = SetupPrintState.PrinterPrinting;

				DependencyService.Get<IONeilPrinter>().PrintTestPage(dbPrinter.GetPrinterAddress());
			}
		}

		void CallbackPrinterMacAddressSetButton(object sender, EventArgs args)
		{
			int i = 0;

			// The working selection is committed before the database check, so the Final fields
			// change even when nothing is saved.
			mg_nBlueToothAdapterIndexSelectedFinal = mg_nBlueToothAdapterIndexSelected;
			mg_sBlueToothAdapterAddressSelectedFinal = mg_sBlueToothAdapterAddressSelected;

			DBProgramUse dbProgramUse = new DBProgramUse();

			if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()) == true)
			{
				int nGetProgramValidCount = 0;
				string sGUID = "";
				string sDateTime = "";

				nGetProgramValidCount = dbProgramUse.GetProgramValidCount();

				// With no valid program entries, nothing is written and only the log records the
				// attempt.
				if (nGetProgramValidCount == 0)
				{
					Logger.LogInfo(TAG, "CallBackSetPrinterMACButton nCountEntries == 0 SetupPrinterSettingsPage::mg_sBlueToothAdapterAddressSelectedFinal = {0}",
						mg_sBlueToothAdapterAddressSelectedFinal);

					return;
				}
				else
				{
					sDateTime = Radius360XGlobal.FormulateDate();

					if (Radius360XGlobal.GetBlueToothAdapterAddressCount() == m_vmUserViewModel.BluetoothAdapterCollection.Count)
					{
						i = mg_nBlueToothAdapterIndexSelectedFinal;

						// This bounds check skips the save when nothing was selected (-1).
						if (i >= 0 && i < m_vmUserViewModel.BluetoothAdapterCollection.Count)
						{
							sGUID = dbProgramUse.GetId();

							Logger.LogInfo(TAG, "CallBackSetPrinterMACButton nCountEntries > 0 sGUID = {0} SetupPrinterSettingsPage::mg_sBlueToothAdapterAddressSelectedFinal = {1}",
								sGUID, mg_sBlueToothAdapterAddressSelectedFinal);
							Logger.LogInfo(TAG, "CallBackSetPrinterMACButton nCountEntries > 0 Radius360XGlobal.GetBlueToothAdapterAddress({0}) = {1}",
								i, Radius360XGlobal.GetBlueToothAdapterAddress(i));

							// Saves the address at the committed index, with a fresh timestamp, to
							// the record identified by GetId.
							dbProgramUse.SetPrinterAddressUpdatedNow(sGUID, Radius360XGlobal.GetBlueToothAdapterAddress(i), sDateTime);

							dropdownBluetoothPicker.SelectedText = Radius360XGlobal.GetBlueToothAdapterAddress(i);

							m_vmUserViewModel.PrinterMAC = mg_sBlueToothAdapterAddressSelectedFinal;
						}
					}
				}
			}

			return;
		}

		void FillBluetoothAdapterCombo()
		{
			int nSize;
			int i;

			string sString;

			DBProgramUse dbProgramUse = new DBProgramUse();

			nSize = Radius360XGlobal.GetBlueToothAdapterCount();

			// With no adapters reported, nothing changes.
			if (nSize > 0)
			{
				if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()) == true)
				{
					if (mg_nBlueToothAdapterIndexSelected != -1)
					{
						if (mg_nBlueToothAdapterIndexSelected < nSize)
						{
							sString = Radius360XGlobal.GetBlueToothAdapterName(mg_nBlueToothAdapterIndexSelected);
						}
						else
						{
							sString = Radius360XGlobal.GetBlueToothAdapterName(0);
						}
					}
					else
					{
						sString = Radius360XGlobal.GetBlueToothAdapterName(0);
					}

					// Each pass overwrites sString, so only the name at the saved index reaches
					// mg_sBlueToothAdapterSelected.
					for (i = 0; i < nSize; i++)
					{
						sString = Radius360XGlobal.GetBlueToothAdapterName(i);

						if (i == mg_nBlueToothAdapterIndexSelected)
						{
							mg_sBlueToothAdapterSelected = sString;
						}
					}

					// The address statics are refreshed from the global list at the saved index
					// whenever an index has been chosen.
					if (mg_nBlueToothAdapterIndexSelected != -1)
					{
						mg_sBlueToothAdapterAddressSelected = Radius360XGlobal.GetBlueToothAdapterAddress(mg_nBlueToothAdapterIndexSelected);
						mg_sBlueToothAdapterAddressSelectedFinal = mg_sBlueToothAdapterAddressSelected;

						Logger.LogInfo(TAG, "Constructor SetupPrinterSettingsPage::mg_sBlueToothAdapterAddressSelectedFinal = {0} SetupPrinterSettingsPage::mg_sBlueToothAdapterSelected = {1}",
							mg_sBlueToothAdapterAddressSelectedFinal, mg_sBlueToothAdapterSelected);
					}

					sString = "Set as: " + dbProgramUse.GetPrinterAddress();
				}
			}
		}

		/// <summary>
		/// Only logs the new index, with -1 meaning no selection.
		/// </summary>
		void OnBluetoothPickerSelectedIndexChanged(object sender, EventArgs args)
		{
			if (dropdownBluetoothPicker != null)
			{
				if (dropdownBluetoothPicker.SelectedIndex == -1)
				{
					Logger.LogInfo(TAG, "OnBluetoothPickerSelectedIndexChanged selection unknown");
				}
				else
				{
					Logger.LogInfo(TAG, "OnBluetoothPickerSelectedIndexChanged selection: {0}", dropdownBluetoothPicker.SelectedIndex);
				}
			}

			return;
		}
	}
}
