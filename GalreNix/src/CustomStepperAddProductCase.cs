/*
 * Implements a case-quantity stepper for a ProductMod: a minus image, a numeric entry and a plus
 * image in a row, with the entry's text bound both ways to Text. Taps add or remove
 * Radius360XGlobal.QtyIncrement, and leaving the entry reformats the typed value. When the text
 * was non-empty, the new text then goes through the inventory check and after it the allocation
 * check, and each may overwrite it with a capped or zero quantity and queue an alert. Before those
 * checks, the handlers copy the customer id from the NewOrderViewModel found four parents up into
 * the item, for the allocation lookup.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomStepperAddProductCase : StackLayout
    {
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;
      

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The default "0.00" matches the strings the focus handler clears.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(CustomStepperAddProductCase),
                "0.00", BindingMode.TwoWay, propertyChanged: (byndable, oldvalue, newvalue) => { });
        public CustomStepperAddProductCase()
        {
            try
            {

           

            // Image sources are read from application resources under "plus" and "minus"; a
            // missing key throws, and the catch logs it before any child has been added.
            PlusBtn = new Image
            {
                Source = Application.Current.Resources["plus"].ToString(),
                WidthRequest = 25.0,
                HeightRequest = 25.0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            MinusBtn = new Image
            {
                Source = Application.Current.Resources["minus"].ToString(),
                WidthRequest = 25.0,
                HeightRequest = 25.0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                case Device.UWP:

                    PlusBtn.BackgroundColor =  Color.Transparent;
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
            // Images raise no click events, so each gets its own tap recognizer that feeds the
            // plus or minus handler.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += PlusBtn_Clicked;
            PlusBtn.GestureRecognizers.Add(tapGestureRecognizer);
            var tapGestureRecognizer2 = new TapGestureRecognizer();
            tapGestureRecognizer2.Tapped += MinusBtn_Clicked;
            MinusBtn.GestureRecognizers.Add(tapGestureRecognizer2);

            WhiteBGEntry = new WhiteBGEntry
            {
                PlaceholderColor = Color.Gray,
                Keyboard = Keyboard.Numeric,
                WidthRequest = 80,
                BackgroundColor = Color.FromHex("#3FFF"),
                MaxLength = 15,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End
            };
           
            WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, null, null, null, this));
            WhiteBGEntry.TextChanged += Entry_TextChanged;
            WhiteBGEntry.Unfocused += Entry_Unfocused;

                WhiteBGEntry.Focused += WhiteBGEntry_Focused;
            // The adding order sets the left-to-right layout: minus, entry, plus.
            Children.Add(MinusBtn);
            Children.Add(WhiteBGEntry);
            Children.Add(PlusBtn);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mCustomStepperNewOrderCase);
            }
        }

        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var entry = sender as WhiteBGEntry;
                // Clearing happens only for a ProductMod context, so typing starts in an empty box
                // instead of after "0.00".
                if (entry.BindingContext is ProductMod x)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if(Text == " 0.00" || Text == "0.00")
                        {
                            Text = string.Empty;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCWhiteBGEntry_Focused);
            }



        }

        /// <summary>
        /// Holds at most one handler: adding replaces whatever was stored, and removing clears the
        /// field whichever handler is passed.
        /// </summary>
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
        EventHandler onValueChangedEvent;
        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                // Walks exactly four parents up to reach the NewOrderViewModel; with a different
                // nesting, vm is null, so when an item is bound the next access throws and the
                // catch logs it, leaving Text as typed.
                var vm = (sender as View).Parent.Parent.Parent.Parent.BindingContext as NewOrderViewModel;
                var item = (((sender as WhiteBGEntry).BindingContext)) as ProductMod;
                if (item != null)
                {
                    item.CustomerId = vm.SalesCallsQueriedStops.CustomerId;
                    if (!string.IsNullOrEmpty(Text))
                    {
                        double val = 0;
                        // Inventory runs before allocation, so the allocation check sees any
                        // quantity the inventory cap has already written into the model.
                        Text = CheckCaseandUnitQtyInventory(Text, item);
                        Text = CheckAllocationQty(Text, item);
                        // TryParse leaves val at 0 for unparseable text, so whatever the checks
                        // returned is shown with two decimals, and junk becomes "0.00".
                        double.TryParse(Text, out val);
                        if (val > 0.99)
                        {
                            Text = string.Format("{0:0.00}", val);

                        }
                        else
                        {
                            Text = string.Format("{0:0.00}", val);
                        }
                    }
                    else
                    {
                        double val = 0;
                        Text = string.Format("{0:0.00}", val);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCEntry_Unfocused);
            }
        }

        /// <summary>
        /// Adjusts the model's price once the quantity passed as dText exceeds the package's
        /// SplitQty: "+" adds SplitPrice, "-" subtracts it, "*" multiplies by it, and any other
        /// symbol keeps the price. For example, Price 20, SplitPrice 1.5, symbol "+" and SplitQty 5
        /// give 21.5 for a dText of 6 and 20 for a dText of 5. Any exception during the product or
        /// package lookup is logged, and 0 is returned.
        /// </summary>
        public double GetSplitPrice(double dText, ProductMod model)
        {
            try
            {
                var product = MainDefinitions.ProductDB.GetItem(model.Id);
                var package = MainDefinitions.PackagesDB.GetItem(product.InventoryPackageId);
                double splitQty = 0.00;
                var symbol = package.SplitSymbol;
                splitQty = package.SplitPrice;
                double price = Convert.ToDouble(model.Price);

                if (dText > package.SplitQty)
                {
                    switch (symbol)
                    {
                        
                        case "+":
                            price = Convert.ToDouble(model.Price);
                            price = price + splitQty;
                            break;
                        case "-":
                            price = Convert.ToDouble(model.Price);
                            price = price - splitQty;
                            break;
                        case "*":
                            price = Convert.ToDouble(model.Price);
                            price = price * splitQty;
                            break;
                        default:
                            price = Convert.ToDouble(model.Price);
                            break;
                    }
                    return price;
                }
                else
                {
                    return price;
                }
                
            }
            catch(Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCGetSplitPrice);
            }
            return 0;
        }

        /// <summary>
        /// Acts only when an active (Status 1) client option with the INVENTORYQTYATERT enum
        /// exists, and compares the model's Quantity, not the dText argument, with AvailableQty.
        /// The alert is queued on the main thread and does not block, and the quantity is capped
        /// only when the option's AdditionalStatus is 1. Quantity 12 with AvailableQty 8 gives
        /// Quantity 8 and "8.00"; AvailableQty -3 sets Quantity to -3 but returns "0.00". Otherwise
        /// dText comes back unchanged.
        /// </summary>
        public string CheckCaseandUnitQtyInventory(string dText, ProductMod model)
        {
            try
            {
                var option = MainDefinitions.ClientOptionDB.GetItems().Where(x => x.OptionEnum == Radius360XGlobal.
                     ClientOptionEnum.INVENTORYQTYATERT.ToString() && x.Status == 1).FirstOrDefault();
                if (option != null)
                {
                    if (model.Quantity > model.AvailableQty)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Application.Current.MainPage.DisplayAlert("Alert", (option.Message + " " + model.Sku), "Ok");
                        });
                        if (option.AdditionalStatus == 1)
                        {
                            model.Quantity = model.AvailableQty;
                            if (model.AvailableQty < 0)
                            {
                                dText = string.Format("{0:0.00}", 0.00);
                            }
                            else
                            {
                                model.Quantity = model.AvailableQty;
                                dText = string.Format("{0:0.00}", model.Quantity);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCGetSplitPrice);
            }
            return dText;
        }
        /// <summary>
        /// Finds the first allocation for the product that is live today, then fetches the concrete
        /// record: by customer when that allocation names a real customer id, otherwise by the
        /// current territory. The nested record is also limited to allocations live today.
        /// </summary>
        public string CheckAllocationQty(string dText, ProductMod orderGuideItem)
        {
            // Both dates must be present and include today's UTC date; Convert.ToDateTime throws
            // on an unparseable date, and this method has no catch, so the calling handler's catch
            // logs it after the inventory check has already set Text.
            bool LiveToday(Allocation x) => !string.IsNullOrEmpty(x.StartDate) && Convert.ToDateTime(x.StartDate).Date <= DateTime.UtcNow.Date
                && !string.IsNullOrEmpty(x.EndDate) && Convert.ToDateTime(x.EndDate).Date >= DateTime.UtcNow.Date;
            Allocation allocation = new Allocation();
            var allocationWithCustomerId = MainDefinitions.AllocationDB.GetItemsFromIdOfField("ProductId", orderGuideItem.Id)?.Where(LiveToday).FirstOrDefault();
            allocation = allocationWithCustomerId;

            if (allocation != null)
            {
                if (!string.IsNullOrEmpty(allocation.CustomerId) && !allocation.CustomerId.Contains("00000000-0000-0000-0000-000000000000"))
                {
                    allocation = MainDefinitions.AllocationDB.GetItemsFromIdOfTwoField("ProductId", orderGuideItem.Id, "CustomerId", orderGuideItem.CustomerId)?.Where(LiveToday).FirstOrDefault();
                }
                else
                {
                    allocation = MainDefinitions.AllocationDB.GetItemsFromIdOfTwoField("ProductId", orderGuideItem.Id, "TerritoryId", Radius360XGlobal.GetTerryToryId())?.Where(LiveToday).FirstOrDefault();
                }
            }
            // A null result from either lookup is passed through and leaves dText unchanged.
            dText = CheckAllocateQty(dText, orderGuideItem, allocation);
            return dText;
        }
        /// <summary>
        /// Dates are parsed again with TryParse, where a failed parse yields DateTime.MinValue, so
        /// an unparseable end date fails the range test and the text is returned as is.
        /// </summary>
        private static string CheckAllocateQty(string dText, ProductMod orderGuideItem, Allocation allocation)
        {
            if (allocation != null && !string.IsNullOrEmpty(allocation.Id))
            {
                DateTime.TryParse(allocation.StartDate, out DateTime startDate);

                DateTime.TryParse(allocation.EndDate, out DateTime endDate);

                if (startDate.Date <= DateTime.UtcNow.Date)
                {
                    if (endDate.Date >= DateTime.UtcNow.Date)
                    {
                        // The remaining allocation must cover the whole quantity, or the quantity
                        // is zeroed rather than capped: AllocatedQty 10 and SoldQty 7 leave 3, so
                        // a Quantity of 3 passes, while 5 becomes 0 with "0.00" and an alert.
                        var pendingQty = allocation.AllocatedQty - allocation.SoldQty;
                        var qty = orderGuideItem.Quantity;
                        if (!(pendingQty >= qty))
                        {
                            orderGuideItem.Quantity = 0;
                            dText = string.Format("{0:0.00}", 0);
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await Application.Current.MainPage.DisplayAlert("Alert", "You have used all allocated Qty for " + orderGuideItem.Sku, "Ok");
                            });
                        }
                    }
                }
            }
            return dText;
        }
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The guard skips events whose text did not change, which stops the loop in which
                // writing Text back to the bound entry raises this event again.
                if (e != null && e.NewTextValue != e.OldTextValue)
                {
                    Text = Radius360XGlobal.ValidateNumber(e);
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCEntry_TextChanged);
            }
        }

        private void MinusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var vm = (sender as View).Parent.Parent.Parent.Parent.BindingContext as NewOrderViewModel;
                var item = ((sender as View).BindingContext) as ProductMod;

                if (item != null)
                {
                    item.CustomerId = vm.SalesCallsQueriedStops.CustomerId;
                    if (!string.IsNullOrEmpty(Text) && Convert.ToDouble(Text) > 0.99)
                    {
                        var val = Convert.ToDouble(Text);
                        // A value smaller than the increment drops to 0 instead of going negative.
                        if (val >= Radius360XGlobal.QtyIncrement)
                        {
                            val -= Radius360XGlobal.QtyIncrement;
                        }
                        else
                        {
                            val = 0;
                        }
                        Text = string.Format("{0:0.00}", val);
                        Text = CheckCaseandUnitQtyInventory(Text, item);
                        Text = CheckAllocationQty(Text, item);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCMinusBtn_Clicked);
            }
        }

        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var vm = (sender as View).Parent.Parent.Parent.Parent.BindingContext as NewOrderViewModel;
                var item = ((sender as View).BindingContext) as ProductMod;
                if (item != null)
                {
                    item.CustomerId = vm.SalesCallsQueriedStops.CustomerId;
                    // Empty text counts as 0, so one tap shows the increment itself; that branch
                    // skips the inventory and allocation checks.
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var val = Convert.ToDouble(Text);
                        val += Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", val);
                        Text = CheckCaseandUnitQtyInventory(Text, item);
                        Text = CheckAllocationQty(Text, item);
                    }
                    else
                    {
                        var val = Convert.ToDouble(0);
                        val += Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", val);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCPlusBtn_Clicked);
            }
        }
    }
}
