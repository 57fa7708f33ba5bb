/*
 * Lists four app roles numbered 1 to 4, each with a Description attribute holding its display
 * label.
 */
using System.ComponentModel;

namespace GalreNix
{
    public enum EnumApp
    {
		[Description("Sales Rep")]
		SFAApp = 1,
		[Description("Driver")]
		RM = 2,
		[Description("DSD")]
        DSD =3,
		[Description("Loader")]
		TLAPP =4

	}
}
