/*
 * Sets the messaging token and associates a username, both without a return value.
 */
namespace GalreNix.Interfaces
{
    public interface IFirebaseMessaging
    {
        void SetToken();
       void SetUsername(string Username);
    }
}
