/*
 * Builds at construction one row for each product not flagged deleted, in SKU order, with its
 * picture already decoded, and keeps those rows unfiltered in m_lAllProducts. The search text
 * replaces ProductListWithImg with a new collection filtered from those rows, so a wider search
 * brings hidden rows back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// All Products Images: every product with its picture (the ProductImages row it names; the
    /// blank picture where it has none) and its SKU, name and description, searched by any of
    /// them.
    /// </summary>
    public class AllProductWithImgViewModel : BaseViewModel
    {
        /// <summary>
        /// The full, unfiltered rows; every search filters from here, never from the shown
        /// collection.
        /// </summary>
        List<ProductImageRow> m_lAllProducts = new List<ProductImageRow>();
        ObservableCollection<ProductImageRow> productListWithImg = new ObservableCollection<ProductImageRow>();
        string productSearchBarText = "";

        /// <summary>
        /// A product as the list shows it.
        /// </summary>
        public class ProductImageRow
        {
            public string Sku { get; set; }
            public string ProductName { get; set; }
            public string Description { get; set; }
            public ImageSource ProductImageFileSource { get; set; }
        }

        public AllProductWithImgViewModel()
        {
            try
            {
                // If anything here throws, such as Convert.FromBase64String on a bad string, the
                // assignment never happens: both lists keep their initial empty collections and
                // the error is only logged.
                m_lAllProducts = MainDefinitions.ProductDB.GetItems().Where(p => p.IsDeleted == 0).OrderBy(p => p.Sku).Select(p => new ProductImageRow
                {
                    Sku = p.Sku,
                    ProductName = p.Name,
                    Description = p.Description,
                    ProductImageFileSource = GetImage(MainDefinitions.ProductImagesDB.GetItem(p.ProductImageId ?? ""))
                }).ToList();
                ProductListWithImg = new ObservableCollection<ProductImageRow>(m_lAllProducts);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mAllProductViewModel);
            }
        }

        public ObservableCollection<ProductImageRow> ProductListWithImg { get => productListWithImg; set => SetProperty(ref productListWithImg, value); }

        public string ProductSearchBarText
        {
            get => productSearchBarText;
            set
            {
                // Runs only when the text changed. A row stays when its SKU, name or description
                // holds the text, ignoring case, with nulls read as empty; empty text keeps every
                // row, since IndexOf of an empty string is 0. Example: "ab" keeps SKU "XAB1".
                if (SetProperty(ref productSearchBarText, value))
                    ProductListWithImg = new ObservableCollection<ProductImageRow>(m_lAllProducts.Where(p => new[] { p.Sku, p.ProductName, p.Description }
                        .Any(s => (s ?? "").IndexOf(value ?? "", StringComparison.OrdinalIgnoreCase) >= 0)));
            }
        }

        static ImageSource GetImage(ProductImages image)
        {
            // No row, a row flagged deleted or a row with no data gets the "nophoto" resource as a
            // string, which converts implicitly to an ImageSource.
            if (image == null || image.IsDeleted != 0 || string.IsNullOrEmpty(image.Base64Data))
                return Application.Current.Resources["nophoto"].ToString();
            byte[] data = Convert.FromBase64String(image.Base64Data);
            // Each load gets a new MemoryStream over the same decoded bytes, so the picture can be
            // loaded more than once.
            return ImageSource.FromStream(() => new MemoryStream(data));
        }
    }
}
