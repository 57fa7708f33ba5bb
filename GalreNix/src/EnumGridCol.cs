/*
 * Numbers twenty-one grid columns from 0 to 20, so each member's value is one less than the number
 * in its name, as a zero-based index would be.
 */
namespace GalreNix
{
	public enum EnumGridCol
	{
		
		Column1 = 0,
		Column2 = 1,
		Column3 = 2,
		Column4 = 3,
		Column5 = 4,
		Column6 = 5,
		Column7 = 6,
		Column8 = 7,
		Column9 = 8,
		Column10 = 9,
		Column11 = 10,
		Column12 = 11,
		Column13 = 12,
		Column14 = 13,
		Column15 = 14,
		Column16 = 15,
		Column17 = 16,
		Column18 = 17,
		Column19 = 18,
		Column20 = 19,
		Column21 = 20
	}
}
