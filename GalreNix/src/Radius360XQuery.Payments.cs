using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the payments collected at the stops (Collection) and how each
    /// was applied to invoices (CollectionDistribution).
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// A payment of the Driver Payments list: the collection with the customer and the order
        /// of its stop.
        /// </summary>
        public class DriverPayment
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string AccountNumber { get; set; }
            public string BillToAddressee { get; set; }
            public string ShipToAddressee { get; set; }
            public string RadiusOrderNumber { get; set; }
            public double TotalAmount { get; set; }
            public string SyncStatus { get; set; }
        }

        /// <summary>
        /// The part of a payment applied to one invoice, with the payment's type and notation.
        /// </summary>
        public class DriverPaymentDetail
        {
            public string Name { get; set; }
            public string Notation { get; set; }
            public string Description { get; set; }
            public double TotalAmount { get; set; }
        }

        /// <summary>
        /// The collections of the stop sStopGUID that are not deleted.
        /// </summary>
        public List<Collection> SelectCollections(string sStopGUID)
        {
            return MainDefinitions.CollectionDB.ExecuteCommand<Collection>(
                "SELECT * FROM " + MainDefinitions.CollectionDB.m_sTableName + " WHERE StopId = ? And IsDeleted = 0;", sStopGUID);
        }

        /// <summary>
        /// The payments collected at the stops of the routes routeIds, newest first; Pending until
        /// an update has sent them.
        /// </summary>
        public List<DriverPayment> GetDriverPayments(List<string> routeIds)
        {
            if (routeIds.Count == 0)
            {
                return new List<DriverPayment>();
            }
            string collection = MainDefinitions.CollectionDB.m_sTableName;
            string stop = MainDefinitions.StopDB.m_sTableName;
            string customer = MainDefinitions.CustomerDB.m_sTableName;
            string salesOrder = MainDefinitions.SalesOrderDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT " + collection + ".Id, ");
            stringBuilder.Append(customer + ".Name, " + customer + ".AccountNumber, " + customer + ".BillToAddressee, " + customer + ".ShipToAddressee, ");
            stringBuilder.Append(salesOrder + ".RadiusOrderNumber, ");
            stringBuilder.Append(collection + ".Amount As TotalAmount, ");
            stringBuilder.Append("Case " + collection + ".Editted When 0 Then 'Synced' Else 'Pending' End As SyncStatus ");
            stringBuilder.Append(" FROM " + collection);
            stringBuilder.Append(" Join " + stop + " On " + stop + ".Id = " + collection + ".StopId ");
            stringBuilder.Append(" Left Join " + customer + " On " + customer + ".Id = " + stop + ".CustomerId ");
            stringBuilder.Append(" Left Join " + salesOrder + " On " + salesOrder + ".Id = " + stop + ".SalesOrderId ");
            stringBuilder.Append(" WHERE " + collection + ".IsDeleted = 0 And " + stop + ".RouteId In (" + string.Join(",", routeIds.Select(r => "?")) + ") ");
            stringBuilder.Append(" ORDER BY " + collection + ".lUpdated DESC ");

            return MainDefinitions.CollectionDB.ExecuteCommand<DriverPayment>(stringBuilder.ToString(), routeIds.Cast<object>().ToArray());
        }

        /// <summary>
        /// The invoices that the collection sCollectionGUID was applied to.
        /// </summary>
        public List<DriverPaymentDetail> GetDriverPaymentDetails(string sCollectionGUID)
        {
            string collection = MainDefinitions.CollectionDB.m_sTableName;
            string distribution = MainDefinitions.CollectionDistributionDB.m_sTableName;
            string collectionTypes = MainDefinitions.CollectionTypesDB.m_sTableName;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT " + collectionTypes + ".Name, " + collection + ".Notation, ");
            stringBuilder.Append("'Invoice ' || " + distribution + ".InvoiceNumber As Description, ");
            stringBuilder.Append(distribution + ".Amount As TotalAmount ");
            stringBuilder.Append(" FROM " + distribution);
            stringBuilder.Append(" Join " + collection + " On " + collection + ".Id = " + distribution + ".CollectionId ");
            stringBuilder.Append(" Left Join " + collectionTypes + " On " + collectionTypes + ".Id = " + collection + ".CollectionTypeId ");
            stringBuilder.Append(" WHERE " + distribution + ".CollectionId = ? And " + distribution + ".IsDeleted = 0 ");
            stringBuilder.Append(" ORDER BY " + distribution + ".Sequence ");

            return MainDefinitions.CollectionDistributionDB.ExecuteCommand<DriverPaymentDetail>(stringBuilder.ToString(), sCollectionGUID);
        }
    }
}
