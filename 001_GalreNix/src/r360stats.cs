using System;

namespace GalreNix
{
    /// <summary>
    /// Per-user statistics table of the program database (selector 3), opened through
    /// MainLib.r360statsDB. Only its name is registered here: no code reads or writes its columns
    /// yet.
    /// </summary>
    public class r360stats : GenericItem
    {
        public r360stats() : base()
        {
            m_sTableName =              "r360stats";
            m_sAPITableName =           "r360stats";
            m_sHumanReadableName =      "Radius360 Statistic";
            m_sHumanReadablePluralName ="Radius360 Statistics";
        }
    }
}
