/*
 * Converts an integer full-database state code to the name of its FULLR360DATA_STATE value,
 * logging any exception and falling back to a fixed unknown string.
 */
using System;

namespace GalreNix
{
    public partial class FullDataStateEnum
    {
        public static bool IS_FULL_UPDATE = false;

        public FullDataStateEnum()
        {

        }

        public static string StateFullDatabaseToString(int state)
        {
            try
            {
                FULLR360DATA_STATE myState = (FULLR360DATA_STATE)state;
                return myState.ToString();
            }
            catch (Exception err)
            {
                Logger.LogErrorOnly("FullDataStateEnum", "StateFullDatabaseToString Exception: {0}", err.Message);
            }

            // Reached only after an exception, so callers get fixed text instead of an error.
            return "FULLradius360state_UNKNOWN";
        }
    }
}
