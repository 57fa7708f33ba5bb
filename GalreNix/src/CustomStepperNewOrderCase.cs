/*
 * A horizontal minus, entry and plus control edits an order item's case quantity, held as text in
 * the two-way bindable Text property, and reprices the item after every change. Taps and leaving
 * the entry take the item from the sender's binding context. They take the order view model from
 * the binding context four parents up, or through AddToCartBind when that fails or is flagged as a
 * cart view. Each change runs the quantity through the view model's inventory and allocation
 * checks. It then sets split price, discount, case total, and item total as unit plus case total,
 * marks the item for saving, and has the view model recompute.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public class CustomStepperNewOrderCase : StackLayout
    { 
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;

        /// <summary>
        /// Quantity as text, stored in TextProperty with default "0.00". Handlers write it back
        /// with two decimals, so "3" becomes "3.00".
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        event EventHandler onValueChangedEvent;
        /// <summary>
        /// Adding a handler replaces any earlier one, so at most one is held. Removing clears it
        /// whichever handler is passed.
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

        public CustomStepperNewOrderCase()
        {
            try
            {
                // Indexing Resources throws when a key is missing. The catch below then logs it
                // and leaves the control partly built.
                PlusBtn = new Image { Source = Application.Current.Resources["plus"].ToString(), WidthRequest = 25, HeightRequest = 25, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
                MinusBtn = new Image { Source = Application.Current.Resources["minus"].ToString(), WidthRequest = 25, HeightRequest = 25, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
                // Only the three listed platforms get a transparent image background; any other
                // platform keeps the default.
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
                // Image has no click event, so each image gets its own tap recognizer wired to the
                // matching handler.
                TapGestureRecognizer plustapGestureRecognizer = new TapGestureRecognizer();
                plustapGestureRecognizer.Tapped += PlusBtn_Clicked;
                PlusBtn.GestureRecognizers.Add(plustapGestureRecognizer);
                TapGestureRecognizer minustapGestureRecognizer = new TapGestureRecognizer();
                minustapGestureRecognizer.Tapped += MinusBtn_Clicked;
                MinusBtn.GestureRecognizers.Add(minustapGestureRecognizer);
                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    WidthRequest = 80,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 15,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                };
                // The binding's source is this control, so writes to Text from the handlers show
                // in the entry, and typing updates Text.
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, null, null, null, this));
                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;

                // Adding order sets the visual order: minus on the left, entry in the middle, plus
                // on the right.
                Children.Add(MinusBtn);
                Children.Add(WhiteBGEntry);
                Children.Add(PlusBtn);

            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mCustomStepperNewOrderCase);
            }
        }

        /// <summary>
        /// Clears a zero quantity when the entry gains focus so the user types over it.
        /// Entry_Unfocused turns an empty entry back into "0.00".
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
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCWhiteBGEntry_Focused);
            }
        }

        /// <summary>
        /// Commits a typed case quantity: it checks, formats and prices the quantity, then updates
        /// the cart list or recomputes the order.
        /// </summary>
        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                NewOrderViewModel model = null;
                // The chain expects the view model's element four parents above the entry. A
                // shorter tree throws, and the catch below logs it.
                model = (((Element)((View)sender).Parent.Parent.Parent.Parent)).BindingContext as NewOrderViewModel;
                var data = (((View)sender).BindingContext) as OrderGuideItem;
                // AddToCartBind may also replace data with the cart's product detail, through its
                // ref parameter.
                if (model == null || (model != null && model.IsAddToCardViewModel))
                {
                    model = AddToCartBind(sender, ref data);
                }
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        double value = 0;
                        // The inventory check runs first and the allocation check second; each may
                        // rewrite Text before it is parsed.
                        Text = model.CheckCaseandUnitQtyInventory(Text, data);
                        Text = model.CheckAllocationQty(Text, data);
                        // TryParse leaves value at 0 for text it cannot read, so such text is
                        // priced as a zero quantity.
                        double.TryParse(Text, out value);
                        // Both branches do the same steps. For example, "2.5" becomes "2.50" and
                        // is priced at 2.5 cases.
                        if (value > 0.99)
                        {
                            Text = string.Format("{0:0.00}", value);
                            data.Price = data.GetSplitPrice(value, data);
                            model.GetDiscount(data);
                            // Example: 3 cases at a DiscountedRate of 4.333 give 12.999, which
                            // rounds to 13.00. TotalPrice then adds the unit total kept on the
                            // same item.
                            data.TotalPriceCase = Math.Round(value * data.DiscountedRate, 2);
                            data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                            data.IsSave = true;
                        }
                        else
                        {
                            Text = string.Format("{0:0.00}", value);
                            data.Price = data.GetSplitPrice(value, data);
                            model.GetDiscount(data);
                            data.TotalPriceCase = Math.Round(value * data.DiscountedRate, 2);
                            data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                            data.IsSave = true;
                        }
                    }
                    else
                    {
                        // An emptied entry is reset to 0.00 and repriced like any zero quantity.
                        double value = 0;
                        Text = string.Format("{0:0.00}", value);
                        data.Price = data.GetSplitPrice(value, data);
                        model.GetDiscount(data);
                        data.TotalPriceCase = Math.Round(value * data.DiscountedRate, 2);
                        data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                        data.IsSave = true;
                    }

                    // A cart view model refreshes its dragable list; any other model, including
                    // one flagged as cart but of another type, runs Calculations.
                    if ((model.IsAddToCardViewModel))
                    {
                        var addToCardModel = model as AddtoCartViewModel;
                        if (addToCardModel != null)
                        {
                            addToCardModel.UpdateDragableList(data);
                        }
                        else
                        {
                            model.Calculations();
                        }
                    }
                    else
                    {
                        model.Calculations();
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCEntry_Unfocused);
            }
        }

        /// <summary>
        /// Writing Text back updates the entry through the binding and can raise TextChanged again.
        /// The old/new comparison skips events where nothing changed.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (e != null && e.NewTextValue != e.OldTextValue)
                {
                    Text = Radius360XGlobal.ValidateNumber(e);
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCEntry_TextChanged);
            }
        }

        /// <summary>
        /// Lowers the case quantity by one increment. Quantities of 0.99 or less are left as they
        /// are, but the list update or recompute still runs.
        /// </summary>
        private void MinusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                NewOrderViewModel model = null;
                model = (((Element)((View)sender).Parent.Parent.Parent.Parent)).BindingContext as NewOrderViewModel;
                var data = (((View)sender).BindingContext) as OrderGuideItem;
                if (model == null || (model != null && model.IsAddToCardViewModel))
                {
                    model = AddToCartBind(sender, ref data);
                }
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Convert.ToDouble(Text) > 0.99)
                        {
                            var value = Convert.ToDouble(Text);
                            // With an increment of 1, "2.50" becomes "1.50". A value smaller than
                            // the increment drops to 0 instead of going negative.
                            if (value >= Radius360XGlobal.QtyIncrement)
                            { value -= Radius360XGlobal.QtyIncrement; }
                            else
                            { value = 0; }
                            Text = string.Format("{0:0.00}", value);
                            Text = model.CheckCaseandUnitQtyInventory(Text, data);
                            Text = model.CheckAllocationQty(Text, data);


                            // The split price and the case total below both use Text after the
                            // stock checks.
                            data.Price = data.GetSplitPrice(Convert.ToDouble(Text), data);
                            model.GetDiscount(data);
                            data.TotalPriceCase = Math.Round(Convert.ToDouble(Text) * data.DiscountedRate, 2);
                            data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                            data.IsSave = true;
                        }

                        if ((model.IsAddToCardViewModel))
                        {
                            var addToCardModel = model as AddtoCartViewModel;
                            if (addToCardModel != null)
                            {
                                addToCardModel.UpdateDragableList(data);
                            }
                            else
                            {
                                model.Calculations();
                            }
                        }
                        else
                        {
                            model.Calculations();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCMinusBtn_Clicked);
            }
        }

        /// <summary>
        /// Raises the case quantity by one increment. An empty entry counts as zero, so the first
        /// tap gives exactly one increment.
        /// </summary>
        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                NewOrderViewModel model = null;
                model = (((Element)((View)sender).Parent.Parent.Parent.Parent)).BindingContext as NewOrderViewModel;
                var data = (((View)sender).BindingContext) as OrderGuideItem;
                if (model == null || (model != null && model.IsAddToCardViewModel))
                {
                    model = AddToCartBind(sender, ref data);
                }
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var value = Convert.ToDouble(Text);
                        value += Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", value);
                        Text = model.CheckCaseandUnitQtyInventory(Text, data);
                        Text = model.CheckAllocationQty(Text, data);
                        data.Price = data.GetSplitPrice(Convert.ToDouble(Text), data);
                        model.GetDiscount(data);
                    }
                    else
                    {
                        // This path skips the inventory and allocation checks and prices the bare
                        // increment.
                        var value = Convert.ToDouble(0);
                        value += Radius360XGlobal.QtyIncrement; ;
                        Text = string.Format("{0:0.00}", value);
                        data.Price = data.GetSplitPrice(value, data);
                        model.GetDiscount(data);
                    }
                    // The case total is computed after both branches, from the final Text.
                    data.TotalPriceCase = Math.Round(Convert.ToDouble(Text) * data.DiscountedRate, 2);
                    data.TotalPrice = (data.TotalPriceUnit) + (data.TotalPriceCase);
                    data.IsSave = true;
                    if ((model.IsAddToCardViewModel))
                    {
                        var addToCardModel = model as AddtoCartViewModel;
                        if (addToCardModel != null)
                        {
                            addToCardModel.UpdateDragableList(data);
                        }
                        else
                        {
                            model.Calculations();
                        }
                    }
                    else
                    {
                        model.Calculations();
                    }
                }
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCPlusBtn_Clicked);
            }
        }

        /// <summary>
        /// Looks for the cart view model nine parents up, then seven. Only the seven-level match
        /// replaces the caller's item with ProductDetail, and only when that detail has a
        /// ProductId.
        /// </summary>
        private static NewOrderViewModel AddToCartBind(object sender, ref OrderGuideItem model)
        {
            AddtoCartViewModel vm = null;
            vm = (((Element)((View)sender).Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent)).BindingContext as AddtoCartViewModel;
            if (vm == null)
            {
                vm = (((Element)((View)sender).Parent.Parent.Parent.Parent.Parent.Parent.Parent)).BindingContext as AddtoCartViewModel;
                if (vm != null && vm.ProductDetail != null && !string.IsNullOrEmpty(vm.ProductDetail.ProductId))
                {
                    model = vm.ProductDetail;
                }
            }
            // Every cart path raises the save-data alert before the caller reprices.
            vm.AlertForSaveData();
            return vm;
        }

        /// <summary>
        /// Two-way by default, so a page binding to Text receives the formatted and checked
        /// quantity.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
          propertyName: nameof(Text),
          returnType: typeof(string),
          declaringType: typeof(CustomStepperNewOrderCase),
          defaultValue: "0.00",
          defaultBindingMode: BindingMode.TwoWay);


    }
}
