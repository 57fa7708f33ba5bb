/*
 * Names every step of the update-server exchange as one int-backed enum. The steps run: idle,
 * opening the socket, a token round trip, one four-step round trip per synced table, then closing
 * the socket or an error. Each round trip waits until it may send, sends a request, waits until it
 * may read, then reads the response, so within a round trip the next step is always the value plus
 * one. Code refers only to the member names and their values; the trailing lowercase labels are
 * just comments.
 */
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
			/// <summary>
			/// Starting at 1 leaves 0, the default of any uninitialized field of this type, naming
			/// no member. Such a value prints as 0 and equals none of the states below.
			/// </summary>
			UPDATESERVER_IDLE = 1, // upstate_idle
			/// <summary>
			/// Value 2. Every later member counts up by one from here, with no gaps.
			/// </summary>
			UPDATESERVER_OPEN_SOCKET, //upstate_open_socket
			/// <summary>
			/// The token round trip is 3 to 6 and comes before every table. For values 3 through
			/// 162, (value − 3) % 4 gives the step (0 poll-send, 1 send, 2 poll-read, 3 read) and
			/// (value − 3) / 4 gives the round trip, with the token as 0.
			/// </summary>
			UPDATESERVER_TOKEN_POLL_FOR_SEND, //upstate_token_pollforsend
			UPDATESERVER_TOKEN_SEND_REQUEST, //upstate_token_send_request
			UPDATESERVER_TOKEN_POLL_FOR_READ, //upstate_token_pollforread
			UPDATESERVER_TOKEN_READ_RESPONSE, //upstate_token_readresponse

			/// <summary>
			/// Values 7 to 10, the first table round trip, number 1 by the formula above.
			/// </summary>
			UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_SEND, //upstate_pollforordergiuideitems_send
			UPDATESERVER_SEND_ORDERGUIDEITEMS_REQUEST, //upstate_send_ordergiuideitems_request
			UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_READ, //upstate_pollforordergiuideitems_read
			UPDATESERVER_READ_ORDERGUIDEITEMS_RESPONSE, //upstate_read_ordergiuideitems_response

			/// <summary>
			/// Values 11 to 14, round trip 2.
			/// </summary>
			UPDATESERVER_POLL_FOR_ADDRESS_SEND, //upstate_pollforaddress_send
			UPDATESERVER_SEND_ADDRESS_REQUEST, //upstate_send_address_request
			UPDATESERVER_POLL_FOR_ADDRESS_READ, //upstate_pollforaddress_read
			UPDATESERVER_READ_ADDRESS_RESPONSE, //upstate_read_address_response

			/// <summary>
			/// Values 15 to 18, round trip 3.
			/// </summary>
			UPDATESERVER_POLL_FOR_ALLOCATION_SEND, //upstate_pollforallocation_send
			UPDATESERVER_SEND_ALLOCATION_REQUEST, //upstate_send_allocation_request
			UPDATESERVER_POLL_FOR_ALLOCATION_READ, //upstate_pollforallocation_read
			UPDATESERVER_READ_ALLOCATION_RESPONSE, //upstate_read_allocation_response

			/// <summary>
			/// Values 19 to 22. The three local sales order round trips that start here run back to
			/// back up to 30.
			/// </summary>
			UPDATESERVER_POLL_FOR_SALESORDERLOCAL_SEND, //upstate_pollfordaalesorderlocal_send
			UPDATESERVER_SEND_SALESORDERLOCAL_REQUEST, //upstate_send_daalesorderlocal_request
			UPDATESERVER_POLL_FOR_SALESORDERLOCAL_READ, //upstate_pollfordaalesorderlocal_read
			UPDATESERVER_READ_SALESORDERLOCAL_RESPONSE, //upstate_read_daalesorderlocal_response

			/// <summary>
			/// Values 23 to 26.
			/// </summary>
			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_SEND, //upstate_pollfordaalesorderitemlocal_send
			UPDATESERVER_SEND_SALESORDERITEMLOCAL_REQUEST, //upstate_send_daalesorderitemlocal_request
			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_READ, //upstate_pollfordaalesorderitemlocal_read
			UPDATESERVER_READ_SALESORDERITEMLOCAL_RESPONSE, //upstate_read_daalesorderitemlocal_response

			/// <summary>
			/// Values 27 to 30, the last of the three local sales order round trips.
			/// </summary>
			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND, //upstate_pollfordaalesorderitemlocalmerged_send
			UPDATESERVER_SEND_SALESORDERITEMLOCALMERGED_REQUEST, //upstate_send_daalesorderitemlocalmerged_request
			UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_READ, //upstate_pollfordaalesorderitemlocalmerged_read
			UPDATESERVER_READ_SALESORDERITEMLOCALMERGED_RESPONSE, //upstate_read_daalesorderitemlocalmerged_response

			/// <summary>
			/// Values 31 to 34. Worked check: UPDATESERVER_READ_CATALOG_RESPONSE is 34; (34 − 3) %
			/// 4 = 3 marks a read, and (34 − 3) / 4 = 7 is the round trip.
			/// </summary>
			UPDATESERVER_POLL_FOR_CATALOG_SEND, //upstate_pollforcatalog_send
			UPDATESERVER_SEND_CATALOG_REQUEST, //upstate_send_catalog_request
			UPDATESERVER_POLL_FOR_CATALOG_READ, //upstate_pollforcatalog_read
			UPDATESERVER_READ_CATALOG_RESPONSE, //upstate_read_catalog_response

			/// <summary>
			/// Values 35 to 38; poll-send is 35 and the response read is 38.
			/// </summary>
			UPDATESERVER_POLL_FOR_PRODUCTIMAGE_SEND, //upstate_pollforproductimage_send
			UPDATESERVER_SEND_PRODUCTIMAGE_REQUEST, //upstate_send_productimage_request
			UPDATESERVER_POLL_FOR_PRODUCTIMAGE_READ, //upstate_pollforproductimage_read
			UPDATESERVER_READ_PRODUCTIMAGE_RESPONSE, //upstate_read_productimage_response

			/// <summary>
			/// Values 39 to 42, round trip 9.
			/// </summary>
			UPDATESERVER_POLL_FOR_PRODUCT_SEND, //upstate_pollforproduct_send
			UPDATESERVER_SEND_PRODUCT_REQUEST, //upstate_send_product_request
			UPDATESERVER_POLL_FOR_PRODUCT_READ, //upstate_pollforproduct_read
			UPDATESERVER_READ_PRODUCT_RESPONSE, //upstate_read_product_response

			/// <summary>
			/// Values 43 to 46, round trip 10.
			/// </summary>
			UPDATESERVER_POLL_FOR_CATALOGFIELD_SEND, //upstate_pollforcatalogfield_send
			UPDATESERVER_SEND_CATALOGFIELD_REQUEST, //upstate_send_catalogfield_request
			UPDATESERVER_POLL_FOR_CATALOGFIELD_READ, //upstate_pollforcatalogfield_read
			UPDATESERVER_READ_CATALOGFIELD_RESPONSE, //upstate_read_catalogfield_response

			/// <summary>
			/// Values 47 to 50, round trip 11.
			/// </summary>
			UPDATESERVER_POLL_FOR_APPERRORLOG_SEND, //upstate_pollforapperrorlogfield_send
			UPDATESERVER_SEND_APPERRORLOG_REQUEST, //upstate_send_apperrorlogfield_request
			UPDATESERVER_POLL_FOR_APPERRORLOG_READ, //upstate_pollforapperrorlogfield_read
			UPDATESERVER_READ_APPERRORLOG_RESPONSE, //upstate_read_apperrorlogfield_response

			/// <summary>
			/// Values 51 to 54. Its two read states are 53 and 54, whatever their trailing labels
			/// say.
			/// </summary>
			UPDATESERVER_POLL_FOR_CATALOGPACKAGE_SEND, //upstate_pollforcatalogpackage_send
			UPDATESERVER_SEND_CATALOGPACKAGE_REQUEST, //upstate_send_catalogpackage_request
			UPDATESERVER_POLL_FOR_CATALOGPACKAGE_READ, //send_catalogpackage_read
			UPDATESERVER_READ_CATALOGPACKAGE_RESPONSE, //send_catalogpackage_response

			/// <summary>
			/// Values 55 to 58, round trip 13.
			/// </summary>
			UPDATESERVER_POLL_FOR_CATALOGPRICE_SEND, //upstate_pollforcatalogprice_send
			UPDATESERVER_SEND_CATALOGPRICE_REQUEST, //upstate_send_catalogprice_request
			UPDATESERVER_POLL_FOR_CATALOGPRICE_READ, //upstate_pollforcatalogprice_read
			UPDATESERVER_READ_CATALOGPRICE_RESPONSE, //upstate_read_catalogprice_response

			/// <summary>
			/// Values 59 to 62, round trip 14.
			/// </summary>
			UPDATESERVER_POLL_FOR_CUSTOMER_SEND, //upstate_pollforcustomer_send
			UPDATESERVER_SEND_CUSTOMER_REQUEST, //upstate_send_customer_request
			UPDATESERVER_POLL_FOR_CUSTOMER_READ, //upstate_pollforcustomer_read
			UPDATESERVER_READ_CUSTOMER_RESPONSE, //upstate_read_customer_response

			/// <summary>
			/// Values 63 to 66, a round trip of its own, separate from the customer one just before
			/// it.
			/// </summary>
			UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_SEND, //upstate_pollforcustomerAccountStatus_send
			UPDATESERVER_SEND_CUSTOMER_ACCOUNT_STATUS_REQUEST, //upstate_send_customerAccountStatus_request
			UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_READ, //upstate_pollforcustomerAccountStatus_read
			UPDATESERVER_READ_CUSTOMER_ACCOUNT_STATUS_RESPONSE, //upstate_read_customerAccountStatus_response

			/// <summary>
			/// Values 67 to 70, round trip 16.
			/// </summary>
			UPDATESERVER_POLL_FOR_COLLECTION_SEND, //upstate_pollforcollection_send
			UPDATESERVER_SEND_COLLECTION_REQUEST, //upstate_send_collection_request
			UPDATESERVER_POLL_FOR_COLLECTION_READ, //upstate_pollforcollection_read
			UPDATESERVER_READ_COLLECTION_RESPONSE, //upstate_read_collection_response

			/// <summary>
			/// Values 71 to 74, separate from the collection round trip above.
			/// </summary>
			UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_SEND, //upstate_pollforcollectionDistr_send
			UPDATESERVER_SEND_COLLECTIONDISTRIBUTION_REQUEST, //upstate_send_collectionDistr_request
			UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_READ, //upstate_pollforcollectionDistr_read
			UPDATESERVER_READ_COLLECTIONDISTRIBUTION_RESPONSE, //upstate_read_collectionDistr_response

			/// <summary>
			/// Values 75 to 78, round trip 18.
			/// </summary>
			UPDATESERVER_POLL_FOR_ROUTE_SEND, //upstate_pollforroute_send
			UPDATESERVER_SEND_ROUTE_REQUEST, //upstate_send_route_request
			UPDATESERVER_POLL_FOR_ROUTE_READ, //upstate_pollforroute_read
			UPDATESERVER_READ_ROUTE_RESPONSE, //upstate_read_route_response

			/// <summary>
			/// Values 79 to 82, round trip 19.
			/// </summary>
			UPDATESERVER_POLL_FOR_DRIVER_SEND, //upstate_pollfordriver_send
			UPDATESERVER_SEND_DRIVER_REQUEST, //upstate_send_driver_request
			UPDATESERVER_POLL_FOR_DRIVER_READ, //upstate_pollfordriver_read
			UPDATESERVER_READ_DRIVER_RESPONSE, //upstate_read_driver_response

			/// <summary>
			/// Values 83 to 86. The delivery order item round trip follows at 87 to 90.
			/// </summary>
			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_SEND, //upstate_pollfordeliveryOrder_send
			UPDATESERVER_SEND_DELIVERY_ORDER_REQUEST, //upstate_send_deliveryOrder_request
			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_READ, //upstate_pollfordeliveryOrder_read
			UPDATESERVER_READ_DELIVERY_ORDER_RESPONSE, //upstate_read_deliveryOrder_response

			/// <summary>
			/// Values 87 to 90, round trip 21.
			/// </summary>
			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_SEND, //upstate_pollfordeliveryOrderItem_send
			UPDATESERVER_SEND_DELIVERY_ORDER_ITEM_REQUEST, //upstate_send_deliveryOrderItem_request
			UPDATESERVER_POLL_FOR_DELIVERY_ORDER_ITEM_READ, //upstate_pollfordeliveryOrderItem_read
			UPDATESERVER_READ_DELIVERY_ORDER_ITEM_RESPONSE, //upstate_read_deliveryOrderItem_response

			/// <summary>
			/// Values 91 to 94, round trip 22.
			/// </summary>
			UPDATESERVER_POLL_FOR_ASSET_SEND, //upstate_pollforasset_send
			UPDATESERVER_SEND_ASSET_REQUEST, //upstate_send_asset_request
			UPDATESERVER_POLL_FOR_ASSET_READ, //upstate_pollforasset_read
			UPDATESERVER_READ_ASSET_RESPONSE, //upstate_read_asset_response

			/// <summary>
			/// Values 95 to 98, separate from the asset round trip just before it.
			/// </summary>
			UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_SEND, //upstate_pollforasset_transaction_send
			UPDATESERVER_SEND_ASSET_TRANSACTION_REQUEST, //upstate_send_asset_transaction_request
			UPDATESERVER_POLL_FOR_ASSET_TRANSACTION_READ, //upstate_pollforasset_transaction_read
			UPDATESERVER_READ_ASSET_TRANSACTION_RESPONSE, //upstate_read_asset_transaction_response

			/// <summary>
			/// Values 99 to 102, round trip 24.
			/// </summary>
			UPDATESERVER_POLL_FOR_OGINVOICES_SEND, //upstate_pollforoginvoices_send
			UPDATESERVER_SEND_OGINVOICES_REQUEST, //upstate_send_oginvoices_request
			UPDATESERVER_POLL_FOR_OGINVOICES_READ, //upstate_pollforoginvoices_read
			UPDATESERVER_READ_OGINVOICES_RESPONSE, //upstate_read_oginvoices_response

			/// <summary>
			/// Values 103 to 106, round trip 25.
			/// </summary>
			UPDATESERVER_POLL_FOR_OGINVOICEITEMS_SEND, //upstate_pollforoginvoiceitems_send
			UPDATESERVER_SEND_OGINVOICEITEMS_REQUEST, //upstate_send_oginvoiceitems_request
			UPDATESERVER_POLL_FOR_OGINVOICEITEMS_READ, //upstate_pollforoginvoiceitems_read
			UPDATESERVER_READ_OGINVOICEITEMS_RESPONSE, //upstate_read_oginvoiceitems_response

			/// <summary>
			/// Values 107 to 110, round trip 26.
			/// </summary>
			UPDATESERVER_POLL_FOR_PRICEOVERRIDE_SEND, //upstate_pollforpriceoverride_send
			UPDATESERVER_SEND_PRICEOVERRIDE_REQUEST, //upstate_send_priceoverride_request
			UPDATESERVER_POLL_FOR_PRICEOVERRIDE_READ, //upstate_pollforpriceoverride_read
			UPDATESERVER_READ_PRICEOVERRIDE_RESPONSE, //upstate_read_priceoverride_response

			/// <summary>
			/// Values 111 to 114, round trip 27.
			/// </summary>
			UPDATESERVER_POLL_FOR_PRODUCTCATALOG_SEND, //upstate_pollforproductcatalog_send
			UPDATESERVER_SEND_PRODUCTCATALOG_REQUEST, //upstate_send_productcatalog_request
			UPDATESERVER_POLL_FOR_PRODUCTCATALOG_READ, //upstate_pollforproductcatalog_read
			UPDATESERVER_READ_PRODUCTCATALOG_RESPONSE, //upstate_read_productcatalog_response

			/// <summary>
			/// Values 115 to 118, round trip 28.
			/// </summary>
			UPDATESERVER_POLL_FOR_SALESCALLS_SEND, //upstate_pollforaalescalls_send
			UPDATESERVER_SEND_SALESCALLS_REQUEST, //upstate_send_aalescalls_request
			UPDATESERVER_POLL_FOR_SALESCALLS_READ, //upstate_pollforaalescalls_read
			UPDATESERVER_READ_SALESCALLS_RESPONSE, //upstate_read_aalescalls_response

			/// <summary>
			/// Values 119 to 122. Its item round trip follows at 123 to 126.
			/// </summary>
			UPDATESERVER_POLL_FOR_SALESORDER_SEND, //upstate_pollfordaalesorder_send
			UPDATESERVER_SEND_SALESORDER_REQUEST, //upstate_send_daalesorder_request
			UPDATESERVER_POLL_FOR_SALESORDER_READ, //upstate_pollfordaalesorder_read
			UPDATESERVER_READ_SALESORDER_RESPONSE, //upstate_read_daalesorder_response

			/// <summary>
			/// Values 123 to 126, round trip 30.
			/// </summary>
			UPDATESERVER_POLL_FOR_SALESORDERITEMS_SEND, //upstate_pollfordaalesorderitems_send
			UPDATESERVER_SEND_SALESORDERITEMS_REQUEST, //upstate_send_daalesorderitems_request
			UPDATESERVER_POLL_FOR_SALESORDERITEMS_READ, //upstate_pollfordaalesorderitems_read
			UPDATESERVER_READ_SALESORDERITEMS_RESPONSE, //upstate_read_daalesorderitems_response

			/// <summary>
			/// Values 127 to 130, round trip 31.
			/// </summary>
			UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_SEND, //upstate_pollforscheduledcalls_send
			UPDATESERVER_SEND_SCHEDULEDCALLS_REQUEST, //upstate_send_scheduledcalls_request
			UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_READ, //upstate_pollforscheduledcalls_read
			UPDATESERVER_READ_SCHEDULEDCALLS_RESPONSE, //upstate_read_scheduledcalls_response

			/// <summary>
			/// Values 131 to 134, round trip 32.
			/// </summary>
			UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_SEND, //upstate_pollforrouteorderailog_send
			UPDATESERVER_SEND_ROUTEORDER_AI_LOG_REQUEST, //upstate_send_routeorderailog_request
			UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_READ, //upstate_pollforrouteorderailog_read
			UPDATESERVER_READ_ROUTEORDER_AI_LOG_RESPONSE, //upstate_read_routeorderailog_response

			/// <summary>
			/// Values 135 to 138, round trip 33.
			/// </summary>
			UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_SEND, //upstate_pollfororderprocessinglog_send
			UPDATESERVER_SEND_ORDERPROCESSINGLOG_REQUEST, //upstate_send_orderprocessinglog_request
			UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_READ, //upstate_pollfororderprocessinglog_read
			UPDATESERVER_READ_ORDERPROCESSINGLOG_RESPONSE, //upstate_read_orderprocessinglog_response

			/// <summary>
			/// Values 139 to 142, round trip 34.
			/// </summary>
			UPDATESERVER_POLL_FOR_TERRITORY_SEND, //upstate_pollforterritory_send
			UPDATESERVER_SEND_TERRITORY_REQUEST, //upstate_send_territory_request
			UPDATESERVER_POLL_FOR_TERRITORY_READ, //upstate_pollforterritory_read
			UPDATESERVER_READ_TERRITORY_RESPONSE, //upstate_read_territory_response

			/// <summary>
			/// Values 143 to 146, round trip 35.
			/// </summary>
			UPDATESERVER_POLL_FOR_STOPS_SEND, //upstate_pollforstops_send
			UPDATESERVER_SEND_STOPS_REQUEST, //upstate_send_stops_request
			UPDATESERVER_POLL_FOR_STOPS_READ, //upstate_pollforstops_read
			UPDATESERVER_READ_STOPS_RESPONSE, //upstate_read_stops_response

			/// <summary>
			/// Values 147 to 150, round trip 36.
			/// </summary>
			UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_SEND, //upstate_pollforcustomerpricelist_send
			UPDATESERVER_SEND_CUSTOMERPRICELIST_REQUEST, //upstate_send_customerpricelist_request
			UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_READ, //upstate_pollforcustomerpricelist_read
			UPDATESERVER_READ_CUSTOMERPRICELIST_RESPONSE, //upstate_read_customerpricelist_response

			/// <summary>
			/// Values 151 to 154. The credit memo line item round trip follows at 155 to 158.
			/// </summary>
			UPDATESERVER_POLL_FOR_CREDITMEMO_SEND, //upstate_pollforcreditmemo_send
			UPDATESERVER_SEND_CREDITMEMO_REQUEST, //upstate_send_creditmemo_request
			UPDATESERVER_POLL_FOR_CREDITMEMO_READ, //upstate_pollforcreditmemo_read
			UPDATESERVER_READ_CREDITMEMO_RESPONSE, //upstate_read_creditmemo_response

			/// <summary>
			/// Values 155 to 158, round trip 38.
			/// </summary>
			UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_SEND, //upstate_pollforcreditmemolineitem_send
			UPDATESERVER_SEND_CREDITMEMOLINEITEM_REQUEST, //upstate_send_crtmemolineitm_request
			UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_READ, //upstate_pollforcrtmemolineitem_read
			UPDATESERVER_READ_CREDITMEMOLINEITEM_RESPONSE, //upstate_read_crtmemolineitem_response

			/// <summary>
			/// Values 159 to 162, the last table round trip, number 39; 162 is the highest value
			/// the (value − 3) formula covers.
			/// </summary>
			UPDATESERVER_POLL_FOR_APPVERSION_SEND, //upstate_pollforappversion_send
			UPDATESERVER_SEND_APPVERSION_REQUEST, //upstate_send_appversion_request
			UPDATESERVER_POLL_FOR_APPVERSION_READ, //upstate_pollforappversion_read
			UPDATESERVER_READ_APPVERSION_RESPONSE, //upstate_read_appversion_response

			/// <summary>
			/// Value 163, right after the last table read. An int comparison such as state &gt;
			/// UPDATESERVER_READ_APPVERSION_RESPONSE selects this state and the two after it.
			/// </summary>
			UPDATESERVER_CLOSE_SOCKET, //upstate_close_socket
			/// <summary>
			/// Value 164, a value distinct from the close state above even though their trailing
			/// labels match.
			/// </summary>
			UPDATESERVER_CLOSE_SOCKET_IDLE, //upstate_close_socket
			/// <summary>
			/// Value 165, the largest. Only after this member can a new one be added without
			/// changing any existing value.
			/// </summary>
			UPDATESERVER_ERROR //upstate_error
		}
	};
}
