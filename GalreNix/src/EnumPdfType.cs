/*
 * Names six kinds of PDF document, numbered explicitly from 0 to 5.
 */
namespace GalreNix
{
	public enum EnumPdfType
    {
		SalesOrder=0,
		SubmittedOrder=1,
		Invoice=2,
		Catalog =3,
		PreInvoice = 4,
		SubmittedCreditMemo =5
	}
}
