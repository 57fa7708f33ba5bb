/*
 * Returns a string through Get and builds HTML text through GenerateHTML.
 */
namespace GalreNix
{
	public interface IWebUrlElement
	{
		string Get();
		string GenerateHTML();
	}
}
