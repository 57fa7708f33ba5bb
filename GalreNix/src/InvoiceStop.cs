/*
 * Holds one invoice stop record as typed properties and lets GenericItem reach them by column
 * name. The constructor sets the table names, gives the registered values their defaults and
 * registers each column with a type string through AddField. The Set overrides copy a matching
 * value into its property and then always pass the pair on to the base. The Get overrides answer
 * from the property and fall back to the base for any other name. ConvertDates derives the tick
 * field from the Updated text.
 */
using System;
using System.Xml.Schema;
using Newtonsoft.Json;
using System.Linq;


namespace GalreNix
{
	public class InvoiceStop : GenericItem
	{
		public InvoiceStop()
		{
			m_sTableName = "InvoiceStop";
			m_sAPITableName = "InvoiceStops";
			m_sHumanReadableName = "Invoice Stop";
			m_sHumanReadablePluralName = "Invoice Stops";

			InvoiceId = "";
			AckNumber = "";
			Identifier = "";
			Editted = 0;
			Updated = "";
			lUpdated = 0;
			IsDeleted = 0;

// Each name string here must match the literal tested in the Set and Get overrides below letter
// for letter, since lookups compare text. Each is registered with the type of the override family
// that handles it; for example "lUpdated" is registered as "long" and is handled by SetInt64Value
// and GetInt64Value.
AddField( "InvoiceId", "string" );
			AddField( "Identifier", "string" );
			AddField( "AckNumber", "string" );
			AddField( "Editted", "int" );
			AddField( "Updated", "string" );
			AddField( "lUpdated", "long" );
			AddField( "IsDeleted", "int" );
		}

		/// <summary>
		/// No double fields are declared here, so the value goes straight to the base.
		/// </summary>
		public override void SetDoubleValue(string sName, double dbValue)
		{
		base.SetDoubleValue(sName, dbValue);
		}
		
		public override void SetInt32Value(string sName, int nValue)
		{
			// The tests are not chained with else, so each one runs, and a null sName throws
			// NullReferenceException at the first CompareTo. Example: SetInt32Value("IsDeleted",
			// 1) sets IsDeleted to 1, and the base call still receives ("IsDeleted", 1).
			if ( sName.CompareTo("Editted") == 0 ) Editted = nValue;
			if ( sName.CompareTo("IsDeleted") == 0 ) IsDeleted = nValue;

			base.SetInt32Value(sName, nValue);
		}
		
		public override void SetInt64Value(string sName, long lValue)
		{
			if ( sName.CompareTo("lUpdated") == 0 ) lUpdated = lValue;

			base.SetInt64Value(sName, lValue);
		}
		
		public override void SetStringValue(string sName, string sValue)
		{
			if ( sName.CompareTo("InvoiceId") == 0 ) InvoiceId = sValue;
			if ( sName.CompareTo("AckNumber") == 0 ) AckNumber = sValue;
			if ( sName.CompareTo("Identifier") == 0 ) Identifier = sValue;
			if ( sName.CompareTo("Updated") == 0 ) Updated = sValue;

			base.SetStringValue(sName, sValue);
		}

		public override string GetStringValue(string sName)
		{
			if ( sName.CompareTo("InvoiceId") == 0 ) return InvoiceId;
			if ( sName.CompareTo("AckNumber") == 0 ) return AckNumber;
			if ( sName.CompareTo("Identifier") == 0 ) return Identifier;
			if ( sName.CompareTo("Updated") == 0 ) return Updated;

			return base.GetStringValue(sName);
		}

		public override double GetDoubleValue(string sName)
		{

			return base.GetDoubleValue(sName);
		}

		public override int GetInt32Value(string sName)
		{
			if ( sName.CompareTo("Editted") == 0 ) return Editted;
			if ( sName.CompareTo("IsDeleted") == 0 ) return IsDeleted;

			return base.GetInt32Value(sName);
		}

		public override long GetInt64Value(string sName)
		{
			if ( sName.CompareTo("lUpdated") == 0 ) return lUpdated;

			return base.GetInt64Value(sName);
		}

		// 
		// ConvertDates
		//
		// Call after getting updates from the server to update the int64 with the appropriate datetime
		//
		public override void ConvertDates()
		{
			// Overwrites lUpdated from the current Updated text. Setting Updated through
			// SetStringValue does not refresh lUpdated, so this call is what brings the two back
			// into step.
			lUpdated = LQDate.GetInt64TicksFromDateTime( Updated );
		}

		public string UpdatedCalc()
		{
			// Works the opposite way from ConvertDates: it formats lUpdated and leaves Updated
			// unchanged.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}


		
		

public string InvoiceId { get; set; }
public string ImageDocument { get; set; }
public string AckNumber { get; set; }
public string Identifier { get; set; }
public int Editted { get; set; }
public int IsDeleted { get; set; }
public string Updated { get; set; }
public long lUpdated { get; set; }
}





}
