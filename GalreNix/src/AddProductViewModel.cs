/*
 * Backs the Add/Update Product page: it loads a product (or a new one) into bindable fields, with
 * the type and package lists limited to rows not deleted. Taking or picking a photo opens a crop
 * popup. Saving the cropped picture writes a PNG and remembers its path, and the save command then
 * validates the fields, copies them back into the product and stores the picture as a Base64
 * ProductImages row before the product. Every command catches its own exceptions and passes them
 * to AppErrorLogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Telerik.XamarinForms.ImageEditor;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Add Product page (AddProductView): a new product, or a product to change, with its
    /// item (SKU), name, description, type, package, weight and picture. The picture is a photo
    /// taken or picked, cropped in the page's image editor. Save stores the product (and its
    /// picture as a ProductImages row) flagged Editted, so the next update sends it.
    /// </summary>
    public class AddProductViewModel : BaseViewModel
    {
        const string TAG = "AddProductViewModel";

        /// <summary>
        /// The object the page edits; a product passed in is changed in place, so the caller's
        /// instance sees the saved values.
        /// </summary>
        readonly Product m_prProduct;
        string sku;
        string productName;
        string description;
        string additionalInfo;
        double weight;
        ProductTypes productType;
        Packages package;
        ImageSource imageSource;
        ImageSource imageSourceEdi;
        /// <summary>
        /// Stays light grey until a cropped picture is saved in this session.
        /// </summary>
        Color imgColor = Color.LightGray;
        bool isVisibleTakePicked;
        /// <summary>
        /// The file of the cropped picture, kept with the product when it is saved.
        /// </summary>
        string m_sImageFile;

        public AddProductViewModel(Product product)
        {
            try
            {
                // A null argument means a new product; Title below still tests the argument, not
                // this field.
                m_prProduct = product ?? new Product();
                SetDynamicProperty(EnumMenu.AddProduct.ToString(), EnumGridName.ProductGrid.ToString());
                Title = product == null ? "Add Product" : "Update Product";
                ProductTypeList = MainDefinitions.ProductTypesDB.GetItems().Where(t => t.IsDeleted == 0).ToList();
                PackageList = MainDefinitions.PackagesDB.GetItems().Where(p => p.IsDeleted == 0).ToList();
                Sku = m_prProduct.Sku;
                ProductName = m_prProduct.Name;
                Description = m_prProduct.Description;
                AdditionalInfo = m_prProduct.AdditionalInfo;
                Weight = m_prProduct.Weight;
                // Null when the product's type is not in the list, for example on a new product or
                // when its type is deleted.
                ProductType = ProductTypeList.FirstOrDefault(t => t.Id == m_prProduct.ProductTypeId);
                // Falls back to the first package; it stays null only when the list is empty, and
                // IsValid then blocks the save.
                Package = PackageList.FirstOrDefault(p => p.Id == m_prProduct.InventoryPackageId) ?? PackageList.FirstOrDefault();
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
                SaveUpdateProductCommand = new Command(async () => await SaveUpdateProductExecute());
                TakePhotoCommand = new Command(async () => await TakePhotoExecute());
                PickPhotoCommand = new Command(async () => await PickPhotoExecute());
                // The command parameter must be the page's RadImageEditor holding the cropped
                // picture.
                SaveCropedImageCommand = new Command<RadImageEditor>(async editor => await SaveCropedImageExecute(editor));
                // Hiding the popup leaves the product's current picture untouched.
                CancelCropPopupCommand = new Command(() => IsVisibleTakePicked = false);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAddProductViewModel, ErrorViews.mAddProductViewModel);
            }
        }

        #region Properties

        public string Sku { get => sku; set => SetProperty(ref sku, value); }
        public string ProductName { get => productName; set => SetProperty(ref productName, value); }
        public string Description { get => description; set => SetProperty(ref description, value); }
        public string AdditionalInfo { get => additionalInfo; set => SetProperty(ref additionalInfo, value); }
        public double Weight { get => weight; set => SetProperty(ref weight, value); }
        public List<ProductTypes> ProductTypeList { get; }
        public ProductTypes ProductType { get => productType; set => SetProperty(ref productType, value); }

        /// <summary>
        /// The packages; the product's own (a new product's is the first) cannot be changed here.
        /// </summary>
        public List<Packages> PackageList { get; }
        public Packages Package { get => package; set => SetProperty(ref package, value); }

        /// <summary>
        /// The product's picture, its frame's colour (green once a picture is taken), and the
        /// picture in the crop popup.
        /// </summary>
        public ImageSource ImageSource { get => imageSource; set => SetProperty(ref imageSource, value); }
        public Color ImgColor { get => imgColor; set => SetProperty(ref imgColor, value); }
        public ImageSource ImageSourceEdi { get => imageSourceEdi; set => SetProperty(ref imageSourceEdi, value); }
        public bool IsVisibleTakePicked { get => isVisibleTakePicked; set => SetProperty(ref isVisibleTakePicked, value); }

        /// <summary>
        /// The product master setup (Additional Info) is not part of this program.
        /// </summary>
        public bool IsVisibleProductMasterSetup => false;

        public Command BackNavigationCommand { get; }
        /// <summary>
        /// The same Command instance as BackNavigationCommand, so both pop the page.
        /// </summary>
        public Command CloseCommand => BackNavigationCommand;
        public Command SaveUpdateProductCommand { get; }
        public Command TakePhotoCommand { get; }
        public Command PickPhotoCommand { get; }
        public Command SaveCropedImageCommand { get; }
        public Command CancelCropPopupCommand { get; }

        #endregion

        #region The picture

        async Task TakePhotoExecute()
        {
            try
            {
                // The media plugin is initialised before its availability flags are read.
                await CrossMedia.Current.Initialize();
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    await Application.Current.MainPage.DisplayAlert("No Camera", "No camera available.", "Ok");
                    return;
                }
                // The "N" format gives 32 hex digits with no hyphens, so every photo is a new file
                // in the Products folder.
                ShowCropPopup(await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Directory = "Products", Name = Guid.NewGuid().ToString("N") + ".jpg" }));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAddProductViewModel, ErrorViews.mTakePhotoExecute);
            }
        }

        async Task PickPhotoExecute()
        {
            try
            {
                await CrossMedia.Current.Initialize();
                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await Application.Current.MainPage.DisplayAlert("Photos Not Supported", "Permission not granted to photos.", "Ok");
                    return;
                }
                ShowCropPopup(await CrossMedia.Current.PickPhotoAsync());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAddProductViewModel, ErrorViews.mPickPhotoExecute);
            }
        }

        /// <summary>
        /// The photo taken or picked opens in the crop popup; none (cancelled) changes nothing.
        /// </summary>
        void ShowCropPopup(MediaFile file)
        {
            // A cancelled take or pick yields null.
            if (file == null)
                return;
            ImageSourceEdi = ImageSource.FromFile(file.Path);
            IsVisibleTakePicked = true;
        }

        /// <summary>
        /// The cropped picture becomes the product's: a PNG in the program's images folder.
        /// </summary>
        async Task SaveCropedImageExecute(RadImageEditor editor)
        {
            try
            {
                string sPath = await GetfinalPath();
                // File.Create replaces an earlier picture with the same name, so cropping again
                // for one SKU rewrites its file.
                using (Stream output = File.Create(sPath))
                    await editor.SaveAsync(output, ImageFormat.Png);
                // The path is recorded only after the editor has written the file; if the write
                // throws, the previous picture is kept.
                m_sImageFile = sPath;
                ImageSource = ImageSource.FromFile(sPath);
                ImgColor = Color.Green;
                IsVisibleTakePicked = false;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAddProductViewModel, ErrorViews.mSaveUpdateProductExecute);
            }
        }

        /// <summary>
        /// The file of the product's picture, named by its SKU (else a new name).
        /// </summary>
        Task<string> GetfinalPath()
        {
            // Characters not allowed in file names are removed: for example, SKU "A/B 1" splits on
            // '/' and gives "AB 1.png". An empty or whitespace SKU gives a GUID name, so renaming
            // the SKU later does not rename the file.
            string sName = (string.IsNullOrWhiteSpace(Sku) ? Guid.NewGuid().ToString("N") : string.Concat(Sku.Split(Path.GetInvalidFileNameChars()))) + ".png";
            return DependencyService.Get<IImageFiles>().GetImagePathName(sName);
        }

        #endregion

        #region Save

        /// <summary>
        /// The item, the product's name and its package must be given.
        /// </summary>
        async Task<bool> IsValid()
        {
            // Fields are checked in order and only the first missing one is named: with an empty
            // item and an empty name, the alert asks for the Item.
            string sMissing = string.IsNullOrWhiteSpace(Sku) ? "Item" : string.IsNullOrWhiteSpace(ProductName) ? "Product Name" : Package == null ? "Package" : null;
            if (sMissing == null)
                return true;
            await Application.Current.MainPage.DisplayAlert("Product", "Please enter the " + sMissing + ".", "Ok");
            return false;
        }

        async Task SaveUpdateProductExecute()
        {
            try
            {
                if (!await IsValid())
                    return;
                // One timestamp serves both the picture row and the product, so their Updated
                // values match.
                string sNow = Radius360XGlobal.FormulateDate();
                // IsValid has ruled out null and blank values for Sku and ProductName, so Trim
                // cannot throw here.
                m_prProduct.Sku = Sku.Trim();
                m_prProduct.Name = ProductName.Trim();
                m_prProduct.Description = Description ?? "";
                m_prProduct.AdditionalInfo = AdditionalInfo ?? "";
                // With no type chosen, the product stores an empty type id.
                m_prProduct.ProductTypeId = ProductType?.Id ?? "";
                m_prProduct.InventoryPackageId = Package.Id;
                m_prProduct.Weight = Weight;
                // A picture is stored only if a crop was saved on this page; otherwise
                // ProductImageId keeps its earlier value.
                if (m_sImageFile != null)
                {
                    // The row stores the file's leaf name and its PNG bytes as Base64 text, and is
                    // flagged Editted like the product.
                    var image = new ProductImages { FileName = Path.GetFileName(m_sImageFile), Description = m_prProduct.Name, Base64Data = Convert.ToBase64String(File.ReadAllBytes(m_sImageFile)), Editted = 1, Updated = sNow };
                    image.ConvertDates();
                    // The picture row must be saved first, because the value SaveItem returns
                    // becomes the product's ProductImageId.
                    m_prProduct.ProductImageId = MainDefinitions.ProductImagesDB.SaveItem(image);
                }
                m_prProduct.Editted = 1;
                m_prProduct.Updated = sNow;
                // Called after Updated is set, so it works on the new timestamp.
                m_prProduct.ConvertDates();
                MainDefinitions.ProductDB.SaveItem(m_prProduct);
                Logger.LogInfo(TAG, "Product {0} saved", m_prProduct.Sku);
                await Application.Current.MainPage.DisplayAlert("Product", "The product is saved; the next update sends it.", "Ok");
                // The page is popped only after the user dismisses the alert.
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAddProductViewModel, ErrorViews.mSaveUpdateProductExecute);
            }
        }

        #endregion
    }
}
