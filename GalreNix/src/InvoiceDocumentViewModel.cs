using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The documents of an invoice (its photos, signature, PDF...): the files of the invoice's
    /// folder in the app's files folder (InvoiceDocuments/{invoice number}). A chosen document is
    /// shown, an image in the image view and a PDF in the viewer. Upload sends the files to the
    /// server, each named with the invoice's ack number, and records them as the invoice's
    /// InvoiceImage rows, which the next update sends.
    /// </summary>
    public class InvoiceDocumentViewModel : BaseViewModel
    {
        private readonly string ackNumber;
        private readonly string invoiceId;
        private readonly string folder;
        private ObservableCollection<InvoiceImage> documents = new ObservableCollection<InvoiceImage>();
        private InvoiceImage selectedDocument;
        private ImageSource documentImage;
        private DocumentSource documentPdf;

        /// <summary>
        /// fromScreen names the screen that opened the page.
        /// </summary>
        public InvoiceDocumentViewModel(string ackNumber, string invoiceId, string invoiceNumber, string totalAmount, string fromScreen = "")
        {
            this.ackNumber = ackNumber ?? "";
            this.invoiceId = invoiceId;
            folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "InvoiceDocuments", invoiceNumber ?? "");
            Title = "Invoice " + invoiceNumber;
            TotalAmount = totalAmount;
            BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
            UploadDocumentCommand = new Command(UploadDocumentExecute);
        }

        /// <summary>
        /// True once the page has loaded the documents (InvoiceDocuments.OnAppearing).
        /// </summary>
        public bool IsOnAppear { get; set; }

        public string TotalAmount { get; }

        public ObservableCollection<InvoiceImage> Documents { get => documents; set => SetProperty(ref documents, value); }

        public InvoiceImage SelectedDocument
        {
            get => selectedDocument;
            set
            {
                if (SetProperty(ref selectedDocument, value) && value != null)
                    OpenDocument(value);
            }
        }

        public ImageSource DocumentImage { get => documentImage; set => SetProperty(ref documentImage, value); }

        public DocumentSource DocumentPdf { get => documentPdf; set => SetProperty(ref documentPdf, value); }

        public Command BackNavigationCommand { get; }
        public Command UploadDocumentCommand { get; }

        /// <summary>
        /// Lists the files of the invoice's folder; none when it has no folder.
        /// </summary>
        public void GetDocFromFile()
        {
            try
            {
                IEnumerable<string> files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f) : Enumerable.Empty<string>();
                Documents = new ObservableCollection<InvoiceImage>(files.Select(f => new InvoiceImage { InvoiceId = invoiceId, AckNumber = ackNumber, ImageName = Path.GetFileName(f) }));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInvoiceDocumentViewModel, ErrorViews.mGetDocFromFile);
            }
        }

        private void OpenDocument(InvoiceImage document)
        {
            try
            {
                string file = Path.Combine(folder, document.ImageName);
                bool isPdf = Path.GetExtension(file).Equals(".pdf", StringComparison.OrdinalIgnoreCase);
                DocumentPdf = isPdf ? new ByteArrayDocumentSource(File.ReadAllBytes(file), true) : null;
                DocumentImage = isPdf ? null : ImageSource.FromFile(file);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInvoiceDocumentViewModel, ErrorViews.mGetDocFromFile);
            }
        }

        private async void UploadDocumentExecute()
        {
            try
            {
                if (Documents.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Invoice", "The invoice has no documents to upload.", "Ok");
                    return;
                }
                await HttpClientController.HTTP_PUT_IMG(ackNumber, MainLib.GetLoggedInClientId(),
                    Documents.Select(d => File.ReadAllBytes(Path.Combine(folder, d.ImageName))).ToList(),
                    Documents.Select(d => ackNumber + "_" + d.ImageName).ToList());
                string sNow = Radius360XGlobal.FormulateDate();
                List<InvoiceImage> saved = MainDefinitions.InvoiceImageDB.GetItemsFromIdOfField("InvoiceId", invoiceId) ?? new List<InvoiceImage>();
                foreach (InvoiceImage document in Documents.Where(d => !saved.Any(s => s.ImageName == d.ImageName && s.IsDeleted == 0)))
                {
                    document.Editted = 1;
                    document.TxnDate = document.Updated = sNow;
                    document.ConvertDates();
                    MainDefinitions.InvoiceImageDB.SaveItem(document);
                }
                await Application.Current.MainPage.DisplayAlert("Invoice", "The documents are uploaded.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vInvoiceDocumentViewModel, ErrorViews.mUploadDocumentsView);
            }
        }
    }
}
