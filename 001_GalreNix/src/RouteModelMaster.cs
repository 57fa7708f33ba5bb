using System;

namespace GalreNix
{
    /// <summary>
    /// Holder of the session's route state, made once by the first MainLib and kept in
    /// MainLib.mg_rmMasterRoute. Nothing reads it yet, so it has no members.
    /// </summary>
    public class RouteModelMaster
    {
        public RouteModelMaster()
        {
        }
    }
}
