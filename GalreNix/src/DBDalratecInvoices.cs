namespace GalreNix
{
    /// <summary>
    /// The store of the invoices (MainDefinitions.InvoicesDB), under the name InvoiceData reads
    /// them by.
    /// </summary>
    public class DBDalratecInvoices : GenericDB<Invoices>
    {
    }
}
