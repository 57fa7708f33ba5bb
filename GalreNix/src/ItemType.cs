/*
 * Names five line-item kinds numbered 0 to 4 by position, so Inventory is the default value.
 */
namespace GalreNix
{
	public enum ItemType
	{
		Inventory,
		SalesTax,
		SalesTaxGroup,
		Discount,
		Subtotal
	}

}
