using System;

namespace GalreNix
{
    /// <summary>
    /// A line of an UnsentSalesOrderLocal: the same columns as SalesOrderItemLocal, in a table of
    /// its own.
    /// </summary>
    public class UnsentSalesOrderItemLocal : SalesOrderItemLocal
    {
        public UnsentSalesOrderItemLocal() : base()
        {
            m_sTableName = "UnsentSalesOrderItemLocal";
            m_sAPITableName = "UnsentSalesOrderItemLocals";
            m_sHumanReadableName = "Unsent Sales Order Item Local";
            m_sHumanReadablePluralName = "Unsent Sales Order Item Locals";
            m_sRadiusSyncTableName = m_sAPITableName;
        }
    }
}
