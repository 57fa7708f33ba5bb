/*
 * A horizontal minus, entry and plus control edits an order item's unit quantity as text in a
 * two-way bindable Text property. Unlike a case stepper, it needs no view model. Taps and leaving
 * the entry take the item from the sender's binding context. They run the text through this
 * class's CheckCaseandUnitQtyInventory and CheckAllocationQty, which read the local inventory,
 * client option and allocation stores. Each change then sets the unit total to quantity times
 * UnitPrice, rounded to cents, and the item total to unit plus case total, and marks the item for
 * saving.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public class CustomStepperNewOrderUnit : StackLayout
    {
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        event EventHandler onValueChangedEvent;
        public event EventHandler OnValueChanged
        {
            add
            {
                onValueChangedEvent = null;
                onValueChangedEvent = value;
            }
            remove
            {
                onValueChangedEvent = null;
            }
        }

        public CustomStepperNewOrderUnit()
        {
            try
            {
                PlusBtn = new Image { Source = Application.Current.Resources["plus"].ToString(), WidthRequest = 25, HeightRequest = 25, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
                MinusBtn = new Image { Source = Application.Current.Resources["minus"].ToString(), WidthRequest = 25, HeightRequest = 25, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
                switch (Device.RuntimePlatform)
                {
                    case Device.UWP:
                        PlusBtn.BackgroundColor = Color.Transparent;
                        MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                    case Device.Android:
                        PlusBtn.BackgroundColor = Color.Transparent;
                        MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                    case Device.iOS:
                        PlusBtn.BackgroundColor = Color.Transparent;
                        MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                }
                Orientation = StackOrientation.Horizontal;
                Margin = new Thickness(0);
                Padding = new Thickness(1);
                TapGestureRecognizer plustapGestureRecognizer = new TapGestureRecognizer();
                plustapGestureRecognizer.Tapped += PlusBtn_Clicked;
                PlusBtn.GestureRecognizers.Add(plustapGestureRecognizer);
                TapGestureRecognizer minustapGestureRecognizer = new TapGestureRecognizer();
                minustapGestureRecognizer.Tapped += MinusBtn_Clicked;
                MinusBtn.GestureRecognizers.Add(minustapGestureRecognizer);
                // Width and MaxLength here differ from the case stepper's entry; the other
                // settings match.
                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    WidthRequest = 90,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 1000,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                };
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, null, null, null, this));
                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;

                Children.Add(MinusBtn);
                Children.Add(WhiteBGEntry);
                Children.Add(PlusBtn);
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mCustomStepperNewOrderUnit);
            }
        }

        /// <summary>
        /// Clears a zero quantity on focus; Entry_Unfocused turns the resulting empty entry back
        /// into "0.00".
        /// </summary>
        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                if ((((WhiteBGEntry)sender).BindingContext is OrderGuideItem))
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Text == " 0.00" || Text == "0.00")
                        {
                            Text = string.Empty;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mNUWhiteBGEntry_Focused);
            }
        }

        /// <summary>
        /// Commits a typed unit quantity. The cast to WhiteBGEntry holds because only the entry's
        /// Unfocused event is wired here.
        /// </summary>
        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var data = ((WhiteBGEntry)sender).BindingContext as OrderGuideItem;
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Convert.ToDouble(Text) > 0.99)
                        {
                            var value = Convert.ToDouble(Text);
                            Text = string.Format("{0:0.00}", value);
                            Text = CheckCaseandUnitQtyInventory(Text, data);
                            Text = CheckAllocationQty(Text, data);
                            data.TotalPriceUnit = Math.Round(Convert.ToDouble(Text) * data.UnitPrice, 2);
                            data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                            data.IsSave = true;
                        }
                        else
                        {
                            var value = Convert.ToDouble(Text);
                            Text = string.Format("{0:0.00}", value);
                            Text = CheckCaseandUnitQtyInventory(Text, data);
                            Text = CheckAllocationQty(Text, data);
                            data.TotalPriceUnit = Math.Round(Convert.ToDouble(Text) * data.UnitPrice, 2);
                            data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                            data.IsSave = true;
                        }
                    }
                    else
                    {
                        // An empty entry becomes "0.00" with a zero unit total, without running
                        // either stock check.
                        double value = 0;
                        Text = string.Format("{0:0.00}", value);
                        data.TotalPriceUnit = Math.Round(value * data.UnitPrice, 2);
                        data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                        data.IsSave = true;
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mNUEntry_Unfocused);
            }
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // This handler has no old/new guard, so every text change, including the
                // write-back through the binding, passes through ValidateNumber.
                Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mNUEntry_TextChanged);
            }
        }

        /// <summary>
        /// Lowers the unit quantity by one increment, stopping at 0. Quantities of 0.99 or less are
        /// left unchanged and unpriced.
        /// </summary>
        private void MinusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var data = ((View)sender).BindingContext as OrderGuideItem;
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Convert.ToDouble(Text) > 0.99)
                        {
                            var value = Convert.ToDouble(Text);
                            if (value >= Radius360XGlobal.QtyIncrement)
                            { value -= Radius360XGlobal.QtyIncrement; }
                            else
                            { value = 0; }
                            Text = string.Format("{0:0.00}", value);
                            Text = CheckCaseandUnitQtyInventory(Text, data);
                            Text = CheckAllocationQty(Text, data);                            
                            data.TotalPriceUnit = Math.Round(Convert.ToDouble(Text) * data.UnitPrice, 2);
                            data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                            data.IsSave = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mNUMinusBtn_Clicked);
            }
        }

        /// <summary>
        /// Raises the unit quantity by one increment. An empty entry starts from zero and skips the
        /// stock checks.
        /// </summary>
        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var data = ((View)sender).BindingContext as OrderGuideItem;
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var value = Convert.ToDouble(Text);
                        value += Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", value);
                        Text = CheckCaseandUnitQtyInventory(Text, data);
                        Text = CheckAllocationQty(Text, data);
                    }
                    else
                    {
                        var value = Convert.ToDouble(0);
                        value += Radius360XGlobal.QtyIncrement; ;
                        Text = string.Format("{0:0.00}", value);
                    }
                    // Example: "2.00" units at a UnitPrice of 1.235 give 2.47. The case total
                    // already on the item is then added.
                    data.TotalPriceUnit = Math.Round(Convert.ToDouble(Text) * data.UnitPrice, 2);
                    data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                    data.IsSave = true;
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mNUPlusBtn_Clicked);
            }
        }

        /// <summary>
        /// Both checks compare the item's CaseQty plus UnitQty, not dText, against stock. dText is
        /// returned unchanged unless a cap applies.
        /// </summary>
        public string CheckCaseandUnitQtyInventory(string dText, OrderGuideItem model)
        {
            try
            {
                var model1 = MainDefinitions.AccountInventoryDB.GetItemsFromIdOfField("ProductId", model.ProductId);
                var ClientOptionModel = MainDefinitions.ClientOptionDB.GetItems();
                // Nothing is checked unless at least one client option exists and the product has
                // an inventory row.
                if (ClientOptionModel != null && ClientOptionModel.Count() > 0)
                {
                    var accountInventory = model1?.FirstOrDefault();
                    if (accountInventory != null)
                    {
                        // Available stock is on hand minus on sales order. It is null when either
                        // value is null, and a comparison with null is false, so the check is
                        // skipped.
                        double? AvalibleQty = accountInventory?.QtyOnHand - accountInventory?.QtyOnSalesOrder;

                        // Example: 10 on hand and 4 on sales order leave 6. With 2 cases and 7
                        // units the total of 9 exceeds 6, so the option lookup runs.
                        if ((model.CaseQty + model.UnitQty) > AvalibleQty && AvalibleQty != null)
                        {
                            var SClientOptionModel = ClientOptionModel.Where(x => x.OptionEnum == Radius360XGlobal.ClientOptionEnum.INVENTORYQTYATERT.ToString() && x.Status == 1);
                            if (SClientOptionModel != null && SClientOptionModel.Count() > 0)
                            {
                                var sSlientOption = SClientOptionModel.FirstOrDefault();
                                // The alert is queued on the main thread and not awaited, so the
                                // cap below applies before the user dismisses it.
                                Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert("Alert", sSlientOption.Message, "Ok"));
                                // With AdditionalStatus 1, the example caps UnitQty at max(0, 6 -
                                // 2) = 4 and returns "4.00"; any other status only alerts.
                                if (sSlientOption.AdditionalStatus == 1)
                                {
                                    // Availability below 1, including a negative value when more
                                    // is on sales orders than on hand, counts as 0.
                                    AvalibleQty = AvalibleQty < 1 ? 0 : AvalibleQty;
                                    // The cap goes into UnitQty as the stock left after the case
                                    // quantity, and the returned text reflects that cap.
                                    model.UnitQty = Math.Max(0.0, AvalibleQty.Value - model.CaseQty);
                                    dText = string.Format("{0:0.00}", model.UnitQty);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCGetSplitPrice);
            }
            return dText;
        }

        /// <summary>
        /// Only the first allocation record for the product whose start and end dates hold today's
        /// UTC date, inclusive, is used.
        /// </summary>
        public string CheckAllocationQty(string dText, OrderGuideItem orderGuideItem)
        {
            // TryParse leaves DateTime.MinValue for an unreadable date. So an unreadable start
            // counts as already started, and an unreadable end as already ended.
            var _allocation = MainDefinitions.AllocationDB.GetItemsFromIdOfField("ProductId", orderGuideItem.ProductId)?.FirstOrDefault(x =>
            { DateTime.TryParse(x.StartDate, out DateTime dtStart); DateTime.TryParse(x.EndDate, out DateTime dtEnd); return dtStart.Date <= DateTime.UtcNow.Date && dtEnd.Date >= DateTime.UtcNow.Date; });
            if (_allocation != null)
            {
                // Example: 10 allocated and 7 sold leave 3. An order of 2 cases plus 2 units, 4 in
                // all, exceeds it, so both quantities and the case total are zeroed; a total of
                // exactly 3 passes.
                var totalAllocation = _allocation.AllocatedQty - _allocation.SoldQty;
                var combinedTotal = orderGuideItem.CaseQty + orderGuideItem.UnitQty;
                if (totalAllocation < combinedTotal)
                {
                    orderGuideItem.UnitQty = 0;
                    orderGuideItem.CaseQty = 0;
                    orderGuideItem.TotalPriceCase = 0;
                    dText = string.Format("{0:0.00}", 0);

                    // The alert is queued on the main thread and names the item's Sku; the method
                    // returns "0.00" without waiting for it.
                    Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert("Alert", "You have used all allocated Qty for "+ orderGuideItem.Sku, "Ok"));
                }
            }
            return dText;
        }

        /// <summary>
        /// The default "0.00" is what WhiteBGEntry_Focused clears when the entry gains focus.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
          propertyName: nameof(Text),
          returnType: typeof(string),
          declaringType: typeof(CustomStepperNewOrderUnit),
          defaultValue: "0.00",
          defaultBindingMode: BindingMode.TwoWay);


    }
}
