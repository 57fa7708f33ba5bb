namespace GalreNix
{
	// Anything that requires the file system on different platforms should be
	// abstracted here
	public interface ISQLiteFiles
	{
		/// <summary>
		/// Root folder for the database files on this platform.
		/// </summary>
		string GetFileLocation();
        int GetFileResourceId(int nType);

		/// <summary>
		/// A flag that stays set until ClearNetworkDelayEntered is called.
		/// </summary>
		bool IsNetworkDelayEntered();
		void ClearNetworkDelayEntered();

	}
}
