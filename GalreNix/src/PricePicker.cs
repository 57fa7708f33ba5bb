/*
 * One price-list choice for a picker, carrying its name, price, precedence and display text.
 * GetSelectedPriceFormatted turns it into a label.
 */
using System;
using SQLite;

namespace GalreNix
{
    public class PricePicker
    {
        public PricePicker()
        {
        }

        public String PriceListItemId { get; set; }
        public String sName { get; set; }
        public Double dbPrice { get; set; }
        public int nPrecedence { get; set; }
        public String PriceListId { get; set; }
        public int Split { get; set; }
        public String DisplayPriceText { get; set; }
        public bool IsCustomerPrice { get; set; }
        
        public String GetSelectedPriceFormatted()
        {
            if (sName != null)
            {
                // With sName " A " and dbPrice 1234.5, this returns "  A: $1,234.50"; N2 uses the
                // current culture's group and decimal separators.
                return "  " + sName.Trim() + ": $"+ dbPrice.ToString("N2");
            }
            return "  O: $0.00";
        }
    }
}
