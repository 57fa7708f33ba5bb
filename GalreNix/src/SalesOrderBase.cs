/*
 * Defines the order status values and combinable option flags, and computes an order's total. The
 * total comes from fetching the order's line items from the shared `SalesOrderItemDB` store and
 * summing each item's price times quantity. No state is kept between calls, so each call re-reads
 * the items.
 */
using System.Collections.Generic;

namespace GalreNix
{
  public class SalesOrderBase : GenericItem
  {
    public enum OrderStatus
    {
      Working = 0,
      Submitted,
      Approved,
      Confirmed,
      Shipping,
      Closed,
      Cancelled,
      Error,
      Acknowledged,
      Merged,
      Transfer,
      Pending,
      PendingWithAllocation
    }

    /// <summary>
    /// Each option is a distinct power-of-two bit, so options can be OR-combined into one value;
    /// `Empty` (0) means no option is set.
    /// </summary>
    public enum OrderOptions
    {
      Empty = 0,
      Option1 = 0x1, // 1
      Option2 = 0x2, // 2
      Option3 = 0x4, // 4
      Option4 = 0x8, // 8
      Option5 = 0x10, // 16
      Option6 = 0x20, // 32
      Option7 = 0x40, // 64
      Option8 = 0x80, // 128
      Option9 = 0x100, // 256
      Option10 = 0x200, // 512
      Option11 = 0x400, // 1024
      Option12 = 0x800, // 2048
      Option13 = 0x1000, // 4096
      Option14 = 0x2000, // 8192
      Option15 = 0x4000, // 16384
      Option16 = 0x8000 // 32768
    }

    public double GetOrderTotal()
    {
      double dTempAmount = 0;

      // Selects the items whose `SalesOrderId` field equals this order's `Id`.
      List<SalesOrderItem> SOIItems = (List<SalesOrderItem>)MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", this.Id);
      // A null result gives a total of 0, the same as an order with no items.
      if (SOIItems is not null)
      {
        for (int i = 0; i < SOIItems.Count; i++)
        {
          double dPrice = SOIItems[i].Price;
          double dQuantity = SOIItems[i].Quantity;

          // Example: price 2.5 and quantity 4 add 10 to the total.
          double dLineTotal = dPrice * dQuantity;

          dTempAmount += dLineTotal;
        }
      }

      return dTempAmount;
    }
  }
}
