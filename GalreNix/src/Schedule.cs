/*
 * Weeks uses 0 for every week and 1 to 5 for First to Fifth, and Days runs from Sun at 0 to Sat at
 * 6, as System.DayOfWeek does.
 */
namespace GalreNix
{
	public enum Weeks
	{
		EveryWeek = 0,
		First,
		Second,
		Third,
		Fourth,
		Fifth
	}

	public enum Days
	{
		Sun = 0,
		Mon,
		Tue,
		Wed,
		Thu,
		Fri,
		Sat
	}
	 
}
