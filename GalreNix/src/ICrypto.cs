/*
 * EncryptData hands back its password through a ref parameter, and the caller must keep that
 * password to pass to DecryptData.
 */
namespace GalreNix
{
	public interface ICrypto
	{
		string EncryptData(string sData, ref string sPasswordReturned);

		string DecryptData(string sData, string sPassword);
	}
}
