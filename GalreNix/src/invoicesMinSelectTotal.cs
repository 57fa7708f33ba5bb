/*
 * Holds one small invoice summary result: invoice number, account, name, notation, amount and Id.
 * Each starts empty or at 0.0, so no property is null.
 */
namespace GalreNix
{
    public class invoicesMinSelectTotal
    {
        public invoicesMinSelectTotal()
        {
            InvoiceNumber = "";
            AccountNumberMin = "";
            NameMin = "";
            NotationMin = "";
            AmountMin = 0.0;
            Id = "";
        }
        public string InvoiceNumber { set; get; }
        public string AccountNumberMin { set; get; }
        public string NameMin { set; get; }
        public string NotationMin { set; get; }
        public double AmountMin { set; get; }
        public string Id { set; get; }
    }
}
