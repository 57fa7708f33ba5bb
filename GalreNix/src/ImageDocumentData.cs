using Telerik.XamarinForms.DataGrid;

namespace GalreNix
{
    //Provides the properties of the data for images for documents
    public class ImageDocumentData
    {

        /// <summary>
        /// Plain data holder with no database mapping.
        /// </summary>
        public string Ack {get; set;}
        public string ClinetId { get; set; }
        public byte[] ImageArray { get; set; }
    }
}
