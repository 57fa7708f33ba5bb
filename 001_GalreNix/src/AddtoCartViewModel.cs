namespace GalreNix
{
    /// <summary>
    /// The cart of the Add to Cart screen (AddtoCartView): an order whose lines the rep fills by
    /// product. This holds what the order's case stepper uses of it; the screen brings the rest.
    /// </summary>
    public partial class AddtoCartViewModel : NewOrderViewModel
    {
        public AddtoCartViewModel(string sourcePage, string customerId)
            : base(new salesCallsQueriedStops { CustomerId = customerId ?? "", SourcePage = sourcePage }, ETemplate.Template1, false)
        {
        }

        public override bool IsAddToCardViewModel => true;

        /// <summary>
        /// The product whose detail is open; its stepper changes this line.
        /// </summary>
        public OrderGuideItem ProductDetail { get; set; }

        /// <summary>
        /// Set when a quantity changed since the cart was saved.
        /// </summary>
        public bool IsDataChanged { get; set; }

        /// <summary>
        /// A line's quantity changed: the cart's totals are taken again.
        /// </summary>
        public void UpdateDragableList(OrderGuideItem item)
        {
            Calculations();
        }

        public void AlertForSaveData()
        {
            IsDataChanged = true;
        }
    }
}
