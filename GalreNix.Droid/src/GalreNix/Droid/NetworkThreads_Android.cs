using System;
using System.Threading;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The network threads of the Android head. MainFunctions' timers tick PollInternetOneCycle
    /// (the login check and the full load, while Radius360XGlobal.mg_bPollingInternet is set) and
    /// PollUpdateServerOneCycle (the update with the server, while mg_bPollingUpdateInternet is
    /// set); the screens start the login check and the full load through INetworkThreads. The
    /// state machines are Radius360XGlobal's, so every instance works on the same ones.
    /// </summary>
    public class NetworkThreads_Android : INetworkThreads
    {
        /// <summary>
        /// Timer ticks can overlap; one tick runs at a time, and the starts wait for it.
        /// </summary>
        static readonly object mg_oPollLocker = new object();

        /// <summary>
        /// The instance the activity creates becomes the INetworkThreads service.
        /// </summary>
        public NetworkThreads_Android()
        {
            DependencyService.RegisterSingleton<INetworkThreads>(this);
        }

        /// <summary>
        /// Starts the full load for the signed-in user.
        /// </summary>
        public void InitiateHSInitServerData()
        {
            lock (mg_oPollLocker)
            {
                Radius360XGlobal.mg_httpInitData.HSInitServerDataInitiate();
            }
        }

        /// <summary>
        /// Starts the login check with the credentials given to
        /// CheckManagementLogin.SetInternalUserNameAndPassword.
        /// </summary>
        public void InitiageCMLServerData()
        {
            lock (mg_oPollLocker)
            {
                Radius360XGlobal.mg_httpCheckManagementLogin.CMLInitServerDataInitiate();
            }
        }

        /// <summary>
        /// One step of each machine that is not idle. When both are idle, polling stops.
        /// </summary>
        public void PollInternetOneCycle()
        {
            if (Monitor.TryEnter(mg_oPollLocker) == false)
            {
                return;
            }
            try
            {
                bool bBusy = false;
                CheckManagementLogin cml = Radius360XGlobal.mg_httpCheckManagementLogin;
                if (cml.ServerDataState() != (int)CheckManagementLogin.CHECK_STATE.CHECK_IDLE)
                {
                    cml.TakeActionOnServerDataState();
                    bBusy = true;
                }
                FullServerData fsd = Radius360XGlobal.mg_httpInitData;
                if (fsd.IsServerDataComplete() == false)
                {
                    fsd.TakeActionOnServerDataState();
                    bBusy = true;
                }
                if (bBusy == false)
                {
                    Radius360XGlobal.mg_bPollingInternet = false;
                }
            }
            catch (Exception e)
            {
                Logger.LogError("NetworkThreads_Android", "PollInternetOneCycle Exception: {0}", e.Message);
            }
            finally
            {
                Monitor.Exit(mg_oPollLocker);
            }
        }

        /// <summary>
        /// One step of the update with the server. When it is idle, polling stops.
        /// </summary>
        public void PollUpdateServerOneCycle()
        {
            if (Monitor.TryEnter(mg_oPollLocker) == false)
            {
                return;
            }
            try
            {
                UpdateServerData usd = Radius360XGlobal.mg_httpUpdateData;
                if (usd.IsServerDataComplete() == false)
                {
                    usd.TakeActionOnServerDataState();
                }
                else
                {
                    Radius360XGlobal.mg_bPollingUpdateInternet = false;
                }
            }
            catch (Exception e)
            {
                Logger.LogError("NetworkThreads_Android", "PollUpdateServerOneCycle Exception: {0}", e.Message);
            }
            finally
            {
                Monitor.Exit(mg_oPollLocker);
            }
        }
    }
}
