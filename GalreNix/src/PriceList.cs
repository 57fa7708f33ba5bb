namespace GalreNix
{
    /// <summary>
    /// One price a delivery line can take: the price list, its price for the line's product and
    /// package, and the two as the price list pop-up shows them ("STD - $15.00").
    /// </summary>
    public class PriceList
    {
        public string PriceListId { get; set; }
        public double Price { get; set; }
        public string PriceCodeWithPrice { get; set; }
    }
}
