/*
 * Starts two server-data initialisations, each a parameterless call that returns nothing.
 */
namespace GalreNix
{
	public interface INetworkThreads
	{
		void InitiateHSInitServerData();
		void InitiageCMLServerData();
	}
}
