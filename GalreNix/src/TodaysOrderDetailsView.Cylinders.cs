/*
 * Drives cylinder editing and submission for the rows of the today's-orders page. Row handlers
 * take an order from the sender's BindingContext or from the view model's SelectedOrder. They
 * change its Bottle, Tank, Weight or Empty quantities and its container flags, set RowHeight and
 * RowHeightOrder, and end by calling ExpandCollapseRows on the TodaysOrderView that is the parent
 * of this page's parent Grid. Submitting starts in btnSubmit_OnClicked, which can divert to the
 * signature pad; btnSaveSignature_Clicked then stores the signature and continues through
 * SubmitAfterSignature, while the submission work itself runs in
 * _orderSuccessfulCompletionService. GetTotalCylindersSold, RecalculateAmount and
 * UpdateBalaceFromrepository refresh the totals and balance of the selected order, and two nested
 * classes build list row templates in code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.Media.Abstractions;
using GalreNix.Models;
using SignaturePad.Forms;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Image = SixLabors.ImageSharp.Image;
using TranslationExtension = Radius360X.Helpers.TranslationExtension;

namespace GalreNix
{
	public partial class TodaysOrderDetailsView: ContentPage
	{
        /// <summary>
        /// To set margin of load capacity label
        /// </summary>
        private void loadCapacityLable_SizeChanged(object sender, EventArgs e)
        {
            // Only iOS is adjusted; other platforms keep whatever margin the label already has.
            if (Device.RuntimePlatform == Device.iOS)
            {
                // A label taller than 50 units gets no margin, and a shorter one gets a bottom
                // margin of -3, which pulls the content below it up by 3 units.
                if (loadCapacityLable.Height > 50)
                    loadCapacityLable.Margin = new Thickness(0, 0, 0, 0);
                else
                    loadCapacityLable.Margin = new Thickness(0, 0, 0, -3);
            }
        }

        /// <summary>
        /// On submit button click,
        /// open signature pad if bottle or tank approved
        /// or submit data if any item is "0", Eg: Bottles = 0 (but it should not be "disbaled" and  total should be different from "Return")
        /// </summary>
        private void btnSubmit_OnClicked(object sender, EventArgs e)
        {
            // The button's BindingContext is expected to be the row's order; a context of any
            // other type makes this cast throw.
            Xamarin.Forms.BindableObject bindableObject = (Xamarin.Forms.BindableObject)sender;
            OrderItemPlanning_2 order = (OrderItemPlanning_2)bindableObject.BindingContext;

            // The check-in state comes from the report returned here, a local lookup that is
            // separate from the currentReport field that Submit reads.
            Report currentReport = GetCurrentReport();

            // With no report, or one without a route check-in, only the check-in alert is shown,
            // and there is no return, so control still reaches the Submit or reset step below.
            if (currentReport == null || currentReport.IsRouteCheckin == false)
            {
                TappedCheckInLabelPast(sender, null);
            }
            else
            {
                // Check Signature for Bottle or Tank:
                if (currentReport != null && currentReport.IsRouteCheckin == true)
                {
                    // The signature step is gated by the "signature" mobile setting, and both
                    // Permission and SubPermission must be true for it to apply.
                    var action =
                        AppDataManager.GetInstance().MobileSettingPermissionsDataManager.GetMobileSettingPermissionAction(
                            "signature");

                    if (action.Permission && action.SubPermission)
                    {
                        if (order != null)
                        {
                            // A signature is needed only when a delivered quantity is positive and
                            // equals its amount to approve. Example: Bottle 3 with BottleToApprove
                            // 3 opens the pad; Bottle 3 with BottleToApprove 2 and Tank 0 goes
                            // straight on.
                            if ((order.Bottle > 0 && order.Bottle == order.BottleToApprove) ||
                                (order.Tank > 0 && order.Tank == order.TankToApprove))
                            {
                                // Open Signature Pad:
                                if (order.SignatureJSON == null || order.SignatureJSON == "")
                                {
                                    // Returning here skips Submit for now; the submit continues
                                    // later from btnSaveSignature_Clicked through
                                    // SubmitAfterSignature once a signature is saved.
                                    DidTapOpenSignatureSheet();
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // Non-empty button text takes the normal submit path; empty text instead clears the
            // row's quantities, or only collapses the row when quantity updates are not permitted.
            if (btnSubmit.Text != "")
            {
                Submit();
            }
            else
            {
                // The "update_cylinder_qty" setting, with both Permission and SubPermission true,
                // decides whether this click may zero the quantities.
                var action =
                    AppDataManager.GetInstance().MobileSettingPermissionsDataManager.GetMobileSettingPermissionAction(
                        "update_cylinder_qty");
                if (!action.Permission || !action.SubPermission)
                { 
                    // Without that permission the quantities are left as they are; the row is only
                    // shrunk to zero height and marked collapsed.
                    order.RowHeight = 0;

                    order.IsCollapse = false;
                    order.IsOrderExpanded = false;
                    // Setting ItemsSource to null and back forces the list to rebuild its rows, so
                    // the new height and expand flags are drawn.
                    lvOrders.ItemsSource = null;
                    lvOrders.ItemsSource = _todaysOrderViewModel.TodaysOrdersList;
                    return;
                }

                // Every quantity field is reset, so the total computed below counts nothing for
                // this row.
                order.Empty = 0;
                order.Tank = 0;
                order.Bottle = 0;
                order.Return = 0;
                order.Weight = 0;
                
                setEmptyToZero(order);

                // The same rebind is done again so the zeroed quantities show before the totals
                // are recomputed from the rebuilt source.
                lvOrders.ItemsSource = null;
                lvOrders.ItemsSource = _todaysOrderViewModel.TodaysOrdersList;
                // Totals are taken over the whole list, not only this row, so other rows'
                // quantities still count.
                GetTotalCylindersSold(lvOrders.ItemsSource);
            }
        }

        /// <summary>
        /// Cancelling discards the drawn strokes and hides the pad and the load-capacity grid
        /// without touching the order or submitting anything.
        /// </summary>
        private void signButtonCancel_Clicked(object sender, EventArgs e)
        {
            signatureView.Clear();
            stackSignatureView.IsVisible = false;
            gridLoadCapacity.IsVisible = false;
        
        }

        /// <summary>
        /// On Save signature button clicked, save signature in "Json" form => "x:..,y:..,z:..,isOut"
        /// isOut = false means the pixel belonges to stroke, isOut = true means no input from pen/finger
        /// </summary>
        private async void btnSaveSignature_Clicked(object sender, EventArgs e)
        {
            // When Points is null, the null-conditional yields null and the comparison is false,
            // so an empty pad does nothing, the same as a pad with zero points.
            if (signatureView.Points?.Count() > 0)
            {
                // The "SavingSignature" flag stays set from here until the final step of this
                // handler, covering the awaits in between.
                runTimeFlagsManager.SetFlagState("SavingSignature", true);
                stackSignatureView.IsVisible = false;

                // The order is looked up by the static selectedOrder's PlanningDetailID within the
                // current report; the view model's SelectedOrder is used only when that lookup
                // finds nothing.
                var order = AppDataManager.GetInstance().TodayOrderDataManager.GetTodayOrderById(ViewModels.TodaysOrderViewModel.selectedOrder.PlanningDetailID, currentReport.ReportID); //get order.

                if (order == null)
                {
                    order = (OrderItemPlanning_2)_todaysOrderViewModel.SelectedOrder; //use selected order otherwise
                }
                

                // Create a string with the signature in JSON format
                var sJSON = signatureView.GetSignatureJSON();
                // The drawn signature is rendered to an image and turned into base64 text, which
                // is stored next to the JSON strokes as a thumbnail.
                var thumb = await signatureView.GetImage();
                var base64 = Controls.SignatureSheet.ConvertToBase64(thumb);

                gridLoadCapacity.IsVisible = false;

                // The in-memory order gets the signature first, so a later check in
                // btnSubmit_OnClicked sees a non-empty SignatureJSON and does not reopen the pad.
                order.SignatureJSON = sJSON;
                order.SignatureThumbData = base64;

                AppDataManager.GetInstance().TodayOrderDataManager.UpdateSalesOrderSignatureJSON(order.PlanningDetailID,
                    order.FirstName, signatureView.GetSignatureJSON(), base64);

                // Show a confirmation message:
                await this.DisplayAlert("Signature Saved", "", "OK");

                // The confirmation alert above is awaited, so submission only starts after the
                // user dismisses it.
                stackSignatureView.IsVisible = false;
                // SubmitAfterSignature is async void and is not awaited, so the Clear and the flag
                // reset below run as soon as it first yields.
                SubmitAfterSignature();
                
                signatureView.Clear();

                runTimeFlagsManager.SetFlagState("SavingSignature", false);
            }


        }

        /// <summary>
        /// The submit path runs only for a non-empty entry while _canPost is true; it hides the
        /// container view of the order bound to the entry, runs its ReturnCommand if one is set and
        /// then re-lays out the rows.
        /// </summary>
        private void btnBottles_Clicked(object sender, EventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                if (entry.Text != null && entry.Text != "" && _canPost)
                {
                    var containerView = entry.BindingContext as OrderItemPlanning_2;
                    containerView.ContainerView.IsVisible = false;

                    var order = (OrderItemPlanning_2) _todaysOrderViewModel.SelectedOrder;
                    
                    if(entry.ReturnCommand != null)
                        entry.ReturnCommand.Execute(null);

                    double DesiredHeightBottles;
                    // The height picked here is 220 for a positive bottle or tank count, 175 for a
                    // positive weight and 0 otherwise.
                    switch (order.OhdProductType)
                    {
                        case (int)ProdType.Bottle:
                            DesiredHeightBottles = order.Bottle == 0 ? 0 : 220;
                            break;
                        case (int)ProdType.Tank:
                            DesiredHeightBottles = order.Tank == 0 ? 0 : 220;
                            break;
                        case (int)ProdType.Weight:
                            DesiredHeightBottles = order.Weight == 0 ? 0 : 175;
                            break;
                        default:
                            DesiredHeightBottles = 0;
                            break;
                    }

                    // This page's Parent must be a Grid whose own Parent is a TodaysOrderView; any
                    // other layout makes a cast throw, and the catch below only reads the message.
                    var parentView = ((Xamarin.Forms.Grid) this.Parent).Parent;
                    ((TodaysOrderView) parentView).ExpandCollapseRows(sender);
                }

            }
            catch (Exception ex)
            {
                var xception = ex.Message;
            }

        }

        /// <summary>
        /// A completed delivered-quantity entry hides the bound row's container, runs the entry's
        /// ReturnCommand and sets the selected order's row height from its delivered amount.
        /// </summary>
        private void EntryDelivered_OnCompleted(object sender, EventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                if (entry.Text != null && entry.Text != "" && _canPost)
                {
                    var containerView = entry.BindingContext as OrderItemPlanning_2;
                    containerView.ContainerView.IsVisible = false;

                    var order = (OrderItemPlanning_2) _todaysOrderViewModel.SelectedOrder;
                    if(order == null)
                        return;

                        entry.ReturnCommand?.Execute(null);

                    // The matching product item is found by the order's ProdItemID, and the first
                    // match is used.
                    var movement = _todaysOrderViewModel.ProdItems.FirstOrDefault(x => x.ProductID == order.ProdItemID);

                    // When EmptyCheck holds and a product item exists, all delivered quantities
                    // are cleared and the handler returns before any height change or re-layout.
                    if (EmptyCheck(order) && movement != null) //if it is a return order and an inventory movement exists
                    {
                        //set delivered to 0, since returns = whole quantity
                        order.Bottle = 0;
                        order.Tank = 0;
                        order.Weight = 0;
                        
                        return; // and exit from the completion action
                    }
                    
                    // A positive bottle or tank count opens the row to 200 and a positive weight
                    // to 175; a zero amount collapses it to 0. Example: a bottle order with Bottle
                    // 4 gets 200, the same order with Bottle 0 gets 0.
                    double DesiredHeightBottles;
                    switch (order.OhdProductType)
                    {
                        case (int)ProdType.Bottle:
                            DesiredHeightBottles = order.Bottle == 0 ? 0 : 200;
                            break;
                        case (int)ProdType.Tank:
                            DesiredHeightBottles = order.Tank == 0 ? 0 : 200;
                            break;
                        case (int)ProdType.Weight:
                            DesiredHeightBottles = order.Weight == 0 ? 0 : 175;
                            break;
                        default:
                            DesiredHeightBottles = 0;
                            break;
                    }

                    // Heights replace the current row height, so completing the entry again keeps
                    // the row at the same height.
                    order.RowHeight = DesiredHeightBottles;
                    order.RowHeightOrder = DesiredHeightBottles;

                    var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
                    ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
                }

            }
            catch (Exception ex)
            {
                var xception = ex.Message;
            }

        }

        /// <summary>
        /// Like the other completion handlers, this one acts only for non-empty text while _canPost
        /// is true, but here the ReturnCommand runs first, before the order is read.
        /// </summary>
        private void EntryTankCompleted(object sender, EventArgs e)
        {
             try
            {
                Entry entry = sender as Entry;
                if (entry.Text != null && entry.Text != "" && _canPost)
                {
                    entry.ReturnCommand.Execute(null);
                    var containerView = entry.BindingContext as OrderItemPlanning_2;
                    containerView.ContainerView.IsVisible = false;

                    var order = (OrderItemPlanning_2) _todaysOrderViewModel.SelectedOrder;
                    if(order == null)
                        return;

                    double DesiredHeightTanks;

                    // Each case also flips a container flag, so completing twice restores it.
                    // Bottle orders flip ContainerViewBottles and get height 0. Tank and weight
                    // orders both flip ContainerViewTanks, with 200 for a positive tank count and
                    // 175 for a positive weight.
                    switch (order.OhdProductType)
                    {
                        case (int)ProdType.Bottle:
                            DesiredHeightTanks = 0;
                            order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                            break;
                        case (int)ProdType.Tank:
                            DesiredHeightTanks = order.Tank == 0 ? 0 : 200;
                            order.ContainerViewTanks = order.ContainerViewTanks == false ? true : false;
                            break;
                        case (int)ProdType.Weight:
                            DesiredHeightTanks = order.Weight == 0 ? 0 : 175;
                            order.ContainerViewTanks = order.ContainerViewTanks == false ? true : false;
                            break;
                        default:
                            DesiredHeightTanks = 0;
                            break;
                    }

                    // Both height fields get the same value, so the row and the order section stay
                    // in step.
                    order.RowHeight = DesiredHeightTanks;
                    order.RowHeightOrder = DesiredHeightTanks;
                    
                    var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
                    ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
                }

            }
            catch (Exception ex)
            {
                var xception = ex.Message;
            }

        }

        /// <summary>
        /// Logic for multiple orders
        /// Second click - cancel container view bottles
        /// </summary>
        private void btnAddBottles_OnClicked(object sender, EventArgs e)
        {
            // The flag is set to false rather than flipped, so repeated clicks keep the bottles
            // container closed; the row's heights are left to ExpandCollapseRows.
            Xamarin.Forms.BindableObject bindableObject = (Xamarin.Forms.BindableObject)sender;
            var order = (OrderItemPlanning_2)bindableObject.BindingContext;
            order.ContainerViewBottles = false;
            var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
            ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
        }

        /// <summary>
        /// Like btnAddBottles_OnClicked, this sets the tanks flag to false rather than flipping it,
        /// so repeated clicks keep the container closed.
        /// </summary>
        private void btnAddTanks_OnClicked(object sender, EventArgs e)
        {
            Xamarin.Forms.BindableObject bindableObject = (Xamarin.Forms.BindableObject)sender;
            var order = (OrderItemPlanning_2)bindableObject.BindingContext;
            order.ContainerViewTanks = false;
            var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
            ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
        }

        /// <summary>
        /// The three containers are single page-level views, so they are rebound to the tapped
        /// order and at most one of them is left visible. Example: tapping a bottle order while
        /// containerBottles is hidden shows it with height 200, and a second tap hides it with
        /// height 0.
        /// </summary>
        private void TappedBottleLabel(object sender, object e)
        {
            try
            {

            Xamarin.Forms.BindableObject bindableObject = (Xamarin.Forms.BindableObject)sender;
            var order = (OrderItemPlanning_2)bindableObject.BindingContext;
            containerBottles.BindingContext = order;

            double DesiredHeightBottles;

            // Weight orders use gridProductCountWeight and 175 instead of 200; any other product
            // type changes no visibility and sets the height to 0.
            switch (order.OhdProductType)
            {
                case (int)ProdType.Bottle:
                    DesiredHeightBottles = containerBottles.IsVisible == false ? 200 : 0;
                    containerBottles.IsVisible = containerBottles.IsVisible == false ? true : false;
                    containerTanks.IsVisible = false;
                    gridProductCountWeight.IsVisible = false;
                    order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                    break;
                case (int)ProdType.Tank:
                    //Check if tanks container is visible, set desired height 
                    DesiredHeightBottles = containerTanks.IsVisible == false ? 200 : 0;
                    containerTanks.IsVisible = containerTanks.IsVisible == false ? true : false;
                    containerBottles.IsVisible = false;
                    gridProductCountWeight.IsVisible = false;
                    order.ContainerViewTanks = order.ContainerViewTanks == false ? true : false;
                    break;
                case (int)ProdType.Weight:
                    DesiredHeightBottles = gridProductCountWeight.IsVisible == false ? 175 : 0;
                    gridProductCountWeight.IsVisible = gridProductCountWeight.IsVisible == false ? true : false;
                    containerBottles.IsVisible = false;
                    containerTanks.IsVisible = false;
                    order.ContainerViewWeights = order.ContainerViewWeights == false ? true : false;
                    break;
                default:
                    DesiredHeightBottles = 0;
                    break;
            }

            // Row heights are replaced here rather than added.
            order.RowHeight = DesiredHeightBottles;

            order.RowHeightOrder = DesiredHeightBottles;

            var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
            ((TodaysOrderView)parentView).ExpandCollapseRows(sender);

            }
            catch (Exception ex)
            {
                var xception = ex.Message;
            }
        }

        /// <summary>
        /// The product type is matched on the raw values 2, 1 and 4, and every case flips
        /// ContainerViewBottles, whichever container it shows.
        /// </summary>
        private void TappedTankLabel(object sender, object e)
        {
            try
            {

                Xamarin.Forms.BindableObject bindableObject = (Xamarin.Forms.BindableObject)sender;
                var order = (OrderItemPlanning_2)bindableObject.BindingContext;
                containerBottles.BindingContext = order;

                double DesiredHeightTanks;

                switch (order.OhdProductType)
                {
                    case 2:
                        //Check if Tanks container is visible, set desired height 
                        DesiredHeightTanks = containerTanks.IsVisible == true ? 200 : 0;
                        // In this case the height is read from containerTanks before it is hidden:
                        // 200 if it was visible, else 0. containerBottles then flips.
                        containerBottles.IsVisible = containerBottles.IsVisible == false ? true : false;
                        containerTanks.IsVisible = false;
                        gridProductCountWeight.IsVisible = false;
                        order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                        break;
                    case 1:
                        //Check if bottles container is visible, set desired height 
                        DesiredHeightTanks = containerBottles.IsVisible == true ? 200 : 0;
                        // Here the height comes from containerBottles before it is hidden: 200 if
                        // it was visible, else 0. containerTanks then flips.
                        containerTanks.IsVisible = containerTanks.IsVisible == false ? true : false;
                        containerBottles.IsVisible = false;
                        gridProductCountWeight.IsVisible = false;
                        order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                        break;
                    case 4:
                        // Case 4 works like the weight case of TappedBottleLabel: the weight grid
                        // flips with height 175 when it opens and 0 when it closes, and both
                        // containers hide.
                        DesiredHeightTanks = gridProductCountWeight.IsVisible == false ? 175 : 0;
                        gridProductCountWeight.IsVisible = gridProductCountWeight.IsVisible == false ? true : false;
                        containerBottles.IsVisible = false;
                        containerTanks.IsVisible = false;
                        order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                        break;
                    default:
                        DesiredHeightTanks = 0;
                        break;
                }

                // A default case, or any case that computes 0, collapses the row.
                order.RowHeight = DesiredHeightTanks;

                order.RowHeightOrder = DesiredHeightTanks;

                var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
                ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
                


            }
            catch (Exception ex)
            {
                var xception = ex.Message;
            }
        }

        /// <summary>
        /// Finishing the weight entry changes no quantity or height; it only asks the parent view
        /// to re-lay out the rows.
        /// </summary>
        private void EntryWeight_Completed(object sender, EventArgs e)
        {
                var order = (OrderItemPlanning_2)_todaysOrderViewModel.SelectedOrder;

            var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
            ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
        }

		/// <summary>
		/// Works like EntryDelivered_OnCompleted without the return-order check, so delivered
		/// quantities are never cleared here.
		/// </summary>
		private void TxtDelivered_OnCompleted(object sender, EventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                if (entry.Text != null && entry.Text != "" && _canPost)
                {
                    var containerView = entry.BindingContext as OrderItemPlanning_2;
                    containerView.ContainerView.IsVisible = false;

                    var order = (OrderItemPlanning_2) _todaysOrderViewModel.SelectedOrder;
                    if(order == null)
                        return;

                    if (entry.ReturnCommand != null)
                        entry.ReturnCommand.Execute(null);

                    // A positive amount sets height 200 for bottles or tanks and 175 for weight,
                    // and zero collapses the row. Example: a weight order with Weight 12 gets 175.
                    double DesiredHeightBottles;
                    switch (order.OhdProductType)
                    {
                        case (int)ProdType.Bottle:
                            DesiredHeightBottles = order.Bottle == 0 ? 0 : 200;
                            break;
                        case (int)ProdType.Tank:
                            DesiredHeightBottles = order.Tank == 0 ? 0 : 200;
                            break;
                        case (int)ProdType.Weight:
                            DesiredHeightBottles = order.Weight == 0 ? 0 : 175;
                            break;
                        default:
                            DesiredHeightBottles = 0;
                            break;
                    }

                    order.RowHeight = DesiredHeightBottles;
                    order.RowHeightOrder = DesiredHeightBottles;

                    var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
                    ((TodaysOrderView)parentView).ExpandCollapseRows(sender);
                }

            }
            catch (Exception ex)
            {
                var xception = ex.Message;
            }
        }

		/// <summary>
		/// The sender must be a StackLayout whose ClassId names the quantity being cancelled; it is
		/// hidden before the quantities change.
		/// </summary>
		private void Button_Clicked(object sender, EventArgs e)
		{
			try
			{
				var stackLayout = sender as StackLayout;
				var order       = (OrderItemPlanning_2) _todaysOrderViewModel.SelectedOrder;
                if (order is null) return;

				stackLayout.IsVisible = false;

				// Only the first positive delivered quantity, checked in the order Bottle, Tank,
				// Weight, is cleared. Example: Bottle 2 and Tank 3 leaves Tank at 3. Empty is
				// cleared on its own.
				if (order.Bottle > 0)
					order.Bottle       = 0;
				else if (order.Tank > 0)
					order.Tank         = 0;
                else if (order.Weight > 0)
                    order.Weight         = 0;

				if (order.Empty > 0)
					order.Empty        = 0;
                
                // A product item with a positive ReasonID clears all three delivered quantities,
                // overriding the single clear above.
                var movement = _todaysOrderViewModel.ProdItems.FirstOrDefault(x => x.ProductID == order.ProdItemID);
                if (movement != null && movement.ReasonID > 0)
                {
                    //set delivered to 0, since returns = whole quantity
                    order.Bottle = 0;
                    order.Tank = 0;
                    order.Weight = 0;
                }
                
                double desiredHeight;
				// The ClassId picks which container flag flips; an unknown ClassId flips none.
				switch (stackLayout.ClassId)
                {
                    case "ReturnQty":
                        desiredHeight = 0;

                        order.ContainerViewEmpty = order.ContainerViewEmpty == false ? true : false;
                    break;
                    case "DeliveredQtyBottles":
                        desiredHeight = 0;
                        
                        order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                    break;
                    case "DeliveredQtyTanks":
                        desiredHeight = 0;
                        
                        order.ContainerViewTanks = order.ContainerViewTanks == false ? true : false;
                    break;
                    case "DeliveredQty.Weight":
                        desiredHeight = 0;

                        order.ContainerViewWeights = order.ContainerViewWeights == false ? true : false;
                        break;
                    default:
                        desiredHeight = 0;
                        break;
                }

				// Every branch above sets desiredHeight to 0, so both heights keep their current
				// values.
				order.RowHeight      = order.RowHeight + desiredHeight;
				order.RowHeightOrder = order.RowHeightOrder + desiredHeight;

				var parentView       = ((Xamarin.Forms.Grid) Parent).Parent;
				((TodaysOrderView) parentView).ExpandCollapseRows(sender);
				// After the re-layout the orders are reloaded through the view model's refresh
				// command.
				_todaysOrderViewModel.RefreshOrdersCommand.Execute(null);
			}
			catch (Exception ex)
			{
				var xception = ex.Message;
				// Errors are logged through the debug helper with the page's type name instead of
				// being shown to the user.
				Debug.DebugMessage($@"[{GetType()}] - {xception}", comment: "XCompatibility warning");
			}
		}

        /// <summary>
        /// After the quantity is set, the contact name and delivery address are blanked and the
        /// three amount labels are reset to "0".
        /// </summary>
        public void AddOrderButtonClicked(object sender, EventArgs e)
        {
            Xamarin.Forms.BindableObject bindableObject = (Xamarin.Forms.BindableObject)sender;
            var order = (OrderItemPlanning_2)bindableObject.BindingContext;

            AddBottles(order);

            btnContactName.Text = "";
            lblDeliveryAddress.Text = "";
            lblBalanceOwed.Text = "0";
            lblBalanceDue.Text = "0";
            lblTotalAmount.Text = "0";
        }
        /// <summary>
        /// Passes the label to SetDAFromTodaysOrdersDisplayDate_Split, which shows the DA date in it.
        /// </summary>
        private void SetDAFromTodaysOrdersDisplay()
        {
            // The label passed here is the one that SetDAFromTodaysOrdersDisplayDate_Split fills.
            this.SetDAFromTodaysOrdersDisplayDate_Split(lblDeliveryNotFromCustDescription);
        }


        /// <summary>
        /// Display Prompt and Image for Single Checkin
        /// </summary>
        private void TappedCheckInLabelPast(object sender, EventArgs e)
        {
            // Both sender and event arguments are ignored; a tap always shows the same check-in
            // alert.
            ShowAlertForNoSingleCheckIn();
        }

        /// <summary>
        /// async void, so callers cannot await the service call or observe its exceptions.
        /// </summary>
        public async void SubmitOrderWithEmptyQty()
        {
            await _orderSuccessfulCompletionService.SubmitOrderWithEmptyQty();
        }
        /// <summary>
        /// Submit all orders
        /// </summary>
        /// <param name="data"></param>
        private void Submit(object data = null)
        {
            // The check-in state comes from the currentReport field, and the submit button's
            // visibility is passed on with this page for the service to use.
            _orderSuccessfulCompletionService.Submit(currentReport.IsRouteCheckin, btnSubmit.IsVisible, this);

        }

        /// <summary>
        /// Submit all orders
        /// </summary>
        public async void SubmitAfterSignature()
        {
            // Also async void; btnSaveSignature_Clicked calls it without waiting for it to finish.
            await _orderSuccessfulCompletionService.SubmitAfterSignature();
        }

        /// <summary>
        /// The early return makes a zero OrderReasonID with zero Empty false right away, and both
        /// later branches need Empty to be 0, so a true result always has a nonzero OrderReasonID.
        /// </summary>
        public bool EmptyCheck(OrderItemPlanning_2 order)
        {
            // The "AssociateAccountWithRoute" setting decides which rule applies; a missing
            // setting or any value other than "1" uses the second branch.
            DatabaseSettingModel setting = AppDataManager.GetInstance().SettingManager.GetSettingByKey("AssociateAccountWithRoute");

            if(order.OrderReasonID == 0 && order.Empty == 0) return false;
            
            if (setting != null && setting.Value == "1")
            {
                // With the setting on, the status must be "4" or "5", the selected order's AID
                // must equal the hosted account ID, and all four quantities, Weight included, must
                // be 0.
                if ((order.OrderStatus == "4" || order.OrderStatus == "5") && _todaysOrderViewModel.SelectedOrder?.AID == DataExchange.Hosted.StaticData.AccountID &&
                    (order.Empty == 0 && order.Bottle == 0 && order.Tank == 0 && order.Weight == 0))
                {
                    return true;
                }
            }
            else
            {
                // With the setting off, Weight is not checked. Example: OrderReasonID 3, status
                // "4" and Empty, Bottle and Tank all 0 give true even when Weight is 5.
                if ((order.OrderStatus == "4" || order.OrderStatus == "5") &&
                    (order.Empty == 0 && order.Bottle == 0 && order.Tank == 0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// SaveContactInfoCopy is cleared only after a successful call; a failure shows the message
        /// and returns early, leaving it set.
        /// </summary>
        public async void SubmitAfterNotification()
        {
                try
                {
                    await _orderSuccessfulCompletionService.SubmitAfterNotification(lvOrders,isAllOrderItemsQuantityZeroE);
                }
                catch (Exception ex)
                {
                    // The user is told, and the saved contact copy is kept for another try.
                    await this.DisplayAlert("Submit", ex.Message, "OK");
                    return;
                }

                SaveContactInfoCopy = null;
        }

        /// <summary>
        /// A null source returns before any total or stored value changes; otherwise each row adds
        /// its price to the amount total and its counted units to the cylinder total.
        /// </summary>
        public void GetTotalCylindersSold(object source)
        {
            var totalCylinderSold = 0.0;
            decimal totalRouteAmountSold = 0;

            if (source == null)
                return;

            // The source is treated as a sequence of OrderItemPlanning_2 rows, which is what
            // lvOrders.ItemsSource is set to elsewhere on this page.
            foreach (var item in (source as IEnumerable<GalreNix.Models.OrderItemPlanning_2>))
            {
                // A leading "$" is removed before parsing, since Convert.ToDecimal cannot read a
                // currency sign. Example: "$12.50" adds 12.50.
                if (item.CylinderPriceTotal.Contains("$") == true)
                    totalRouteAmountSold = totalRouteAmountSold + Convert.ToDecimal(item.CylinderPriceTotal.Replace("$", ""));
                else
                    totalRouteAmountSold = totalRouteAmountSold + Convert.ToDecimal(item.CylinderPriceTotal);

                // When both the selected order and this row have a positive reason, Empty is
                // counted as well. Example: a bottle row with Bottle 2 and Empty 1 adds 3 here and
                // 2 in the branch below.
                if (_todaysOrderViewModel.SelectedOrder != null && _todaysOrderViewModel.SelectedOrder.OrderReasonID > 0 && item.OrderReasonID > 0)
                {
                    // In the reason branch, non-bottle, non-tank rows add Weight plus Empty.
                    if (item.OhdProductType == (int)ProdType.Bottle || item.OhdProductType == (int)ProdType.Tank)
                        totalCylinderSold = totalCylinderSold + (item.Bottle + item.Tank + item.Empty);
                    else
                        totalCylinderSold = totalCylinderSold + ((item.Weight*1.0) + (item.Empty*1.0));
                }
                else if (item.OhdProductType == (int)ProdType.Bottle || item.OhdProductType == (int)ProdType.Tank)
                    totalCylinderSold = totalCylinderSold + (item.Bottle + item.Tank);
                else
                    totalCylinderSold = totalCylinderSold + ((item.Weight * 1.0) + item.Empty);

                // Writing the price back without "$" means a later pass parses the plain number
                // directly.
                item.CylinderPriceTotal = (item.CylinderPriceTotal.Contains("$") == true) ? item.CylinderPriceTotal.Replace("$", string.Empty) : item.CylinderPriceTotal;
            }

            // From here on a selected order is required; the count is stored on it and saved
            // through the data manager by its PlanningDetailID.
            _todaysOrderViewModel.SelectedOrder.TotalCylinderSold = totalCylinderSold;
            AppDataManager.GetInstance().TodayOrderDataManager.UpdateTotalCylinderSoldOrderItemsPlanning(_todaysOrderViewModel.SelectedOrder.TotalCylinderSold, _todaysOrderViewModel.SelectedOrder.PlanningDetailID);

            // A null PddProdItemAmount uses the sum alone; otherwise the sum is added to it.
            // Example: 10 plus 25.50 gives 35.50.
            _todaysOrderViewModel.SelectedOrder.TotalRouteAmountSold =
                _todaysOrderViewModel.SelectedOrder.PddProdItemAmount == null ? totalRouteAmountSold : _todaysOrderViewModel.SelectedOrder.PddProdItemAmount + totalRouteAmountSold;

        }

        public void refreshCartInitally()
        {
            // The cart count label, the cart icon and this page are passed to the shared helper
            // that refreshes the cart badge.
            Helpers.RefreshCartIcon(this.cartCountLabel, this.wareHouseCartIcon, this);
        }

        /// <summary>
        /// The guard checks the page's BindingContext, but the command that runs comes from the
        /// _todaysOrderViewModel field.
        /// </summary>
        public void RecalculateAmount()
        {
            if (this.BindingContext is GalreNix.ViewModels.TodaysOrderViewModel)
            {
                var orderViewModel = this.BindingContext as GalreNix.ViewModels.TodaysOrderViewModel;
                // A missing command gives null from the null-conditional, which is not true, so
                // nothing runs; CanExecute must also return true.
                if (orderViewModel.SelectedOrder != null
                    && _todaysOrderViewModel.RecalculateAmountCommand?.CanExecute(null) == true)
                {
                    _todaysOrderViewModel.RecalculateAmountCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// The balance is refreshed only for customer-based locations and only when the stored
        /// balance-due date is missing or older than today.
        /// </summary>
        public void UpdateBalaceFromrepository()
        {
            if (this.BindingContext is GalreNix.ViewModels.TodaysOrderViewModel)
            {
                var orderViewModel = this.BindingContext as GalreNix.ViewModels.TodaysOrderViewModel;
                var now = QUARENIXSystem.Instance.MillitaryTimeNow(0);
                var isCustomerLocation = AppDataManager.GetInstance().LocationDataManager.IsLocationBasedOnCustomer();
                if (isCustomerLocation)
                {
                    // Without an AID on the selected order the date stays null, which counts as
                    // never updated.
                    DateTime? balanceDueUpdatedOn = orderViewModel.SelectedOrder?.AID.HasValue == true
                            ? AppDataManager.GetInstance().TodayOrderDataManager.GetBalanceDueUpdated(
                                orderViewModel.SelectedOrder.AID.Value)
                            : (DateTime?)null;
                    // Example: a balance last updated yesterday is reloaded from the ledger, while
                    // one updated earlier today keeps its label; the order must also have an
                    // orderItemID.
                    if (
                            (
                             balanceDueUpdatedOn == null
                             || balanceDueUpdatedOn.Value.Date < now.Date
                             ) &&
                            orderViewModel.SelectedOrder != null && orderViewModel.SelectedOrder.orderItemID.HasValue)
                    {
                        lblBalanceOwed.Text =
                            AppDataManager.GetInstance()
                                .GuarantorLedgerManager.GetBalanceDue(orderViewModel.SelectedOrder.AID.Value)
                                .ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Completion only runs the entry's ReturnCommand; the command must be set, since it is
        /// called without a null check.
        /// </summary>
        private void EntryBottles_OnCompleted(object sender, EventArgs e)
		{
			((Entry) sender).ReturnCommand.Execute(null);
		}

		/// <param name="order">Order Item.</param>
		private void AddBottles(OrderItemPlanning_2 order)
		{
            // The Entry is built here with text "1", so the text checks below always pass and only
            // _canPost decides whether anything happens.
            var entry = new Entry();
            entry.Text = "1";
            entry.BindingContext = order;
            if (entry != null && entry.Text != null && entry.Text != "" && entry.Text != "0" && _canPost)
            {
                var containerView = entry.BindingContext as OrderItemPlanning_2;
                containerView.ContainerView.IsVisible = false;

                // ProductType 1 sets Bottle and 2 sets Tank to 1 only when the amount is still 0;
                // an existing amount is kept.
                if (order.ProductType == 1)
                    order.Bottle = order.Bottle == 0 ? 1 : order.Bottle;
                if (order.ProductType == 2)
                    order.Tank = order.Tank == 0 ? 1 : order.Tank;

                var returnCommandsEntryObject = new Entry();

                if (lvOrders.ItemsSource != null)
                {
                    // Rows sharing this order's PlanningDetailID are found in the list, and the
                    // last match's OrderDeliverySwitchCartCommand ends up on the local Entry.
                    var returnCommand = ((IEnumerable<OrderItemPlanning_2>)lvOrders.ItemsSource).Where(w => w.PlanningDetailID == order.PlanningDetailID);


                    foreach (var cmd in returnCommand)
                    {
                        returnCommandsEntryObject.ReturnCommand = cmd.OrderDeliverySwitchCartCommand;
                    }
                }

                double DesiredHeight;
                // The row opens to 220 for a positive bottle or tank count and 175 for a positive
                // weight, and the matching container flag flips.
                switch (order.OhdProductType)
                {
                    case (int)ProdType.Bottle:
                        DesiredHeight = order.Bottle <= 0 ? 0 : 220;

                        order.ContainerViewBottles = order.ContainerViewBottles == false ? true : false;
                        break;
                    case (int)ProdType.Tank:
                        DesiredHeight = order.Tank <= 0 ? 0 : 220;

                        order.ContainerViewTanks = order.ContainerViewTanks == false ? true : false;
                        break;
                    case (int)ProdType.Weight:
                        DesiredHeight = order.Weight <= 0 ? 0 : 175;

                        order.ContainerViewWeights = order.ContainerViewWeights == false ? true : false;
                        break;
                    default:
                        DesiredHeight = 0;
                        break;
                }

                order.RowHeight = DesiredHeight;
                order.RowHeightOrder = DesiredHeight;
                b2 = true;

                // This page itself, not the clicked button, is passed as the sender to
                // ExpandCollapseRows.
                var parentView = ((Xamarin.Forms.Grid)this.Parent).Parent;
                ((TodaysOrderView)parentView).ExpandCollapseRows(this);
            }
        }


        /// <summary>
        /// Overrides the back button and blocks it
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the hardware back button does not
            // leave this page.
            return true;
        }
		
		private TodaysOrderView tab = null;

        /// <summary>
        /// Row template with the approve button, colored by the truck quantity status
        /// </summary>
        private sealed partial class ApproveButtonTemplate
        {
            /// <summary>
            /// A Grid is built holding a single approve button, and a fresh name scope registers
            /// the button as "btnApprove" so it can be found by name.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var btnApprove = new RadButton
                {
                    StyleId = "btnApprove",
                    Padding = new Thickness(5),
                    HeightRequest = 35,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.White
                };

                var nameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(grid, nameScope);
                ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("btnApprove", btnApprove);

                // The row's background follows TruckQtyStatus through the converter, while the
                // button keeps its own background.
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

                btnApprove.SetBinding(VisualElement.IsEnabledProperty, new Binding("ApproveBackgroundColor"));
                btnApprove.SetBinding(Button.TextProperty, new Binding("ApproveText"));
                btnApprove.SetValue(RadButton.VerticalContentAlignmentProperty, TextAlignment.Center);
                btnApprove.SetValue(RadButton.HorizontalContentAlignmentProperty, TextAlignment.Center);
                btnApprove.SetValue(RadButton.BorderThicknessProperty, new Thickness(2));
                btnApprove.SetValue(Button.CornerRadiusProperty, 6);

                // The green color is used only when the resource is found and is a Color;
                // otherwise the button keeps its default background.
                if (FindResource("GreenColorBtn") is Color greenColor)
                    btnApprove.BackgroundColor = greenColor;

                // The command comes from the BindingContext of the element named "listView",
                // looked up once when the template loads.
                btnApprove.SetBinding(Button.CommandProperty,
                    new Binding("BindingContext.ApproveCommand", source: FindElementByName("listView")));
                // The path "." with the button as source makes the button itself the command
                // parameter.
                btnApprove.SetBinding(Button.CommandParameterProperty, new Binding(".", source: btnApprove));

                grid.Children.Add(btnApprove);
                return grid;
            }

            /// <summary>
            /// parentValues is searched in order and the first name scope holding the name wins;
            /// null comes back when parentValues is null or nothing matches.
            /// </summary>
            private object FindElementByName(string name)
            {
                if (parentValues == null)
                    return null;

                foreach (var value in parentValues)
                {
                    if (value is BindableObject bindable)
                    {
                        var scope = Xamarin.Forms.Internals.NameScope.GetNameScope(bindable);
                        var found = scope?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }

                return null;
            }

            /// <summary>
            /// Resources are searched on each parent VisualElement first, then on the application,
            /// so a parent's entry overrides an application one with the same key.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var value in parentValues)
                    {
                        if (value is VisualElement element && element.Resources != null &&
                            element.Resources.TryGetValue(key, out var resource))
                            return resource;
                    }
                }

                if (Application.Current?.Resources != null &&
                    Application.Current.Resources.TryGetValue(key, out var appResource))
                    return appResource;

                return null;
            }
        }

        /// <summary>
        /// List row template showing the sales tax text
        /// </summary>
        private sealed class SalesTaxTemplate
        {
            /// <summary>
            /// Each row is a ViewCell with a padded StackLayout holding one label bound to
            /// SalesTaxDisplay.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding("SalesTaxDisplay"));

                var stackLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5),
                    VerticalOptions = LayoutOptions.Center
                };
                stackLayout.Children.Add(label);

                return new ViewCell
                {
                    View = stackLayout
                };
            }
        }
    }
	
	
}
