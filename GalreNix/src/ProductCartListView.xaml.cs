/*
 * Builds a cart page in code: a scrollable order header with notes, action buttons and customer
 * details, then the cart lines, a totals bar, and calendar and signature overlays, all bound by
 * property name to the binding context. A calendar pick is passed to
 * AddtoCartViewModel.CalendarDateSelection, so the binding context must be that type. Step
 * quantity edits write Radius360XGlobal.QtyIncrement, and the signature pad is cleared on each
 * appearance.
 */
using Plugin.Media;
using Plugin.Media.Abstractions;
using GalreNix.CustomControls;
using GalreNix.Models;
using SignaturePad.Forms;
using System;
using System.Linq;
using System.Net.Http;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace GalreNix
{
    public partial class ProductCartListView : IndigoContentPage 
    {
        /// <summary>
        /// These fields are set only by InitializeComponent, so the constructor must call it before
        /// OnAppearing uses MainSignaturePad.
        /// </summary>
        private TelerikProgressDialog progressDialogView;
        private Picker ModeofTransportPicker;
        private CustomEntry entryIncrement;
        private RadBorder NewOrderBorder;
        private CollectionView listView;
        private GridItemsLayout gridItemsLayout;
        private StackLayout stkMainSignaturePad;
        private SignaturePadView MainSignaturePad;

        #region constructors
        public ProductCartListView()
        {
            InitializeComponent();
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            PageViewModel.IPageChild = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MainSignaturePad.Clear();
        }

        #endregion

        #region Layout
        /// <summary>
        /// Main grid rows are header, a 1-unit separator, the cart lines, and a 30-unit totals bar.
        /// Both popups span all four rows and are added last, so they draw over the rest. The
        /// signature Done button passes stkMainSignaturePad as its command parameter.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = Application.Current.Resources;
            var lineColor = Color.FromRgb(225, 233, 252);

            var rootLayout = new StackLayout
            {
                Padding = (Thickness)resources["padding"],
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            progressDialogView = new TelerikProgressDialog
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            rootLayout.Children.Add(progressDialogView);

            var backNavigation = new BackNavigation
            {
                Image = (string)resources["back"]
            };
            backNavigation.SetBinding(BackNavigation.TitleTextProperty, new Binding("Title"));
            backNavigation.SetBinding(BackNavigation.CommandProperty, new Binding("BackCommand"));
            rootLayout.Children.Add(backNavigation);

            var progressLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            var progressBar = new ProgressBar
            {
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 5,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            progressBar.SetBinding(ProgressAttachedProperties.AnimatedProgressProperty, new Binding("Progress"));
            progressLayout.Children.Add(progressBar);
            rootLayout.Children.Add(progressLayout);

            var mainGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 10,
                Margin = new Thickness(3)
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Header: order details, action buttons and customer info
            var headerScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 9)
            };
            Grid.SetRow(headerScroll, 0);
            Grid.SetColumn(headerScroll, 0);

            var headerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var orderGrid = new Grid { RowSpacing = 8, ColumnSpacing = 10 };
            orderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            orderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            orderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var shipMethodLayout = new StackLayout { Spacing = 2, Orientation = StackOrientation.Horizontal };
            Grid.SetRow(shipMethodLayout, 0);
            Grid.SetColumn(shipMethodLayout, 0);
            shipMethodLayout.Children.Add(new Label
            {
                Text = "Ship Method",
                FontFamily = (string)resources["BoldFont"],
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.End
            });
            var pickerLayout = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center };
            ModeofTransportPicker = new Picker
            {
                WidthRequest = 150,
                ItemDisplayBinding = new Binding("Name"),
                Margin = new OnPlatform<Thickness>
                {
                    Android = new Thickness(0),
                    WinPhone = new Thickness(0, 10, 0, 0),
                    iOS = new Thickness(0)
                }
            };
            ModeofTransportPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("ShipMethods"));
            ModeofTransportPicker.SetBinding(Picker.SelectedItemProperty, new Binding("ShipMethod"));
            pickerLayout.Children.Add(ModeofTransportPicker);
            shipMethodLayout.Children.Add(pickerLayout);
            orderGrid.Children.Add(shipMethodLayout);

            var shipDateLayout = new StackLayout { Spacing = 2, Orientation = StackOrientation.Horizontal };
            Grid.SetRow(shipDateLayout, 0);
            Grid.SetColumn(shipDateLayout, 1);
            shipDateLayout.Children.Add(new Label
            {
                Text = "Ship Date",
                FontFamily = (string)resources["BoldFont"],
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.End
            });
            var shipDateButton = new RadButton
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 0, 0),
                Style = (Style)resources["customerButtonStyle"]
            };
            shipDateButton.SetBinding(Button.TextProperty, new Binding("SelectedDate", stringFormat: " {0:MM/dd/yyyy}"));
            shipDateButton.SetBinding(Button.CommandProperty, new Binding("OpenCalendarCommand"));
            shipDateLayout.Children.Add(shipDateButton);
            orderGrid.Children.Add(shipDateLayout);

            var stepQtyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(stepQtyLayout, 0);
            Grid.SetColumn(stepQtyLayout, 2);
            stepQtyLayout.Children.Add(new Label
            {
                Text = "Step QTY",
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.End
            });
            entryIncrement = new CustomEntry
            {
                Placeholder = "Increment #",
                Keyboard = Keyboard.Numeric,
                MaxLength = 5,
                WidthRequest = 70
            };
            entryIncrement.SetBinding(Entry.TextProperty, new Binding("QtyIncrement"));
            entryIncrement.TextChanged += Entry_TextChanged;
            stepQtyLayout.Children.Add(entryIncrement);
            orderGrid.Children.Add(stepQtyLayout);

            var orderSeparator = new BoxView { BackgroundColor = lineColor, HeightRequest = 1 };
            Grid.SetRow(orderSeparator, 1);
            Grid.SetColumn(orderSeparator, 0);
            Grid.SetColumnSpan(orderSeparator, 3);
            orderGrid.Children.Add(orderSeparator);

            var poNumberEntry = new WhiteBGEntry
            {
                Placeholder = "Po Number",
                Margin = new Thickness(5, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Fill,
                FontSize = 16,
                WidthRequest = 120
            };
            Grid.SetRow(poNumberEntry, 2);
            Grid.SetColumn(poNumberEntry, 0);
            poNumberEntry.SetBinding(Entry.TextProperty, new Binding("PoNumber", BindingMode.TwoWay));
            orderGrid.Children.Add(poNumberEntry);

            var repNotesEntry = new WhiteBGEntry { Placeholder = "Rep Notes" };
            Grid.SetRow(repNotesEntry, 2);
            Grid.SetColumn(repNotesEntry, 1);
            repNotesEntry.SetBinding(Entry.TextProperty, new Binding("RepNotes"));
            orderGrid.Children.Add(repNotesEntry);

            var processNotesEntry = new WhiteBGEntry
            {
                Placeholder = "Process Notes",
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(processNotesEntry, 2);
            Grid.SetColumn(processNotesEntry, 2);
            processNotesEntry.SetBinding(Entry.TextProperty, new Binding("ProcessNotes"));
            orderGrid.Children.Add(processNotesEntry);

            headerLayout.Children.Add(orderGrid);

            var firstDivider = new BoxView { BackgroundColor = lineColor, WidthRequest = 1 };
            Grid.SetRow(firstDivider, 0);
            Grid.SetColumn(firstDivider, 3);
            headerLayout.Children.Add(firstDivider);

            var actionGrid = new Grid { Margin = new Thickness(5) };
            Grid.SetRow(actionGrid, 0);
            Grid.SetRowSpan(actionGrid, 3);
            Grid.SetColumn(actionGrid, 4);
            actionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            actionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            actionGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            actionGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            actionGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var saveButton = new Button
            {
                Style = (Style)resources["darkBlueStyle"],
                ImageSource = (ImageSource)resources["save"]
            };
            Grid.SetRow(saveButton, 0);
            Grid.SetColumn(saveButton, 0);
            saveButton.SetBinding(Button.TextProperty, new Binding("DynamicButtonProperty.Button1"));
            saveButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DynamicButtonProperty.Button1IsVisible"));
            saveButton.SetBinding(Button.CommandProperty, new Binding("SaveCommand"));
            actionGrid.Children.Add(saveButton);

            var submitButton = new Button
            {
                Style = (Style)resources["darkBlueStyle"],
                ImageSource = (ImageSource)resources["confirm"]
            };
            Grid.SetRow(submitButton, 0);
            Grid.SetColumn(submitButton, 1);
            submitButton.SetBinding(Button.TextProperty, new Binding("DynamicButtonProperty.Button7"));
            submitButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DynamicButtonProperty.Button7IsVisible"));
            submitButton.SetBinding(Button.CommandProperty, new Binding("SubmitCommand"));
            actionGrid.Children.Add(submitButton);

            var actionSeparator = new BoxView { BackgroundColor = lineColor, HeightRequest = 1 };
            Grid.SetRow(actionSeparator, 1);
            Grid.SetColumnSpan(actionSeparator, 2);
            actionGrid.Children.Add(actionSeparator);

            var viewButton = new Button
            {
                Style = (Style)resources["darkBlueStyle"],
                ImageSource = (ImageSource)resources["viewpdf"]
            };
            Grid.SetRow(viewButton, 2);
            Grid.SetColumn(viewButton, 0);
            viewButton.SetBinding(Button.TextProperty, new Binding("DynamicButtonProperty.Button8"));
            viewButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DynamicButtonProperty.Button8IsVisible"));
            viewButton.SetBinding(Button.CommandProperty, new Binding("ViewCommand"));
            actionGrid.Children.Add(viewButton);

            var signatureButton = new Button
            {
                Style = (Style)resources["darkBlueStyle"],
                ImageSource = (ImageSource)resources["signature"]
            };
            Grid.SetRow(signatureButton, 2);
            Grid.SetColumn(signatureButton, 1);
            signatureButton.SetBinding(Button.TextProperty, new Binding("DynamicButtonProperty.Button9"));
            signatureButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DynamicButtonProperty.Button9IsVisible"));
            signatureButton.SetBinding(Button.CommandProperty, new Binding("SignatureCommand"));
            actionGrid.Children.Add(signatureButton);

            headerLayout.Children.Add(actionGrid);

            var secondDivider = new BoxView { BackgroundColor = lineColor, WidthRequest = 1 };
            Grid.SetRow(secondDivider, 0);
            Grid.SetColumn(secondDivider, 5);
            headerLayout.Children.Add(secondDivider);

            NewOrderBorder = new RadBorder
            {
                BorderColor = Color.FromRgb(3, 66, 109),
                BorderThickness = new Thickness(2),
                CornerRadius = new Thickness(10, 5, 10, 5)
            };
            Grid.SetRow(NewOrderBorder, 0);
            Grid.SetColumn(NewOrderBorder, 6);

            var customerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 5)
            };
            customerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            customerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            customerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            customerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            customerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var customerValue = new Span();
            customerValue.SetBinding(Span.TextProperty, new Binding("CustomerName"));
            var customerText = new FormattedString();
            customerText.Spans.Add(new Span { Text = "Customer : " });
            customerText.Spans.Add(customerValue);
            var customerLabel = new Label { FormattedText = customerText };
            Grid.SetRow(customerLabel, 0);
            Grid.SetColumn(customerLabel, 0);
            customerGrid.Children.Add(customerLabel);

            var phoneValue = new Span();
            phoneValue.SetBinding(Span.TextProperty, new Binding("Phone"));
            var phoneText = new FormattedString();
            phoneText.Spans.Add(new Span { Text = "Phone : " });
            phoneText.Spans.Add(phoneValue);
            var phoneLabel = new Label { FormattedText = phoneText };
            Grid.SetRow(phoneLabel, 1);
            Grid.SetColumn(phoneLabel, 0);
            customerGrid.Children.Add(phoneLabel);

            var customerDivider = new BoxView { BackgroundColor = lineColor, WidthRequest = 1 };
            Grid.SetRowSpan(customerDivider, 2);
            Grid.SetColumn(customerDivider, 1);
            customerGrid.Children.Add(customerDivider);

            var billToValue = new Span();
            billToValue.SetBinding(Span.TextProperty, new Binding("BillToAddress"));
            var billToText = new FormattedString();
            billToText.Spans.Add(new Span { Text = "Bill To : " });
            billToText.Spans.Add(billToValue);
            var billToLabel = new Label { FormattedText = billToText };
            Grid.SetRow(billToLabel, 0);
            Grid.SetColumn(billToLabel, 2);
            customerGrid.Children.Add(billToLabel);

            var shipToValue = new Span();
            shipToValue.SetBinding(Span.TextProperty, new Binding("ShipToAddress"));
            var shipToText = new FormattedString();
            shipToText.Spans.Add(new Span { Text = "Ship To : " });
            shipToText.Spans.Add(shipToValue);
            var shipToLabel = new Label { FormattedText = shipToText };
            Grid.SetRow(shipToLabel, 1);
            Grid.SetColumn(shipToLabel, 2);
            customerGrid.Children.Add(shipToLabel);

            NewOrderBorder.Content = customerGrid;
            headerLayout.Children.Add(NewOrderBorder);

            headerScroll.Content = headerLayout;
            mainGrid.Children.Add(headerScroll);

            var headerSeparator = new BoxView { BackgroundColor = lineColor };
            Grid.SetRow(headerSeparator, 1);
            Grid.SetColumn(headerSeparator, 0);
            mainGrid.Children.Add(headerSeparator);

            // Cart lines
            var cartScroll = new ScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Default,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Horizontal,
                Margin = new Thickness(0, 5, 0, 0)
            };
            Grid.SetRow(cartScroll, 2);
            Grid.SetColumn(cartScroll, 0);

            listView = new CollectionView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Default,
                VerticalScrollBarVisibility = ScrollBarVisibility.Default,
                Margin = new Thickness(8),
                HorizontalOptions = LayoutOptions.Fill
            };
            listView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("CartList"));
            gridItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
            {
                Span = 1,
                HorizontalItemSpacing = 0,
                VerticalItemSpacing = 0
            };
            listView.ItemsLayout = gridItemsLayout;
            listView.ItemTemplate = new DataTemplate(new CartItemTemplate { root = this }.LoadDataTemplate);
            cartScroll.Content = listView;
            mainGrid.Children.Add(cartScroll);

            // Totals bar
            var totalsScroll = new ScrollView
            {
                HeightRequest = 30,
                Orientation = ScrollOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(totalsScroll, 3);
            Grid.SetColumn(totalsScroll, 0);

            var totalsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 35,
                Spacing = 10,
                Padding = new Thickness(3, 3, 10, 3),
                BackgroundColor = (Color)resources["blue"]
            };

            var grossValue = new Span();
            grossValue.SetBinding(Span.TextProperty, new Binding("Gross", stringFormat: "{0:C2}"));
            var grossText = new FormattedString();
            grossText.Spans.Add(new Span { Text = "Gross: " });
            grossText.Spans.Add(grossValue);
            totalsLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FormattedText = grossText
            });

            var discountValue = new Span();
            discountValue.SetBinding(Span.TextProperty, new Binding("DiscountTotal", stringFormat: " {0:C2}"));
            var discountText = new FormattedString();
            discountText.Spans.Add(new Span { Text = "Discount: " });
            discountText.Spans.Add(discountValue);
            totalsLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FormattedText = discountText
            });

            var netValue = new Span();
            netValue.SetBinding(Span.TextProperty, new Binding("NetTotal", stringFormat: " {0:C2}"));
            var netText = new FormattedString();
            netText.Spans.Add(new Span { Text = "Net: " });
            netText.Spans.Add(netValue);
            totalsLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FormattedText = netText
            });

            var stValue = new Span();
            stValue.SetBinding(Span.TextProperty, new Binding("STTotal", stringFormat: " {0:C2}"));
            var stText = new FormattedString();
            stText.Spans.Add(new Span { Text = "ST: " });
            stText.Spans.Add(stValue);
            totalsLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FormattedText = stText
            });

            var totalValue = new Span();
            totalValue.SetBinding(Span.TextProperty, new Binding("TotalOrderGuideAmount", stringFormat: " {0:C2}"));
            var totalText = new FormattedString();
            totalText.Spans.Add(new Span { Text = "Total: " });
            totalText.Spans.Add(totalValue);
            totalsLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FormattedText = totalText
            });

            totalsScroll.Content = totalsLayout;
            mainGrid.Children.Add(totalsScroll);

            // Calendar popup
            var calendarOuterFrame = new Frame { Style = (Style)resources["OutFrameStyle"] };
            Grid.SetRow(calendarOuterFrame, 0);
            Grid.SetColumn(calendarOuterFrame, 0);
            Grid.SetRowSpan(calendarOuterFrame, 4);
            calendarOuterFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOpenCalander"));

            var calendarInnerFrame = new Frame
            {
                Style = (Style)resources["InFrameStyle"],
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 300
            };

            var calendarGrid = new Grid();
            calendarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(300) });
            calendarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            calendarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(300) });

            var calendar = new RadCalendar();
            Grid.SetRow(calendar, 0);
            calendar.SetBinding(RadCalendar.MaxDateProperty, new Binding("MaximumDate"));
            calendar.SetBinding(RadCalendar.MinDateProperty, new Binding("MinimumDate"));
            calendar.SelectionChanged += RadCalendar_SelectionChanged;
            calendarGrid.Children.Add(calendar);

            var calendarButtonLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(calendarButtonLayout, 1);
            var cancelCalendarButton = new RadButton
            {
                Text = "Cancel",
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 90,
                HeightRequest = 35,
                Style = (Style)resources["darkBlueRadButtonStyle"]
            };
            cancelCalendarButton.SetBinding(Button.CommandProperty, new Binding("CancelCalanderCommand"));
            calendarButtonLayout.Children.Add(cancelCalendarButton);
            calendarGrid.Children.Add(calendarButtonLayout);

            calendarInnerFrame.Content = calendarGrid;
            calendarOuterFrame.Content = calendarInnerFrame;
            mainGrid.Children.Add(calendarOuterFrame);

            // Signature popup
            var signatureFrame = new Frame { Style = (Style)resources["OutFrameStyle"] };
            Grid.SetRow(signatureFrame, 0);
            Grid.SetColumn(signatureFrame, 0);
            Grid.SetRowSpan(signatureFrame, 4);
            signatureFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("PopupSignatureIsOpen"));

            var signatureGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 300,
                BackgroundColor = Color.White
            };
            signatureGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(200) });
            signatureGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(300) });

            stkMainSignaturePad = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            MainSignaturePad = new SignaturePadView
            {
                BackgroundColor = Color.White,
                StrokeColor = Color.Black,
                StrokeWidth = 2f,
                HeightRequest = 200
            };
            stkMainSignaturePad.Children.Add(MainSignaturePad);

            var signatureDoneButton = new RadButton
            {
                BorderThickness = new Thickness(2),
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.DarkGreen,
                TextColor = Color.White,
                WidthRequest = 100
            };
            Grid.SetRow(signatureDoneButton, 2);
            Grid.SetColumn(signatureDoneButton, 1);
            signatureDoneButton.SetBinding(Button.TextProperty, new Binding("DynamicButtonProperty.Button11"));
            signatureDoneButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DynamicButtonProperty.Button11IsVisible"));
            signatureDoneButton.SetBinding(Button.CommandProperty, new Binding("SignatureDoneCommand"));
            signatureDoneButton.SetBinding(Button.CommandParameterProperty, new Binding(".", source: stkMainSignaturePad));
            signatureDoneButton.SetValue(Button.CornerRadiusProperty, 6);
            stkMainSignaturePad.Children.Add(signatureDoneButton);

            signatureGrid.Children.Add(stkMainSignaturePad);
            signatureFrame.Content = signatureGrid;
            mainGrid.Children.Add(signatureFrame);

            rootLayout.Children.Add(mainGrid);
            Content = rootLayout;
        }
        #endregion

        #region Entry Text Changed Value 
        /// <summary>
        /// Runs on every keystroke. "12" stores 12, while "0" or unparsable non-empty text warns
        /// and stores 1 without changing the entry text.
        /// </summary>
        async void Entry_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            try
            {
                int result1 = 0;
                var result = int.TryParse(((Entry)sender).Text, out result1);
                if (result)
                {
                    if ((result1) == 0)
                    {
                        await LoginViewModel.DisplayAlertAsync("Warning", "Increment cannot be 0, Will set to 1", "OK");
                        Radius360XGlobal.QtyIncrement = 1;
                        return;
                    }
                    Radius360XGlobal.QtyIncrement = result1;
                }
                else
                {
                    // Empty text keeps the previous increment, so clearing the box to retype
                    // raises no warning.
                    if (!string.IsNullOrEmpty(((Entry)sender).Text))
                    {
                        await LoginViewModel.DisplayAlertAsync("Warning", "Increment cannot be 0, Will set to 1", "OK");
                        Radius360XGlobal.QtyIncrement = 1;
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                await LoginViewModel.DisplayAlertAsync("Warning", "Increment cannot be 0, Will set to 1", "OK");
                Radius360XGlobal.QtyIncrement = 1;

            }


        }
        #endregion

        #region RadCalenderView

        private void RadCalendar_SelectionChanged(object sender, Telerik.XamarinForms.Input.Calendar.CalendarSelectionChangedEventArgs<object> e)
        {
            // Deselection gives no added items, so the view model is not called.
            if (!e.AddedItems.Any())
                return;

            // The item is turned into a string and parsed back, using the current culture.
            DateTime SelectedDate = Convert.ToDateTime(e.AddedItems.First().ToString());
            //get date value change whether a user select manually from calendar view or change through pond number selection change
            ((AddtoCartViewModel)BindingContext).CalendarDateSelection(SelectedDate);
        }
        #endregion

    }




}
