using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Telerik.XamarinForms.DataGrid;
using System.Timers;
using Telerik.XamarinForms.Input;
using System.Runtime.CompilerServices;

namespace GalreNix
{
    public partial class NewOrderViewModel : BaseViewModel
	{
		/// <summary>
		/// With multi-warehouse enabled, any other warehouse whose allocated quantity exceeds cases
		/// plus units triggers the switch-warehouse alert, and the method returns early. Otherwise
		/// the general client-option message is shown.
		/// </summary>
		async void UnitQtyChanged()
		{
			string needs_alert = "";
			if (Radius360XGlobal.IsAllow(Radius360XGlobal.ClientOptionEnum.ALLOW_IS_MULTI_WARE_HOUSE))
			{
				List<WarehouseMod> allList = Radius360XGlobal.GetInventoryWarehouses(model.ProductId, "");
				var theWarehouses = allList.Where(x => x.AccountId != model.SelectedWarehouse.AccountId).ToList();
				if (theWarehouses != null && theWarehouses.Count > 0)
				{
					foreach (WarehouseMod warehouse in theWarehouses)
					{
						var allocated = Radius360XGlobal.GetAllocatedQty(model.ProductId, customer.CustomerId, warehouse.QtyOnHand, warehouse.QtyOnSalesOrder, warehouse.ReserveQty);
						// CaseQty and UnitQty are added directly, so a case counts the same as a
						// unit here.
						if (allocated > model.CaseQty + model.UnitQty)
						{
							needs_alert += ($"{warehouse.WareHouseName}-{allocated}. \n");
						}
					}

					if (!string.IsNullOrEmpty(needs_alert))
					{
					  await Application.Current.MainPage.DisplayAlert("Alert", $"Insufficient Quantity {model.SelectedWarehouse.WareHouseName}! Please switch the warehouse and select one of following-\n" + needs_alert, "Ok");
						return;
					}
				}
			}

			await Application.Current.MainPage.DisplayAlert("Alert", clientOption.Message + " - " + model.Sku + ".", "Ok");
		}
	}
}
