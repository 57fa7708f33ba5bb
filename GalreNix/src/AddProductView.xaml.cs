/*
 * Builds a product-editing page entirely in code as one three-row grid: a header, a scrollable row
 * of action buttons, a data-bound form, a busy overlay and an image-crop popup. Controls bind by
 * path to the page's BindingContext, which supplies texts, visibility flags and commands. Helpers
 * look up resources and size elements per device idiom.
 */
using Telerik.XamarinForms.ImageEditor;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class AddProductView : ContentPage
    {
        #region Properties
        Button btnSave;
        Button btnAdditionalInfo;
        Button btnClose;
        Button btnTakePhoto;
        Button btnPickPhoto;
        RadBusyIndicator progBar1;
        Grid cropTakePickedImg;
        RadImageEditor imageEditor;
        #endregion

        #region Methods

        /// <summary>
        /// The overlays are added last and span all three rows, so they draw over the form. The
        /// page resources must be registered before the frmStyle and EntryBorderStyle lookups that
        /// read them.
        /// </summary>
        void InitializeComponent()
        {
            var frmStyle = new Style(typeof(Frame));
            frmStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            frmStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            frmStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 6f });
            frmStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(4) });
            frmStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            frmStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = OnIdiom(52, 82, 102) });
            frmStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = OnIdiom(52, 82, 102) });

            var pageResources = new ResourceDictionary();
            pageResources.Add("frmStyle", frmStyle);

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Resources.Add(pageResources);
            Resources.Add("EntryBorderStyle", new BorderStyle
            {
                BorderThickness = new Thickness(1),
                BorderColor = Color.Black,
                CornerRadius = 1
            });

            var mainGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = (Thickness)FindStaticResource("padding")
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header
            var backNavigation = new BackNavigation();
            Grid.SetRow(backNavigation, 0);
            backNavigation.SetBinding(BackNavigation.TitleTextProperty, "Title");
            backNavigation.Image = (string)FindStaticResource("back");
            backNavigation.SetBinding(BackNavigation.CommandProperty, "BackNavigationCommand");
            mainGrid.Children.Add(backNavigation);

            // Action buttons
            var buttonsScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal };
            Grid.SetRow(buttonsScroll, 1);
            var buttonsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start
            };

            btnSave = new Button();
            btnSave.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button1");
            btnSave.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button1IsVisible");
            btnSave.SetBinding(Button.CommandProperty, "SaveUpdateProductCommand");
            btnSave.Style = (Style)FindStaticResource("saveButton");
            btnSave.ImageSource = (ImageSource)FindStaticResource("save");
            buttonsLayout.Children.Add(btnSave);

            btnAdditionalInfo = new Button();
            btnAdditionalInfo.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button2");
            btnAdditionalInfo.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleProductMasterSetup");
            btnAdditionalInfo.SetBinding(Button.CommandProperty, "AdditionalInfoCommand");
            btnAdditionalInfo.Style = (Style)FindStaticResource("darkBlueStyle");
            btnAdditionalInfo.ImageSource = (ImageSource)FindStaticResource("information");
            buttonsLayout.Children.Add(btnAdditionalInfo);

            btnClose = new Button();
            btnClose.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button3");
            btnClose.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button3IsVisible");
            btnClose.SetBinding(Button.CommandProperty, "CloseCommand");
            btnClose.Style = (Style)FindStaticResource("closeButton");
            btnClose.ImageSource = (ImageSource)FindStaticResource("close");
            buttonsLayout.Children.Add(btnClose);

            buttonsScroll.Content = buttonsLayout;
            mainGrid.Children.Add(buttonsScroll);

            // Product form
            var formScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(formScroll, 2);
            var formLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 0)
            };

            formLayout.Children.Add(CreateRequiredLabel("Item"));
            formLayout.Children.Add(CreateEntry("Sku"));

            formLayout.Children.Add(CreateRequiredLabel("Product Name"));
            var productNameEntry = CreateEntry("ProductName");
            productNameEntry.SetValue(RadEntry.MaxLengthProperty, 80);
            formLayout.Children.Add(productNameEntry);

            formLayout.Children.Add(CreateLabel("Description"));
            formLayout.Children.Add(CreateEntry("Description"));

            formLayout.Children.Add(CreateLabel("Additional Info"));
            formLayout.Children.Add(CreateEntry("AdditionalInfo"));

            formLayout.Children.Add(CreateLabel("Product Type"));
            var productTypeLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var productTypePicker = new Picker { HorizontalOptions = LayoutOptions.FillAndExpand };
            productTypePicker.SetBinding(Picker.ItemsSourceProperty, "ProductTypeList");
            productTypePicker.ItemDisplayBinding = new Binding("Name");
            productTypePicker.SetBinding(Picker.SelectedItemProperty, "ProductType");
            productTypeLayout.Children.Add(productTypePicker);
            formLayout.Children.Add(productTypeLayout);

            formLayout.Children.Add(CreateRequiredLabel("Package"));
            var packageLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsEnabled = false
            };
            var packagePicker = new Picker { HorizontalOptions = LayoutOptions.FillAndExpand };
            packagePicker.SetBinding(Picker.ItemsSourceProperty, "PackageList");
            packagePicker.ItemDisplayBinding = new Binding("Name");
            packagePicker.SetBinding(Picker.SelectedItemProperty, "Package");
            packageLayout.Children.Add(packagePicker);
            formLayout.Children.Add(packageLayout);

            formLayout.Children.Add(CreateLabel("Weight"));
            formLayout.Children.Add(CreateEntry("Weight", BindingMode.TwoWay));

            var imageFrame = new Frame { Style = (Style)FindStaticResource("frmStyle") };
            imageFrame.SetBinding(Frame.BorderColorProperty, "ImgColor");
            var productImage = new Image();
            productImage.SetBinding(Image.SourceProperty, "ImageSource", BindingMode.TwoWay);
            productImage.HorizontalOptions = LayoutOptions.Fill;
            productImage.HeightRequest = OnIdiom(50, 80, 100);
            productImage.WidthRequest = OnIdiom(50, 80, 100);
            imageFrame.Content = productImage;
            formLayout.Children.Add(imageFrame);

            var photoButtonsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 15
            };

            btnTakePhoto = new Button();
            btnTakePhoto.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button4");
            btnTakePhoto.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button4IsVisible");
            btnTakePhoto.HorizontalOptions = LayoutOptions.FillAndExpand;
            btnTakePhoto.SetBinding(Button.CommandProperty, "TakePhotoCommand");
            btnTakePhoto.Style = (Style)FindStaticResource("darkBlueStyle");
            btnTakePhoto.ImageSource = (ImageSource)FindStaticResource("takephoto");
            photoButtonsLayout.Children.Add(btnTakePhoto);

            btnPickPhoto = new Button();
            btnPickPhoto.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button5");
            btnPickPhoto.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button5IsVisible");
            btnPickPhoto.HorizontalOptions = LayoutOptions.FillAndExpand;
            btnPickPhoto.SetBinding(Button.CommandProperty, "PickPhotoCommand");
            btnPickPhoto.Style = (Style)FindStaticResource("darkBlueStyle");
            btnPickPhoto.ImageSource = (ImageSource)FindStaticResource("pickphoto");
            photoButtonsLayout.Children.Add(btnPickPhoto);

            formLayout.Children.Add(photoButtonsLayout);
            formScroll.Content = formLayout;
            mainGrid.Children.Add(formScroll);

            // Busy overlay
            var busyGrid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(busyGrid, 0);
            Grid.SetRowSpan(busyGrid, 3);
            busyGrid.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingMoreItems", BindingMode.TwoWay);
            busyGrid.BackgroundColor = Color.FromRgba(128, 128, 128, 192);
            busyGrid.HorizontalOptions = LayoutOptions.FillAndExpand;

            var busyOuterLayout = new StackLayout
            {
                Spacing = 5,
                Padding = new Thickness(5, 0),
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 100,
                WidthRequest = 100
            };
            var busyInnerLayout = new StackLayout
            {
                Spacing = 5,
                Padding = new Thickness(5, 0),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 100,
                WidthRequest = 150
            };
            Grid.SetRow(busyInnerLayout, 0);
            Grid.SetColumn(busyInnerLayout, 0);

            progBar1 = new RadBusyIndicator
            {
                IsBusy = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50
            };
            busyInnerLayout.Children.Add(progBar1);
            busyOuterLayout.Children.Add(busyInnerLayout);
            busyGrid.Children.Add(busyOuterLayout);
            mainGrid.Children.Add(busyGrid);

            // Crop popup
            cropTakePickedImg = new Grid();
            Grid.SetRow(cropTakePickedImg, 0);
            Grid.SetRowSpan(cropTakePickedImg, 3);
            cropTakePickedImg.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleTakePicked");
            cropTakePickedImg.BackgroundColor = Color.FromRgba(128, 128, 128, 192);
            AbsoluteLayout.SetLayoutBounds(cropTakePickedImg, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(cropTakePickedImg, AbsoluteLayoutFlags.All);

            var cropPopup = new Grid
            {
                Padding = new Thickness(10, 0, 10, 10),
                WidthRequest = 500,
                HeightRequest = 600,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                Margin = new Thickness(0, 0, 0, 0)
            };
            cropPopup.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            cropPopup.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            cropPopup.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var editorGrid = new Grid
            {
                HeightRequest = 500,
                Margin = new Thickness(0, 10, 0, 0)
            };
            editorGrid.RowDefinitions.Add(new RowDefinition());

            imageEditor = new RadImageEditor();
            Grid.SetRow(imageEditor, 0);
            imageEditor.SetBinding(RadImageEditor.SourceProperty, "ImageSourceEdi");
            editorGrid.Children.Add(imageEditor);
            cropPopup.Children.Add(editorGrid);

            var toolbarGrid = new Grid { Margin = new Thickness(0, 0, 0, 10) };
            Grid.SetRow(toolbarGrid, 1);
            toolbarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            toolbarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var imageEditorToolbar = new RadImageEditorToolbar();
            Grid.SetRow(imageEditorToolbar, 0);
            Grid.SetColumn(imageEditorToolbar, 0);
            Grid.SetColumnSpan(imageEditorToolbar, 2);
            imageEditorToolbar.ImageEditor = imageEditor;
            imageEditorToolbar.SetValue(RadImageEditorToolbar.AutoGenerateItemsProperty, false);

            var cropItem = new CropToolbarItem();
            cropItem.SetValue(Xamarin.Forms.Layout.IsClippedToBoundsProperty, true);
            var cropDefinition = new CropDefinition();
            cropDefinition.SetValue(CropDefinition.AspectRatioProperty, new AspectRatioConverter().ConvertFromInvariantString("50:75"));
            cropDefinition.SetValue(CropDefinition.TextProperty, "100:150");
            cropItem.CropDefinitions.Add(cropDefinition);

            imageEditorToolbar.Items.Add(cropItem);
            imageEditorToolbar.Items.Add(new RotateLeftToolbarItem());
            imageEditorToolbar.Items.Add(new RotateRightToolbarItem());
            imageEditorToolbar.Items.Add(new UndoToolbarItem());
            imageEditorToolbar.Items.Add(new RedoToolbarItem());
            toolbarGrid.Children.Add(imageEditorToolbar);

            var saveCropButton = new Button { Text = "Save" };
            Grid.SetRow(saveCropButton, 1);
            Grid.SetColumn(saveCropButton, 0);
            saveCropButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.SaveCropedImageCommand", source: cropTakePickedImg));
            saveCropButton.SetBinding(Button.CommandParameterProperty, new Binding(".", source: imageEditor));
            toolbarGrid.Children.Add(saveCropButton);

            var cancelCropButton = new Button { Text = "Cancel" };
            Grid.SetRow(cancelCropButton, 1);
            Grid.SetColumn(cancelCropButton, 1);
            cancelCropButton.SetBinding(Button.CommandProperty, "CancelCropPopupCommand");
            toolbarGrid.Children.Add(cancelCropButton);

            cropPopup.Children.Add(toolbarGrid);
            cropTakePickedImg.Children.Add(cropPopup);
            mainGrid.Children.Add(cropTakePickedImg);

            Content = mainGrid;
        }

        object FindStaticResource(string key)
        {
            // Page-level entries take precedence over application-wide entries with the same key.
            if (Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }

        static double OnIdiom(double phone, double tablet, double desktop)
        {
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    return phone;
                case TargetIdiom.Tablet:
                    return tablet;
                case TargetIdiom.Desktop:
                    return desktop;
                default:
                    // Any other idiom yields -1, which for size requests means no explicit size.
                    return -1;
            }
        }

        static Label CreateLabel(string text)
        {
            return new Label
            {
                Text = text,
                VerticalTextAlignment = TextAlignment.Center
            };
        }

        static Label CreateRequiredLabel(string text)
        {
            var formattedText = new FormattedString();
            formattedText.Spans.Add(new Span { Text = text });
            // The asterisk is its own span so that only it is red, giving "Item*".
            formattedText.Spans.Add(new Span { Text = "*", TextColor = Color.Red });
            return new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FormattedText = formattedText
            };
        }

        RadEntry CreateEntry(string path, BindingMode mode = BindingMode.Default)
        {
            var entry = new RadEntry();
            entry.SetBinding(RadEntry.TextProperty, new Binding(path, mode));
            entry.BorderStyle = (BorderStyle)FindStaticResource("EntryBorderStyle");
            return entry;
        }

        #endregion
    }
}
