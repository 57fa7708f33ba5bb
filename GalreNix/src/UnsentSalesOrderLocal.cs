using System;

namespace GalreNix
{
    /// <summary>
    /// A sales order kept aside as not yet sent: the same columns as SalesOrderLocal, in a table
    /// of its own. UnsentSalesOrderItemLocal holds its lines.
    /// </summary>
    public class UnsentSalesOrderLocal : SalesOrderLocal
    {
        public UnsentSalesOrderLocal() : base()
        {
            m_sTableName = "UnsentSalesOrderLocal";
            m_sAPITableName = "UnsentSalesOrderLocals";
            m_sHumanReadableName = "Unsent Sales Order Local";
            m_sHumanReadablePluralName = "Unsent Sales Order Locals";
            m_sRadiusSyncTableName = m_sAPITableName;
        }
    }
}
