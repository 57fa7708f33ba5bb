using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalreNix;
using static GalreNix.UpdateServerStateEnum;
using System.Runtime.CompilerServices;
namespace GalreNix
{
	public partial class UpdateServerStateEnum
	{
		/// <summary>
		/// The values are numbered from 1, and each table has four states in the order poll-send,
		/// send, poll-read, read. Inserting a member shifts every value after it.
		/// </summary>
		public enum UPDATESERVER_STATE
		{
			UPDATESERVER_IDLE = 1, // upstate_idle
			UPDATESERVER_OPEN_SOCKET, //upstate_open_socket
			UPDATESERVER_TOKEN_POLL_FOR_SEND, //upstate_token_pollforsend
			UPDATESERVER_TOKEN_SEND_REQUEST, //upstate_token_send_request
			UPDATESERVER_TOKEN_POLL_FOR_READ, //upstate_token_pollforread
			UPDATESERVER_TOKEN_READ_RESPONSE, //upstate_token_readresponse

			UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_SEND, //upstate_pollforordergiuideitems_send
			UPDATESERVER_SEND_ORDERGUIDEITEMS_REQUEST, //upstate_send_ordergiuideitems_request
			UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_READ, //upstate_pollforordergiuideitems_read
			UPDATESERVER_READ_ORDERGUIDEITEMS_RESPONSE, //upstate_read_ordergiuideitems_response

			UPDATESERVER_POLL_FOR_ADDRESS_SEND, //upstate_pollforaddress_send
			UPDATESERVER_SEND_ADDRESS_REQUEST, //upstate_send_address_request
			UPDATESERVER_POLL_FOR_ADDRESS_READ, //upstate_pollforaddress_read
			UPDATESERVER_READ_ADDRESS_RESPONSE, //upstate_read_address_response

			UPDATESERVER_POLL_FOR_ALLOCATION_SEND, //upstate_pollforallocation_send
			UPDATESERVER_SEND_ALLOCATION_REQUEST, //upstate_send_allocation_request
			UPDATESERVER_POLL_FOR_ALLOCATION_READ, //upstate_pollforallocation_read
			UPDATESERVER_READ_ALLOCATION_RESPONSE, //upstate_read_allocation_response

			UPDATESERVER_POLL_FOR_SALESORDERLOCAL_SEND, //upstate_pollfordaalesorderlocal_send
			UPDATESERVER_SEND_SALESORDERLOCAL_REQUEST, //upstate_send_daalesorderlocal_request
			UPDATESERVER_POLL_FOR_SALESORDERLOCAL_READ, //upstate_pollfordaalesorderlocal_read
			UPDATESERVER_READ_SALESORDERLOCAL_RESPONSE, //upstate_read_daalesorderlocal_response

			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_SEND, //upstate_pollfordaalesorderitemlocal_send
			UPDATESERVER_SEND_SALESORDERITEMLOCAL_REQUEST, //upstate_send_daalesorderitemlocal_request
			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_READ, //upstate_pollfordaalesorderitemlocal_read
			UPDATESERVER_READ_SALESORDERITEMLOCAL_RESPONSE, //upstate_read_daalesorderitemlocal_response

			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND, //upstate_pollfordaalesorderitemlocalmerged_send
			UPDATESERVER_SEND_SALESORDERITEMLOCALMERGED_REQUEST, //upstate_send_daalesorderitemlocalmerged_request
			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_READ, //upstate_pollfordaalesorderitemlocalmerged_read
			UPDATESERVER_READ_SALESORDERITEMLOCALMERGED_RESPONSE, //upstate_read_daalesorderitemlocalmerged_response

			UPDATESERVER_POLL_FOR_CATALOG_SEND, //upstate_pollforcatalog_send
			UPDATESERVER_SEND_CATALOG_REQUEST, //upstate_send_catalog_request
			UPDATESERVER_POLL_FOR_CATALOG_READ, //upstate_pollforcatalog_read
			UPDATESERVER_READ_CATALOG_RESPONSE, //upstate_read_catalog_response

			UPDATESERVER_POLL_FOR_PRODUCTIMAGE_SEND, //upstate_pollforproductimage_send
			UPDATESERVER_SEND_PRODUCTIMAGE_REQUEST, //upstate_send_productimage_request
			UPDATESERVER_POLL_FOR_PRODUCTIMAGE_READ, //upstate_pollforproductimage_read
			UPDATESERVER_READ_PRODUCTIMAGE_RESPONSE, //upstate_read_productimage_response

			UPDATESERVER_POLL_FOR_PRODUCT_SEND, //upstate_pollforproduct_send
			UPDATESERVER_SEND_PRODUCT_REQUEST, //upstate_send_product_request
			UPDATESERVER_POLL_FOR_PRODUCT_READ, //upstate_pollforproduct_read
			UPDATESERVER_READ_PRODUCT_RESPONSE, //upstate_read_product_response

			UPDATESERVER_POLL_FOR_CATALOGFIELD_SEND, //upstate_pollforcatalogfield_send
			UPDATESERVER_SEND_CATALOGFIELD_REQUEST, //upstate_send_catalogfield_request
			UPDATESERVER_POLL_FOR_CATALOGFIELD_READ, //upstate_pollforcatalogfield_read
			UPDATESERVER_READ_CATALOGFIELD_RESPONSE, //upstate_read_catalogfield_response

			UPDATESERVER_POLL_FOR_APPERRORLOG_SEND, //upstate_pollforapperrorlogfield_send
			UPDATESERVER_SEND_APPERRORLOG_REQUEST, //upstate_send_apperrorlogfield_request
			UPDATESERVER_POLL_FOR_APPERRORLOG_READ, //upstate_pollforapperrorlogfield_read
			UPDATESERVER_READ_APPERRORLOG_RESPONSE, //upstate_read_apperrorlogfield_response

			UPDATESERVER_POLL_FOR_CATALOGPACKAGE_SEND, //upstate_pollforcatalogpackage_send
			UPDATESERVER_SEND_CATALOGPACKAGE_REQUEST, //upstate_send_catalogpackage_request
			UPDATESERVER_POLL_FOR_CATALOGPACKAGE_READ, //send_catalogpackage_read
			UPDATESERVER_READ_CATALOGPACKAGE_RESPONSE, //send_catalogpackage_response

			UPDATESERVER_POLL_FOR_CATALOGPRICE_SEND, //upstate_pollforcatalogprice_send
			UPDATESERVER_SEND_CATALOGPRICE_REQUEST, //upstate_send_catalogprice_request
			UPDATESERVER_POLL_FOR_CATALOGPRICE_READ, //upstate_pollforcatalogprice_read
			UPDATESERVER_READ_CATALOGPRICE_RESPONSE, //upstate_read_catalogprice_response

			UPDATESERVER_POLL_FOR_CUSTOMER_SEND, //upstate_pollforcustomer_send
			UPDATESERVER_SEND_CUSTOMER_REQUEST, //upstate_send_customer_request
			UPDATESERVER_POLL_FOR_CUSTOMER_READ, //upstate_pollforcustomer_read
			UPDATESERVER_READ_CUSTOMER_RESPONSE, //upstate_read_customer_response

			UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_SEND, //upstate_pollforcustomerAccountStatus_send
			UPDATESERVER_SEND_CUSTOMER_ACCOUNT_STATUS_REQUEST, //upstate_send_customerAccountStatus_request
			UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_READ, //upstate_pollforcustomerAccountStatus_read
			UPDATESERVER_READ_CUSTOMER_ACCOUNT_STATUS_RESPONSE, //upstate_read_customerAccountStatus_response

			UPDATESERVER_POLL_FOR_COLLECTION_SEND, //upstate_pollforcollection_send
			UPDATESERVER_SEND_COLLECTION_REQUEST, //upstate_send_collection_request
			UPDATESERVER_POLL_FOR_COLLECTION_READ, //upstate_pollforcollection_read
			UPDATESERVER_READ_COLLECTION_RESPONSE, //upstate_read_collection_response

			UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_SEND, //upstate_pollforcollectionDistr_send
			UPDATESERVER_SEND_COLLECTIONDISTRIBUTION_REQUEST, //upstate_send_collectionDistr_request
			UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_READ, //upstate_pollforcollectionDistr_read
			UPDATESERVER_READ_COLLECTIONDISTRIBUTION_RESPONSE, //upstate_read_collectionDistr_response

			UPDATESERVER_POLL_FOR_ROUTE_SEND, //upstate_pollforroute_send
			UPDATESERVER_SEND_ROUTE_REQUEST, //upstate_send_route_request
			UPDATESERVER_POLL_FOR_ROUTE_READ, //upstate_pollforroute_read
			UPDATESERVER_READ_ROUTE_RESPONSE, //upstate_read_route_response

			UPDATESERVER_POLL_FOR_DRIVER_SEND, //upstate_pollfordriver_send
			UPDATESERVER_SEND_DRIVER_REQUEST, //upstate_send_driver_request
			UPDATESERVER_POLL_FOR_DRIVER_READ, //upstate_pollfordriver_read
			UPDATESERVER_READ_DRIVER_RESPONSE, //upstate_read_driver_response

			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_SEND, //upstate_pollfordeliveryOrder_send
			UPDATESERVER_SEND_DELIVERY_ORDER_REQUEST, //upstate_send_deliveryOrder_request
			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_READ, //upstate_pollfordeliveryOrder_read
			UPDATESERVER_READ_DELIVERY_ORDER_RESPONSE, //upstate_read_deliveryOrder_response

			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_SEND, //upstate_pollfordeliveryOrderItem_send
			UPDATESERVER_SEND_DELIVERY_ORDER_ITEM_REQUEST, //upstate_send_deliveryOrderItem_request
			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_READ, //upstate_pollfordeliveryOrderItem_read
			UPDATESERVER_READ_DELIVERY_ORDER_ITEM_RESPONSE, //upstate_read_deliveryOrderItem_response

			UPDATESERVER_POLL_FOR_ASSET_SEND, //upstate_pollforasset_send
			UPDATESERVER_SEND_ASSET_REQUEST, //upstate_send_asset_request
			UPDATESERVER_POLL_FOR_ASSET_READ, //upstate_pollforasset_read
			UPDATESERVER_READ_ASSET_RESPONSE, //upstate_read_asset_response

			UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_SEND, //upstate_pollforasset_transaction_send
			UPDATESERVER_SEND_ASSET_TRANSACTION_REQUEST, //upstate_send_asset_transaction_request
			UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_READ, //upstate_pollforasset_transaction_read
			UPDATESERVER_READ_ASSET_TRANSACTION_RESPONSE, //upstate_read_asset_transaction_response

			UPDATESERVER_POLL_FOR_OGINVOICES_SEND, //upstate_pollforoginvoices_send
			UPDATESERVER_SEND_OGINVOICES_REQUEST, //upstate_send_oginvoices_request
			UPDATESERVER_POLL_FOR_OGINVOICES_READ, //upstate_pollforoginvoices_read
			UPDATESERVER_READ_OGINVOICES_RESPONSE, //upstate_read_oginvoices_response

			UPDATESERVER_POLL_FOR_OGINVOICEITEMS_SEND, //upstate_pollforoginvoiceitems_send
			UPDATESERVER_SEND_OGINVOICEITEMS_REQUEST, //upstate_send_oginvoiceitems_request
			UPDATESERVER_POLL_FOR_OGINVOICEITEMS_READ, //upstate_pollforoginvoiceitems_read
			UPDATESERVER_READ_OGINVOICEITEMS_RESPONSE, //upstate_read_oginvoiceitems_response

			UPDATESERVER_POLL_FOR_PRICEOVERRIDE_SEND, //upstate_pollforpriceoverride_send
			UPDATESERVER_SEND_PRICEOVERRIDE_REQUEST, //upstate_send_priceoverride_request
			UPDATESERVER_POLL_FOR_PRICEOVERRIDE_READ, //upstate_pollforpriceoverride_read
			UPDATESERVER_READ_PRICEOVERRIDE_RESPONSE, //upstate_read_priceoverride_response

			UPDATESERVER_POLL_FOR_PRODUCTCATALOG_SEND, //upstate_pollforproductcatalog_send
			UPDATESERVER_SEND_PRODUCTCATALOG_REQUEST, //upstate_send_productcatalog_request
			UPDATESERVER_POLL_FOR_PRODUCTCATALOG_READ, //upstate_pollforproductcatalog_read
			UPDATESERVER_READ_PRODUCTCATALOG_RESPONSE, //upstate_read_productcatalog_response

			UPDATESERVER_POLL_FOR_SALESCALLS_SEND, //upstate_pollforaalescalls_send
			UPDATESERVER_SEND_SALESCALLS_REQUEST, //upstate_send_aalescalls_request
			UPDATESERVER_POLL_FOR_SALESCALLS_READ, //upstate_pollforaalescalls_read
			UPDATESERVER_READ_SALESCALLS_RESPONSE, //upstate_read_aalescalls_response

			UPDATESERVER_POLL_FOR_SALESORDER_SEND, //upstate_pollfordaalesorder_send
			UPDATESERVER_SEND_SALESORDER_REQUEST, //upstate_send_daalesorder_request
			UPDATESERVER_POLL_FOR_SALESORDER_READ, //upstate_pollfordaalesorder_read
			UPDATESERVER_READ_SALESORDER_RESPONSE, //upstate_read_daalesorder_response

			UPDATESERVER_POLL_FOR_SALESORDERITEMS_SEND, //upstate_pollfordaalesorderitems_send
			UPDATESERVER_SEND_SALESORDERITEMS_REQUEST, //upstate_send_daalesorderitems_request
			UPDATESERVER_POLL_FOR_SALESORDERITEMS_READ, //upstate_pollfordaalesorderitems_read
			UPDATESERVER_READ_SALESORDERITEMS_RESPONSE, //upstate_read_daalesorderitems_response

			UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_SEND, //upstate_pollforscheduledcalls_send
			UPDATESERVER_SEND_SCHEDULEDCALLS_REQUEST, //upstate_send_scheduledcalls_request
			UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_READ, //upstate_pollforscheduledcalls_read
			UPDATESERVER_READ_SCHEDULEDCALLS_RESPONSE, //upstate_read_scheduledcalls_response

			UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_SEND, //upstate_pollforrouteorderailog_send
			UPDATESERVER_SEND_ROUTEORDER_AI_LOG_REQUEST, //upstate_send_routeorderailog_request
			UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_READ, //upstate_pollforrouteorderailog_read
			UPDATESERVER_READ_ROUTEORDER_AI_LOG_RESPONSE, //upstate_read_routeorderailog_response

			UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_SEND, //upstate_pollfororderprocessinglog_send
			UPDATESERVER_SEND_ORDERPROCESSINGLOG_REQUEST, //upstate_send_orderprocessinglog_request
			UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_READ, //upstate_pollfororderprocessinglog_read
			UPDATESERVER_READ_ORDERPROCESSINGLOG_RESPONSE, //upstate_read_orderprocessinglog_response

			UPDATESERVER_POLL_FOR_TERRITORY_SEND, //upstate_pollforterritory_send
			UPDATESERVER_SEND_TERRITORY_REQUEST, //upstate_send_territory_request
			UPDATESERVER_POLL_FOR_TERRITORY_READ, //upstate_pollforterritory_read
			UPDATESERVER_READ_TERRITORY_RESPONSE, //upstate_read_territory_response

			UPDATESERVER_POLL_FOR_STOPS_SEND, //upstate_pollforstops_send
			UPDATESERVER_SEND_STOPS_REQUEST, //upstate_send_stops_request
			UPDATESERVER_POLL_FOR_STOPS_READ, //upstate_pollforstops_read
			UPDATESERVER_READ_STOPS_RESPONSE, //upstate_read_stops_response

			UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_SEND, //upstate_pollforcustomerpricelist_send
			UPDATESERVER_SEND_CUSTOMERPRICELIST_REQUEST, //upstate_send_customerpricelist_request
			UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_READ, //upstate_pollforcustomerpricelist_read
			UPDATESERVER_READ_CUSTOMERPRICELIST_RESPONSE, //upstate_read_customerpricelist_response

			UPDATESERVER_POLL_FOR_CREDITMEMO_SEND, //upstate_pollforcreditmemo_send
			UPDATESERVER_SEND_CREDITMEMO_REQUEST, //upstate_send_creditmemo_request
			UPDATESERVER_POLL_FOR_CREDITMEMO_READ, //upstate_pollforcreditmemo_read
			UPDATESERVER_READ_CREDITMEMO_RESPONSE, //upstate_read_creditmemo_response

			UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_SEND, //upstate_pollforcreditmemolineitem_send
			UPDATESERVER_SEND_CREDITMEMOLINEITEM_REQUEST, //upstate_send_crtmemolineitm_request
			UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_READ, //upstate_pollforcrtmemolineitem_read
			UPDATESERVER_READ_CREDITMEMOLINEITEM_RESPONSE, //upstate_read_crtmemolineitem_response

			UPDATESERVER_POLL_FOR_APPVERSION_SEND, //upstate_pollforappversion_send
			UPDATESERVER_SEND_APPVERSION_REQUEST, //upstate_send_appversion_request
			UPDATESERVER_POLL_FOR_APPVERSION_READ, //upstate_pollforappversion_read
			UPDATESERVER_READ_APPVERSION_RESPONSE, //upstate_read_appversion_response

			UPDATESERVER_CLOSE_SOCKET, //upstate_close_socket
			UPDATESERVER_CLOSE_SOCKET_IDLE, //upstate_close_socket
			UPDATESERVER_ERROR //upstate_error
		}
	};
	

	public partial class App : Application
	{
		private const string CLASS_NAME = "App";

		static System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
		static int timerGeneration = 0;
		
		static private Radius360XGlobal mg_rxGlobals = null;

		public static Page StaticMainPage = null;
		public static Object _AndroidContext = null;
		public static int mg_nPlatformAssigned = -1;

		static private MainLib mg_rxMainLib;
		bool isStartSleepTimer;
		System.Threading.Timer timer;

		public App(int nPlatform, Object AndroidContext)
		{
			InitializeComponent();

			Device.SetFlags(new string[] { "RadioButton_Experimental" });

			_AndroidContext = AndroidContext;

			Xamarin.Essentials.Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
			SubscribeToMessages();

			// Globals and MainLib are static and are created only when null, so a second App
			// instance on the same process reuses them.
			if (mg_rxGlobals == null)
			{
				mg_rxGlobals = new Radius360XGlobal();
				Logger.LogInfo(CLASS_NAME, "App.mg_rxGlobals just defined");
			}
			if (mg_rxMainLib == null)
			{
				mg_rxMainLib = new MainLib();
				Logger.LogInfo(CLASS_NAME, "App.mg_rxMainLib just defined");
			}
			if (mg_rxMainLib != null)
			{
				Logger.LogInfo(CLASS_NAME, "App.mg_rxMainLib != null calling CheckLayout()");
				mg_rxMainLib.CheckLayout(_AndroidContext);
			}
			// PreInitializeMainLib runs here only when CheckLayout reports that the layout was not
			// created. Otherwise it is left to the AppPreInitializeMainLib message.
			if (mg_rxMainLib.GetConstructorLayoutNotCreated() == true)
			{
				Logger.LogInfo(CLASS_NAME, "App.mg_rxMainLibGetConstructorLayoutNotCreated() is true calling PreInitializeMainLib()");
				mg_rxMainLib.PreInitializeMainLib();
			}

			mg_nPlatformAssigned = nPlatform;
			StaticMainPage = new LoginPage(nPlatform);
			MainPage = StaticMainPage;
		}

		/// <summary>
		/// Every change is republished on "NETWORK_STATUS" as a single bool that is true only for
		/// full Internet access. Constrained, local and none all count as false.
		/// </summary>
		private void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
		{
			//Message checks if network is availble
			if (e.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
			{
				MessagingCenter.Send<string, bool>("NETWORK_STATUS", "NetworkCall", true);
			}
			else
			{
				MessagingCenter.Send<string, bool>("NETWORK_STATUS", "NetworkCall", false);
			}
		}

		/// <summary>
		/// Get the mg_rxGlobals global
		/// </summary>
		/// <returns></returns>
		static public Radius360XGlobal GetGlobals()
		{
			if (mg_rxGlobals != null)
			{
				return mg_rxGlobals;
			}
			return null;
		}

		/// <summary>
		/// The master, layout and program tables are closed before the version database is deleted,
		/// so no open table still points at the file. Nothing happens if MainLib was never created.
		/// </summary>
		public static void DeleteMasterDB()
        {
			if (mg_rxMainLib != null)
			{
				MainLib.CloseMasterDatatables();
				MainLib.CloseLayoutDatatables();
				MainLib.CloseProgramDatatables();


				MainDefinitions.VersionDB.DeleteDatabase();
			}
		}

		/// <summary>
		/// Same close-then-delete order as DeleteMasterDB, then an empty master database with the
		/// same structure is built again.
		/// </summary>
		static public void DeleteAndCreateMasterVersion(Object AndroidContext)
		{
			if (mg_rxMainLib != null)
			{
				MainLib.CloseMasterDatatables();
				MainLib.CloseLayoutDatatables();
				MainLib.CloseProgramDatatables();

				// Delete Master version
				MainDefinitions.VersionDB.DeleteDatabase();

				// Recreate empty master.db file with the same internal structure
				mg_rxMainLib.createNewMasterDatabaseVersion(AndroidContext);
			}
		}

		static public void AppInitializeMainLib()
		{
			Logger.LogInfo(CLASS_NAME, "AppInitializeMainLib, Welcome");

			mg_rxMainLib.InitializeMainLib();

			Logger.LogInfo(CLASS_NAME, "AppInitializeMainLib, Completed");
		}

		static public void AppInitializeFinishMainLib(Object AndroidContext)
		{
			mg_rxMainLib.PerformDatabaseACheckAndCopyIfNeeded(AndroidContext);
		}

		private void SubscribeToMessages()
		{
			// Each handler below unsubscribes itself after a successful run, so it runs at most
			// once. If the call throws, the unsubscribe is skipped and the handler stays
			// subscribed for the next message.
			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppPreInitializeMainLib.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppPreInitializeMainLib calling PreInitializeMainLib");

					mg_rxMainLib.PreInitializeMainLib();

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppPreInitializeMainLib.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppPreInitializeMainLib.ToString());
				}

			});

			// AppCopyAAssetsComplete is relayed as HomeViewCopyAssetsComplete, so the home view is
			// told only after OnStart's delay has passed.
			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppCopyAAssetsComplete calling CallbackAppDelayFinishB");

					CallbackAppDelayFinishB();

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
				}
			});

			// On AppCopyMasterCompleted the second database check and copy runs, which chains onto
			// the copy started by AppInitializeFinishMainLib.
			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppCopyMasterCompleted calling CallbackCopyMasterFinish");

					CallbackCopyMasterFinish(_AndroidContext);

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString());
				}
			});

			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppCopyProgramCompleted calling CallbackCopyProgramFinish");

					CallbackCopyProgramFinish();

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString());
				}
			});
		}

		public void CallbackAppDelayFinish(Object AndroidContext)
		{
			MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
		}
		public void CallbackAppDelayFinishB()
		{
			MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.HomeViewCopyAssetsComplete.ToString());
		}
		public void CallbackCopyMasterFinish(Object AndroidContext)
		{
			mg_rxMainLib.PerformDatabaseBCheckAndCopyIfNeeded(AndroidContext);
		}
		public void CallbackCopyProgramFinish()
		{
		}
		/// <summary>
		/// Fires once after one second, because the callback returns false. It is queued to the
		/// main thread and begins the asset copy chain by sending AppCopyAAssetsComplete.
		/// </summary>
		protected override void OnStart()
		{
			// Handle when your app starts
			isStartSleepTimer = false;
			Device.StartTimer(TimeSpan.FromMilliseconds(1000), () =>
			{
				try
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						Logger.LogInfo(CLASS_NAME, "Received message AppStartDelayFinish calling CallbackAppDelayFinish");

						CallbackAppDelayFinish(_AndroidContext);
					});
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, "OnStart");
				}
				return false;
			});
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
			UpdateExecuteOnMinize();
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
			isStartSleepTimer = false;
			// The timer is disposed here but the field is not set to null. A second resume with no
			// sleep in between disposes it again and sends "pending" again.
			if (timer != null)
			{
				timer.Dispose();
				MessagingCenter.Send<string>("PENDINGSTATUS", "pending");
			}
		}

		/// <summary>
		/// Arms a background timer that runs the server update first after 5 minutes and then every
		/// UpdateFrequency minutes. The default of 10 minutes applies only if the DBProgramUse
		/// branch is skipped.
		/// </summary>
		public void UpdateExecuteOnMinize()
		{
			try
			{
				//Get Program Time
				TimeSpan interval = TimeSpan.FromMinutes(10);
				string UpdateFreq = "";
				if (new DBProgramUse() != null)
				{
					var currentUserProgram = MainLib.ProgramDB.GetItemsFromIdOfField("LoginUserName", Radius360XGlobal.GetLoginUserName());
					if (currentUserProgram.Any())
					{
						UpdateFreq = currentUserProgram.FirstOrDefault().UpdateFrequency;
					}
					if (UpdateFreq == "Use Update Button")
					{
						interval = TimeSpan.FromMinutes(0);
					}
					else
					{
						int minutes;
						// TryParse leaves minutes at 0 when UpdateFrequency is empty or not a
						// number, so an unset or unreadable value gives the same zero interval as
						// "Use Update Button".
						Int32.TryParse(UpdateFreq, out minutes);
						// A zero period on System.Threading.Timer means the callback runs once
						// after the start delay and never repeats.
						interval = TimeSpan.FromMinutes(minutes);
					}
				}
				/// Time of update in minutes 
				TimeSpan startTimeSpan = TimeSpan.FromMinutes(5);

				System.Threading.TimerCallback tcb = (e) =>
				{
					// Each tick checks connectivity first, so ticks while offline are dropped
					// rather than queued.
					if (Radius360XGlobal.IsConnection())
                    {
						Radius360XGlobal.UpdateServer();
					}
				};

				// The callback runs on a thread-pool thread, not the UI thread. The timer field is
				// replaced on every sleep, so OnResume can only dispose the most recent timer.
				timer = new System.Threading.Timer(tcb, null, startTimeSpan, interval);
			}
			catch (Exception ex)
			{
				AppErrorLogs(ex, "App.xaml.cs", "App.xaml.cs");
			}
		}
		/// <summary>
		/// Add all exception to App error logs
		/// </summary>
		/// <param name="ex">Exception object.</param>
		/// <param name="viewName">Page Name.</param>
		public static void AppErrorLogs(Exception ex, string viewName, string methodName, string loginUserId = "")
		{
			try
			{
				if (MainDefinitions.AppErrorLogsDB.CheckThisTableExists())
				{
					// Skipping one frame makes frame 0 the caller of AppErrorLogs. The line number
					// read from it is computed but not stored in the record.
					var stackTrace = new System.Diagnostics.StackTrace(1, true); // get call stack
					var stackFrame = stackTrace.GetFrame(0);  // get method calls (frames)
															  // get line number
					var line = stackFrame.GetFileLineNumber();
					AppErrorLogs appError = new AppErrorLogs();
					appError.StackTrack = ex.StackTrace; // stack trace normally 
					appError.ExceptionMessage = ex.Message; // ex message
					appError.ViewName = viewName;
					appError.MethordName = methodName;
					appError.Editted = (int)EditFieldState.EditLocalStateEditted;
					appError.UserId = Radius360XGlobal.GetLoginUserGUID(); //string, GUID
					appError.TerritoryId = Radius360XGlobal.GetTerryToryId(); // string. GUID
					appError.Inserted = Radius360XGlobal.FormulateDate();
					appError.Updated = Radius360XGlobal.FormulateDate();
					appError.ConvertDates();
					MainDefinitions.AppErrorLogsDB.SaveItem(appError);
				}
			}
			catch (Exception innerException)
			{
				// if it trys to call the AppErrorLogs kill the loop. 
				if (viewName != "FullDataStateEnum" && methodName != "AppErrorLogs")
				{
					AppErrorLogs(innerException, viewName, "AppErrorLogs");
				}
			}
		}

		/// <summary>
		/// Each call adds a repeating one-second Device timer and retires any earlier one. StopTimer
		/// stops and resets the stopwatch and retires the running timer.
		/// </summary>
		public static void StartTimer()
		{
			stopWatch.Start();
			int generation = ++timerGeneration;
			Device.StartTimer(new TimeSpan(0, 0, 1), () => {
				if (generation != timerGeneration)
				{
					return false;
				}
				// Only the Hours component is shown, not the total, so the display wraps after 24
				// hours. At 1 h 2 m 5 s the text reads "1 : 2 : 5", with no zero padding.
				var elapseHours = stopWatch.Elapsed.Hours.ToString();
				var elapseMinutes = stopWatch.Elapsed.Minutes.ToString();
				var elapseSeconds = stopWatch.Elapsed.Seconds.ToString();
				var timeElapsed = elapseHours + " : " + elapseMinutes + " : " + elapseSeconds;
				MessagingCenter.Send(new NavigationMessage()
				{
					Parameter = timeElapsed
				}, "StartUpdateSyncTimer");
				return true;
			});
		}

		public static void StopTimer()
		{
			timerGeneration++;
			stopWatch.Stop();
			stopWatch.Reset();
			MessagingCenter.Send(new NavigationMessage()
			{
				Parameter = "0:0:0"
			}, "StopUpdateSyncTimer");
		}

		/// <summary>
		/// The stopwatch is reset before StartTimer starts it again, so counting restarts from
		/// zero.
		/// </summary>
		public static void ResetTimer()
		{
			stopWatch.Reset();
			StartTimer();
			MessagingCenter.Send(new NavigationMessage(), NavigationMessage.eNavigationMessage.NAV_ResetClock.ToString());
			string startUpdatedTime = Radius360XGlobal.GetStartSyncDate();
			// Since the second test is the weaker one, the check is true for any non-empty string,
			// including whitespace. DateTime.Parse throws for text that cannot be parsed.
			if (!string.IsNullOrEmpty(startUpdatedTime) || !string.IsNullOrWhiteSpace(startUpdatedTime)) { 
			// The stored sync date is converted to local time. The zone label is always the
			// standard name, even while daylight saving time is in effect.
			MessagingCenter.Send("SYNCSTATUS", "UpdateSyncTime", "Last updated at: " +  DateTime.Parse(startUpdatedTime).ToLocalTime().ToString() +" (" + TimeZoneInfo.Local.StandardName + ")");
			} else
            {
				MessagingCenter.Send("SYNCSTATUS", "UpdateSyncTime", "Last updated at: " + DateTime.Now.ToLocalTime().ToString() + " (" + TimeZoneInfo.Local.StandardName + ")");
			}
		}
	}
}
