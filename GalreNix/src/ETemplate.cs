/*
 * Names three template choices numbered 1 to 3, so the default value 0 matches none of them.
 */
namespace GalreNix
{
	public enum ETemplate {
		Template1 = 1,
		Template2 = 2,
		Template3 = 3
	}
}
