/*
 * Defines two shapes of an invoice. Invoices is the GenericItem record: its constructor names its
 * tables, defaults all thirty properties and registers thirty columns with AddField. Its Set and
 * Get overrides route each name to a typed property; setters always forward to the base, and
 * getters defer to it for names they don't handle. Each date is kept twice, once as text and once
 * as a long tick count: ConvertDates fills the tick fields from the text, and the Calc methods
 * format text back from the ticks. InvoicesServer is a plain property bag with the same text
 * fields plus Id, and without the tick fields or Editted.
 */
using System;
using System.Xml.Schema;
using Newtonsoft.Json;
using System.Linq;


namespace GalreNix
{
	public class Invoices : GenericItem
	{
		public Invoices()
		{
			m_sTableName = "Invoices";
			m_sAPITableName = "Invoice";
			m_sHumanReadableName = "Invoice";
			m_sHumanReadablePluralName = "Invoices";

// Copies the API name at this point, so the sync name becomes "Invoice". This line must stay after
// the m_sAPITableName assignment, or it would copy whatever that field held before.
m_sRadiusSyncTableName = m_sAPITableName;
			// Strings start empty and numbers start at zero, so no property is null before a load.
			StopId = "";
			BillToCustomerId = "";
			RadiusInvoiceNumber = "";
			ClientInvoiceNumber = "";
			SalesTerritoryId = "";
			DriverTerritoryId = "";
			ShipMethodId = "";
			InvoiceType = 0;
			Status = 0;
			CurrentBalance = 0;
			TotalAmount = 0;
			BalanceOverdue = 0;
			TxnDate = "";
			lTxnDate = 0;
			DueDate = "";
			lDueDate = 0;
			ConfirmationDate = "";
			lConfirmationDate = 0;
			TrackingNumber = "";
			PONumber = "";
			RepNotes = "";
			ProcessNotes = "";
			Identifier = "";
			SalesOrderIdentifier = "";
			Editted = 0;
			Updated = "";
			lUpdated = 0;
			ShipDate = "";
			lShipDate = 0;
			IsDeleted = 0;

// The money fields are registered as "double" and go through SetDoubleValue and GetDoubleValue.
// Each date has a "string" column plus a matching l-prefixed "long" column. These names must match
// the literals compared in the overrides below exactly.
AddField( "StopId", "string" );
			AddField( "BillToCustomerId", "string" );
			AddField( "RadiusInvoiceNumber", "string" );
			AddField( "ClientInvoiceNumber", "string" );
			AddField( "SalesTerritoryId", "string" );
			AddField( "DriverTerritoryId", "string" );
			AddField( "ShipMethodId", "string" );
			AddField( "InvoiceType", "int" );
			AddField( "Status", "int" );
			AddField( "CurrentBalance", "double" );
			AddField( "TotalAmount", "double" );
			AddField( "BalanceOverdue", "double" );
			AddField( "TxnDate", "string" );
			AddField( "lTxnDate", "long" );
			AddField( "DueDate", "string" );
			AddField( "lDueDate", "long" );
			AddField( "ConfirmationDate", "string" );
			AddField( "lConfirmationDate", "long" );
			AddField( "TrackingNumber", "string" );
			AddField( "PONumber", "string" );
			AddField( "RepNotes", "string" );
			AddField( "ProcessNotes", "string" );
			AddField( "Identifier", "string" );
			AddField( "SalesOrderIdentifier", "string" );
			AddField( "Editted", "int" );
			AddField( "Updated", "string" );
			AddField( "lUpdated", "long" );
			AddField( "ShipDate", "string" );
			AddField( "lShipDate", "long" );
			AddField( "IsDeleted", "int" );
		}

		public override void SetInt32Value(string sName, int nValue)
		{
			// Example: for SetInt32Value("Status", 2), the first test doesn't match, the second
			// sets Status to 2, the rest are skipped, and ("Status", 2) still goes to the base. A
			// name none of these tests, such as "TotalAmount", reaches only the base.
			if ( sName.CompareTo("InvoiceType") == 0 ) InvoiceType = nValue;
			if ( sName.CompareTo("Status") == 0 ) Status = nValue;
			if ( sName.CompareTo("Editted") == 0 ) Editted = nValue;
			if ( sName.CompareTo("IsDeleted") == 0 ) IsDeleted = nValue;

			base.SetInt32Value(sName, nValue);
		}
		
		public override void SetDoubleValue(string sName, double dbValue)
		{
			// Only the three money fields are handled here; a double for any other name reaches
			// only the base.
			if ( sName.CompareTo("CurrentBalance") == 0 ) CurrentBalance = dbValue;
			if ( sName.CompareTo("TotalAmount") == 0 ) TotalAmount = dbValue;
			if ( sName.CompareTo("BalanceOverdue") == 0 ) BalanceOverdue = dbValue;

			base.SetDoubleValue(sName, dbValue);
		}
		
		public override void SetInt64Value(string sName, long lValue)
		{
			// Setting a tick field here does not touch its text twin. For example, lDueDate
			// changes but DueDate keeps its old string until something sets it.
			if ( sName.CompareTo("lTxnDate") == 0 ) lTxnDate = lValue;
			if ( sName.CompareTo("lDueDate") == 0 ) lDueDate = lValue;
			if ( sName.CompareTo("lConfirmationDate") == 0 ) lConfirmationDate = lValue;
			if ( sName.CompareTo("lUpdated") == 0 ) lUpdated = lValue;
			if ( sName.CompareTo("lShipDate") == 0 ) lShipDate = lValue;

			base.SetInt64Value(sName, lValue);
		}
		
		public override void SetStringValue(string sName, string sValue)
		{
			// Text dates set here leave their tick fields unchanged. Call ConvertDates afterwards
			// to bring lTxnDate, lDueDate, lConfirmationDate, lUpdated and lShipDate into line.
			if ( sName.CompareTo("StopId") == 0 ) StopId = sValue;
			if ( sName.CompareTo("BillToCustomerId") == 0 ) BillToCustomerId = sValue;
			if ( sName.CompareTo("RadiusInvoiceNumber") == 0 ) RadiusInvoiceNumber = sValue;
			if ( sName.CompareTo("ClientInvoiceNumber") == 0 ) ClientInvoiceNumber = sValue;
			if ( sName.CompareTo("SalesTerritoryId") == 0 ) SalesTerritoryId = sValue;
			if ( sName.CompareTo("DriverTerritoryId") == 0 ) DriverTerritoryId = sValue;
			if ( sName.CompareTo("ShipMethodId") == 0 ) ShipMethodId = sValue;
			if ( sName.CompareTo("TrackingNumber") == 0 ) TrackingNumber = sValue;
			if ( sName.CompareTo("PONumber") == 0 ) PONumber = sValue;
			if ( sName.CompareTo("RepNotes") == 0 ) RepNotes = sValue;
			if ( sName.CompareTo("ProcessNotes") == 0 ) ProcessNotes = sValue;
			if ( sName.CompareTo("TxnDate") == 0 ) TxnDate = sValue;
			if ( sName.CompareTo("DueDate") == 0 ) DueDate = sValue;
			if ( sName.CompareTo("ConfirmationDate") == 0 ) ConfirmationDate = sValue;
			if ( sName.CompareTo("Identifier") == 0 ) Identifier = sValue;
			if ( sName.CompareTo("SalesOrderIdentifier") == 0 ) SalesOrderIdentifier = sValue;
			if ( sName.CompareTo("Updated") == 0 ) Updated = sValue;
			if ( sName.CompareTo("ShipDate") == 0 ) ShipDate = sValue;

			base.SetStringValue(sName, sValue);
		}

		public override string GetStringValue(string sName)
		{
			// Returns at the first match, so the base is asked only about names not listed here.
			if ( sName.CompareTo("StopId") == 0 ) return StopId;
			if ( sName.CompareTo("BillToCustomerId") == 0 ) return BillToCustomerId;
			if ( sName.CompareTo("RadiusInvoiceNumber") == 0 ) return RadiusInvoiceNumber;
			if ( sName.CompareTo("ClientInvoiceNumber") == 0 ) return ClientInvoiceNumber;
			if ( sName.CompareTo("SalesTerritoryId") == 0 ) return SalesTerritoryId;
			if ( sName.CompareTo("DriverTerritoryId") == 0 ) return DriverTerritoryId;
			if ( sName.CompareTo("ShipMethodId") == 0 ) return ShipMethodId;
			if ( sName.CompareTo("TrackingNumber") == 0 ) return TrackingNumber;
			if ( sName.CompareTo("PONumber") == 0 ) return PONumber;
			if ( sName.CompareTo("RepNotes") == 0 ) return RepNotes;
			if ( sName.CompareTo("ProcessNotes") == 0 ) return ProcessNotes;
			if ( sName.CompareTo("TxnDate") == 0 ) return TxnDate;
			if ( sName.CompareTo("DueDate") == 0 ) return DueDate;
			if ( sName.CompareTo("ConfirmationDate") == 0 ) return ConfirmationDate;
			if ( sName.CompareTo("Identifier") == 0 ) return Identifier;
			if ( sName.CompareTo("SalesOrderIdentifier") == 0 ) return SalesOrderIdentifier;
			if ( sName.CompareTo("Updated") == 0 ) return Updated;
			if ( sName.CompareTo("ShipDate") == 0 ) return ShipDate;

			return base.GetStringValue(sName);
		}

		public override double GetDoubleValue(string sName)
		{
			// Hands back the property value directly; with the constructor defaults,
			// GetDoubleValue("TotalAmount") returns 0 before any set.
			if ( sName.CompareTo("CurrentBalance") == 0 ) return CurrentBalance;
			if ( sName.CompareTo("TotalAmount") == 0 ) return TotalAmount;
			if ( sName.CompareTo("BalanceOverdue") == 0 ) return BalanceOverdue;

			return base.GetDoubleValue(sName);
		}

		public override int GetInt32Value(string sName)
		{
			if ( sName.CompareTo("InvoiceType") == 0 ) return InvoiceType;
			if ( sName.CompareTo("Status") == 0 ) return Status;
			if ( sName.CompareTo("Editted") == 0 ) return Editted;
			if ( sName.CompareTo("IsDeleted") == 0 ) return IsDeleted;

			return base.GetInt32Value(sName);
		}

		public override long GetInt64Value(string sName)
		{
			// Tick values are returned as stored. They reflect the last SetInt64Value or
			// ConvertDates call, not the current text.
			if ( sName.CompareTo("lTxnDate") == 0 ) return lTxnDate;
			if ( sName.CompareTo("lDueDate") == 0 ) return lDueDate;
			if ( sName.CompareTo("lConfirmationDate") == 0 ) return lConfirmationDate;
			if ( sName.CompareTo("lUpdated") == 0 ) return lUpdated;
			if ( sName.CompareTo("lShipDate") == 0 ) return lShipDate;

			return base.GetInt64Value(sName);
		}

		// 
		// ConvertDates
		//
		// Call after getting updates from the server to update the int64 with the appropriate datetime
		//
		public override void ConvertDates()
		{
			// Each tick field is recomputed from its text twin and overwritten, whatever it held
			// before. All five pairs are handled in one pass.
			lTxnDate = LQDate.GetInt64TicksFromDateTime( TxnDate );
			lDueDate = LQDate.GetInt64TicksFromDateTime( DueDate );
			lConfirmationDate = LQDate.GetInt64TicksFromDateTime( ConfirmationDate );
			lUpdated = LQDate.GetInt64TicksFromDateTime( Updated );
			lShipDate = LQDate.GetInt64TicksFromDateTime( ShipDate );
		}

		public string UpdatedCalc()
		{
			// The Calc methods read only the tick fields. Their text therefore reflects the last
			// ConvertDates or SetInt64Value call, not later edits to the string properties.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}

		public string TxnDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lTxnDate);
		}

		public string DueDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lDueDate);
		}

		public string ConfirmationDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lConfirmationDate);
		}

		public string ShipDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lShipDate);
		}


		
		

public string StopId { get; set; }
public string BillToCustomerId { get; set; }
public string RadiusInvoiceNumber { get; set; }
public string ClientInvoiceNumber { get; set; }
public string SalesTerritoryId { get; set; }
public string DriverTerritoryId { get; set; }
public string ShipMethodId { get; set; }
public int InvoiceType { get; set; }
public int Status { get; set; }
public double CurrentBalance { get; set; }
public double TotalAmount { get; set; }
public double BalanceOverdue { get; set; }
public string TxnDate { get; set; }
public long lTxnDate { get; set; }
public string DueDate { get; set; }
public long lDueDate { get; set; }
public string ConfirmationDate { get; set; }
public long lConfirmationDate { get; set; }
public string TrackingNumber { get; set; }
public string PONumber { get; set; }
public string RepNotes { get; set; }
public string ProcessNotes { get; set; }
public string Identifier { get; set; }
public string SalesOrderIdentifier { get; set; }
public int Editted { get; set; }
public string Updated { get; set; }
public string ShipDate { get; set; }
public long lUpdated { get; set; }
public long lShipDate { get; set; }
public int IsDeleted { get; set; }
}




/// <summary>
/// Has no base class and registers no fields, so it takes no part in the name-keyed get and set;
/// its dates exist only as text.
/// </summary>
public class InvoicesServer
	{
		public InvoicesServer()
		{
			// Every member is filled with an empty string or zero, so none starts null.
			Id = "";
			StopId = "";
			BillToCustomerId = "";
			RadiusInvoiceNumber = "";
			ClientInvoiceNumber = "";
			SalesTerritoryId = "";
			DriverTerritoryId = "";
			ShipMethodId = "";
			InvoiceType = 0;
			Status = 0;
			CurrentBalance = 0;
			TotalAmount = 0;
			BalanceOverdue = 0;
			TxnDate = "";
			DueDate = "";
			ConfirmationDate = "";
			TrackingNumber = "";
			PONumber = "";
			RepNotes = "";
			ProcessNotes = "";
			Identifier = "";
			SalesOrderIdentifier = "";
			Updated = "";
			ShipDate = "";
			IsDeleted = 0;
		}
		
		
public string Id { get; set; }public string StopId { get; set; }
public string BillToCustomerId { get; set; }
public string RadiusInvoiceNumber { get; set; }
public string ClientInvoiceNumber { get; set; }
public string SalesTerritoryId { get; set; }
public string DriverTerritoryId { get; set; }
public string ShipMethodId { get; set; }
public int InvoiceType { get; set; }
public int Status { get; set; }
public double CurrentBalance { get; set; }
public double TotalAmount { get; set; }
public double BalanceOverdue { get; set; }
public string TxnDate { get; set; }
public string DueDate { get; set; }
public string ConfirmationDate { get; set; }
public string TrackingNumber { get; set; }
public string PONumber { get; set; }
public string RepNotes { get; set; }
public string ProcessNotes { get; set; }
public string Identifier { get; set; }
public string SalesOrderIdentifier { get; set; }
public string Updated { get; set; }
public string ShipDate { get; set; }
public int IsDeleted { get; set; }
}


}
