/*
 * Numbers twenty buttons from 1 to 20, so each member's value equals the number in its name and
 * the default value 0 is unnamed.
 */
namespace GalreNix
{
	public enum EnumButton
	{
		Button1 = 1,
		Button2 = 2,
		Button3 = 3,
		Button4 = 4,
		Button5 = 5,
		Button6 = 6,
		Button7 = 7,
		Button8 = 8,
		Button9 = 9,
		Button10 = 10,
		Button11 = 11,
		Button12 = 12,
		Button13 = 13,
		Button14 = 14,
		Button15 = 15,
		Button16 = 16,
		Button17 = 17,
		Button18 = 18,
		Button19 = 19,
		Button20 = 20

	}
}
