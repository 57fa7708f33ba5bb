/*
 * Sets up the order page's grid, header and signature, and hands the finished order on.
 * LoadOrderGrid picks one of three grids by template, shows only that one, binds it to the order's
 * lines and adds that template's columns; some columns are built by template loaders that share
 * the page as their parent. The header fields save into the submitted order whenever one is
 * finished, and again before Submit. The signature popup stores its PNG in m_siSignature, which
 * Submit passes, with the stop and taxes, to the PDF and e-mail page.
 */
using System;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        /// <summary>
        /// The parents that the template loaders look their resources and the grid's commands up
        /// in: the page.
        /// </summary>
        private sealed partial class PriceTemplateLoader
        {
            /// <summary>
            /// LoadOrderGrid sets this when it creates the loader, before the loader's
            /// LoadDataTemplate is wrapped in a DataTemplate.
            /// </summary>
            internal object[] parentValues;
        }

        private sealed partial class SaveButtonTemplate
        {
            internal object[] parentValues;
        }

        private sealed partial class DiscountGridSaveButtonTemplate
        {
            internal object[] parentValues;
        }

        /// <summary>
        /// The signature taken on the pad, which Submit sends on with the order.
        /// </summary>
        Signature m_siSignature = new Signature();

        /// <summary>
        /// The grid of the order's template (TOrderGridNew1, 2 or 3) shows the order's lines with
        /// that template's cell templates; the name field is the rep picker.
        /// </summary>
        void LoadOrderGrid(ETemplate eTemplate)
        {
            // One array, holding only the page, is shared by every loader created below.
            object[] parents = { this };
            // Only Template2 and Template3 have grids of their own; any other value, Template1
            // included, falls to TOrderGridNew1. For example, Template3 gives TOrderGridNew3.
            RadDataGrid grid = eTemplate == ETemplate.Template2 ? TOrderGridNew2 : eTemplate == ETemplate.Template3 ? TOrderGridNew3 : TOrderGridNew1;
            // Only the chosen grid stays visible, so the page never shows two order grids at once.
            TOrderGridNew1.IsVisible = grid == TOrderGridNew1;
            TOrderGridNew2.IsVisible = grid == TOrderGridNew2;
            TOrderGridNew3.IsVisible = grid == TOrderGridNew3;
            // The binding is by path, so SalesCallsQueriedStopItems resolves against the grid's
            // inherited BindingContext.
            grid.SetBinding(RadDataGrid.ItemsSourceProperty, "SalesCallsQueriedStopItems");
            // Each branch adds that template's columns in display order, starting with an unheaded
            // save column. Total is added after the switch, so it ends every layout.
            switch (eTemplate)
            {
                case ETemplate.Template2:
                    // Each loader is created here with the shared parents. Its LoadDataTemplate
                    // method group becomes the template's factory, which runs whenever the grid
                    // creates a cell.
                    AddTemplateColumn(grid, "", new DataTemplate(new DiscountGridSaveButtonTemplate { parentValues = parents }.LoadDataTemplate));
                    grid.Columns.Add(new DataGridTextColumn { HeaderText = "SKU", PropertyName = "Sku" });
                    AddTemplateColumn(grid, "Description", CreateProductDescriptionTemplate());
                    AddTemplateColumn(grid, "Case", new DataTemplate(LoadCaseQtyCell));
                    AddTemplateColumn(grid, "Price", new DataTemplate(LoadPriceCell));
                    AddTemplateColumn(grid, "Price List", new DataTemplate(new PriceTemplateLoader { parentValues = parents }.LoadDataTemplate));
                    AddTemplateColumn(grid, "Discount %", CreateDiscountTemplate());
                    AddTemplateColumn(grid, "Discount", CreateDiscountAmountTemplate());
                    AddTemplateColumn(grid, "Net Price", CreateDiscountedRateTemplate());
                    AddTemplateColumn(grid, "Available", new DataTemplate(new DiscountGridAvailableQtyTemplate { parentValues = parents, root = this }.LoadDataTemplate));
                    AddTemplateColumn(grid, "Case Total", CreateTotalPriceCaseTemplate());
                    AddTemplateColumn(grid, "Back Order", CreateBackOrderQtyTemplate());
                    AddTemplateColumn(grid, "Reason", CreateBackQtyReasonTemplate());
                    break;
                case ETemplate.Template3:
                    AddTemplateColumn(grid, "", CreateSaveOrderGuideItemTemplate());
                    grid.Columns.Add(new DataGridTextColumn { HeaderText = "SKU", PropertyName = "Sku" });
                    AddTemplateColumn(grid, "Description", CreateProductDescriptionTemplate());
                    AddTemplateColumn(grid, "Package", CreatePackageTemplate());
                    AddTemplateColumn(grid, "Cases", CreateCaseQtyTemplate());
                    AddTemplateColumn(grid, "Unit Price", CreateUnitPriceTemplate());
                    AddTemplateColumn(grid, "Cost", CreateCostTemplate());
                    AddTemplateColumn(grid, "Margin", CreateMarginTemplate());
                    break;
                default:
                    AddTemplateColumn(grid, "", new DataTemplate(new SaveButtonTemplate { parentValues = parents }.LoadDataTemplate));
                    grid.Columns.Add(new DataGridTextColumn { HeaderText = "SKU", PropertyName = "Sku" });
                    AddTemplateColumn(grid, "", CreateProductImageTemplate());
                    AddTemplateColumn(grid, "Description", CreateProductDescriptionTemplate());
                    // CreateQuantityTemplate is passed uncalled, as a factory. The
                    // Create...Template() calls elsewhere run now and hand over a finished
                    // DataTemplate.
                    AddTemplateColumn(grid, "Qty", new DataTemplate(CreateQuantityTemplate));
                    AddTemplateColumn(grid, "Price", new DataTemplate(CreatePriceTemplate));
                    AddTemplateColumn(grid, "Price List", new DataTemplate(CreatePricePickerTemplate));
                    AddTemplateColumn(grid, "Available", new DataTemplate(new AvailableQtyTemplate { parentValues = parents, root = this }.LoadDataTemplate));
                    AddTemplateColumn(grid, "Vendor", CreateVendorNameTemplate());
                    AddTemplateColumn(grid, "Case/Unit Total", LoadDataTemplate());
                    break;
            }
            // {0:C2} shows TotalPrice as currency with two decimals in the current culture, so
            // 12.5 shows as $12.50 under en-US.
            grid.Columns.Add(new DataGridNumericalColumn { HeaderText = "Total", PropertyName = "TotalPrice", CellContentFormat = "{0:C2}" });
            // The rep picker lists each rep by Name. Its items and its choice are bound to Reps
            // and SelectedRep, and SaveHeader later reads SelectedRep.
            scomboBox.DisplayMemberPath = "Name";
            scomboBox.SetBinding(Picker.ItemsSourceProperty, "Reps");
            scomboBox.SetBinding(Picker.SelectedItemProperty, "SelectedRep");
        }

        /// <summary>
        /// Wraps a cell template in a headed column. The header may be empty, as it is for the
        /// save-button and image columns.
        /// </summary>
        static void AddTemplateColumn(RadDataGrid grid, string sHeader, DataTemplate template)
        {
            grid.Columns.Add(new DataGridTemplateColumn { HeaderText = sHeader, CellContentTemplate = template });
        }

        void ComboBoxEntry_Focused(object sender, FocusEventArgs e)
        {
            vm.IsEditableRep = true;
        }

        /// <summary>
        /// A new order for the same stop.
        /// </summary>
        async void Add_Clicked(object sender, EventArgs e)
        {
            await Radius360XGlobal.OpenNewOrder(vm.SalesCallsQueriedStops);
        }

        void Signature_Clicked(object sender, EventArgs e)
        {
            // The pad is cleared before the popup opens, so a new signature never lands on an
            // earlier one's strokes.
            MainSignaturePad.Clear();
            popSignature.IsOpen = true;
        }

        /// <summary>
        /// The signed pad is tapped: its strokes are kept as the order's signature.
        /// </summary>
        async void popSignature_Tapped(object sender, EventArgs e)
        {
            try
            {
                // The PNG stream is copied whole into memory, so its bytes outlive both streams
                // that the using blocks dispose.
                using (var image = await MainSignaturePad.GetImageStreamAsync(SignaturePad.Forms.SignatureImageFormat.Png))
                using (var bytes = new System.IO.MemoryStream())
                {
                    // When the pad gives no image, nothing is copied and the signature image
                    // becomes null, so an earlier signature is dropped rather than kept.
                    image?.CopyTo(bytes);
                    m_siSignature.SignatureImage = image == null ? null : bytes.ToArray();
                }
                // The popup closes only after the image is stored. On an exception it stays open
                // and the error is logged.
                popSignature.IsOpen = false;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAfterSubmitView4, ErrorViews.mSignatureExecuteStk, "");
            }
        }

        void BtnShowHadder_Clicked(object sender, EventArgs e)
        {
            // Showing the header also shows its hide button, and the show and hide buttons are
            // never visible together.
            Header.IsVisible = BtnHideHadder.IsVisible = true;
            BtnShowHadder.IsVisible = false;
        }

        void BtnHideHadder_Clicked(object sender, EventArgs e)
        {
            Header.IsVisible = BtnHideHadder.IsVisible = false;
            BtnShowHadder.IsVisible = true;
        }

        /// <summary>
        /// The P.O., notes and rep fields each save the whole header when they are done, not only
        /// their own value.
        /// </summary>
        void APoDone(object sender, EventArgs e) => SaveHeader();

        void ANotesDone(object sender, EventArgs e) => SaveHeader();

        void ARepDone(object sender, EventArgs e) => SaveHeader();

        /// <summary>
        /// The header's rep, P.O. number and notes become the submitted order's.
        /// </summary>
        void SaveHeader()
        {
            // The view model's UpdateSubmittedOrder applies this lambda to the submitted order.
            vm.UpdateSubmittedOrder(o =>
            {
                // With no rep chosen, the order keeps its current territory rather than losing it.
                o.TerritoryId = vm.SelectedRep?.Id ?? o.TerritoryId;
                // Null texts are stored as empty strings, so this page never writes null into
                // these order fields.
                o.PONumber = AtxtPoNumber.Text ?? "";
                o.ProcessNotes = ATxtProcessNotes.Text ?? "";
                o.RepNotes = ATxtRepNotes.Text ?? "";
            });
        }

        /// <summary>
        /// The order, with the header and the signature, goes on to its PDF and e-mail.
        /// </summary>
        async void Submit_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The header is applied to the order before the PDF page is built, and that page
                // reads the order to make its document.
                SaveHeader();
                // The signature object goes on as it stands; a null image leaves the signature
                // table out of the PDF.
                await Navigation.PushAsync(new AfterSubmitViewSalesOrderEmailView(vm.SalesCallsQueriedStops, m_siSignature, vm.SalesTaxList));
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAfterSubmitView4, ErrorViews.mEmailOrderExecute, "");
            }
        }

        /// <summary>
        /// Shows where the stop is: its address and coordinates.
        /// </summary>
        async void btnShowGetLocationClicked(object sender, EventArgs e)
        {
            salesCallsQueriedStops stop = vm.SalesCallsQueriedStops;
            // Address parts are joined with commas and the coordinates go on a second line, for
            // example "12 Elm St, Town, ST 00000" followed by "39.8, -89.6".
            await DisplayAlert(stop.Name, stop.MainAddress + ", " + stop.City + ", " + stop.State + " " + stop.PostalCode + "\n" + stop.Latitude + ", " + stop.Longitude, "Ok");
        }
    }
}
