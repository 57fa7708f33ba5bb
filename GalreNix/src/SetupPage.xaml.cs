/*
 * Code-behind for a setup page that builds a view model over a new route model and binds its item
 * list to the page's list view. Taps on buttons and labels, and list selections, ask the view
 * model for a target page identifier and navigate only when it returns a non-empty string. While
 * the page is visible, progress-value messages store a target value and schedule an animation of
 * the top progress bar on the main thread. Subscribing happens in OnAppearing and unsubscribing in
 * OnDisappearing, so messages move the bar only while the page is shown.
 */
using System;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GalreNix.MainLib;
using static GalreNix.Logger;

namespace GalreNix
{
	public partial class SetupPage : IndigoContentPage
	{
		
		private SetupViewModel m_vmUserViewModel;
		private static string mg_pageGUID = "920e1501-efb8-4346-b591-54e49501dad6";
		private static AppLayout mg_apLayout = null;
		private int m_nPlatform;

		private String TAG;
		private double m_dbProgressToValue;
		private RouteModel m_rmData;

		public SetupPage(int nPlatform)
		{
			TAG = "SetupPage";
			m_nPlatform = nPlatform;
			m_rmData = new RouteModel();
			m_dbProgressToValue = 0;

			mg_apLayout = MainLib.GetLayoutForPage(mg_pageGUID);

			m_vmUserViewModel = new SetupViewModel(nPlatform,m_rmData);
			// The binding context is set before InitializeComponent, so bindings declared in the
			// XAML resolve against the view model as the controls are created.
			BindingContext = m_vmUserViewModel;

			InitializeComponent();

			MainSetupListView.ItemsSource = null;
			MainSetupListView.ItemsSource = m_vmUserViewModel.SetupPageItemsList;

			pageTitleButton.Text = m_vmUserViewModel.PageTitle;



			LogInfo(TAG, "construction completed.");
		}

		private void SubscribeToMessages()
		{
			MessagingCenter.Subscribe<NavigationMessage>(this,
				NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(),
				(NavigationMessage navigationMessage) =>
				{
					try
					{
						// The cast below unboxes, so Parameter must hold a boxed double; a boxed
						// int throws and ends in the catch.
						if (( navigationMessage.Parameter != null ) && ( navigationMessage.ParameterMessage != null ))
						{
							m_dbProgressToValue = (double)navigationMessage.Parameter;
							// The value is read when the animation starts, so a later message can
							// overwrite it first.
							Task.Factory.StartNew(() => { WaitingProgressValue(); return;  });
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
			MessagingCenter.Unsubscribe<NavigationMessage>(this,
				NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
		}

		private void changeToPage(string sChangePageGUID, int nPushPop)
		{
			LogInfo(TAG, "changeToPage to {0}", sChangePageGUID);
			// The static page identifier is the source of the change; every handler here passes 1
			// as the push/pop flag.
			Radius360XGlobal.ChangeToPage(null, m_nPlatform, mg_pageGUID, sChangePageGUID, nPushPop);
		}

		public void BackButton()
		{
			LogInfo(TAG, "OnBackButtonPressed");
		}

		protected override bool OnBackButtonPressed()
		{
			BackButton();
			// Only logging is added; the base call decides whether the press is handled.
			return base.OnBackButtonPressed();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Clears the row chosen before leaving, so it is not still selected when the page
			// returns.
			MainSetupListView.SelectedItem = null;
			SubscribeToMessages();
		}

		
		protected override void OnDisappearing()
		{
			UnSubscribeFromMessages();
			base.OnDisappearing();
		}

		private void BackPlatform_Clicked(object sender, EventArgs args)
		{
			// Pops the main page's stack directly rather than going through changeToPage.
			Application.Current.MainPage.Navigation.PopAsync();
		}

		public static string GetPageGUID()
		{
			return mg_pageGUID;
		}
		/// <summary>
		/// Returns the same static identifier as GetPageGUID, for callers holding an instance.
		/// </summary>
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
					// Animates linearly over 250 ms from the bar's current value, for example from
					// 0.4 to 0.75.
					await SetupViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);

					return;

				});

			}
			catch (Exception ex)
			{
				LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
			}
		}

		private void CustomImageButton_ImageButtonClicked(object sender, int e)
		{
			string sPage = m_vmUserViewModel.MainSetupButton_Pressed(sender, this);

			// An empty string from the view model means stay on this page.
			if (sPage.Length > 0)
			{
				changeToPage(sPage,1);
			}
			
		}

		private void CustomLabel_CustomLabelClicked(object sender, string e)
		{
			string sPage = m_vmUserViewModel.MainSetupLabel_Tapped(sender, this);

			if (sPage.Length > 0)
			{
				changeToPage(sPage, 1);
			}

		}

		private void CustomImageButton_ImageButtonClicked(object sender, EventArgs e)
		{
			string sPage = m_vmUserViewModel.MainSetupLabel_Tapped(sender, this);

			if (sPage.Length > 0)
			{
				changeToPage(sPage, 1);
			}

		}

		private void MainSetupListView_SelectionChanged(object sender, SelectedItemChangedEventArgs e)
		{
			string sPage = m_vmUserViewModel.ProcessCurrentCell(e.SelectedItem, this);

			if (sPage.Length > 0)
			{
				changeToPage(sPage, 1);
			}

		}

	}
}
