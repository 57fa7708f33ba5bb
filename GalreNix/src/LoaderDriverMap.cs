/*
 * Holds one LoaderDriverMap record as typed properties reached by column name through GenericItem.
 * The constructor names its tables and registers nine columns. The Set overrides copy a matching
 * value into a property and then always forward the pair to the base, and the Get overrides answer
 * from the property or defer to the base. ConvertDates turns the Updated text into lUpdated ticks.
 * LoaderDriverMapServer is a plain property bag with the text and IsDeleted members plus Id, and
 * without lUpdated or Editted.
 */
using System;
using System.Xml.Schema;
using Newtonsoft.Json;
using System.Linq;


namespace GalreNix
{
	public class LoaderDriverMap : GenericItem
	{
		public LoaderDriverMap()
		{
			m_sTableName = "LoaderDriverMap";
			m_sAPITableName = "LoaderDriverMap";
			m_sHumanReadableName = "LoaderDriverMap";
			m_sHumanReadablePluralName = "LoaderDriverMap";

			// Here the sync name copies the table name, giving "LoaderDriverMap", so this line
			// must come after the m_sTableName assignment.
			m_sRadiusSyncTableName = m_sTableName;
			// Name, DriverID, LoaderAccessToken and Identifier are not set here. They stay null
			// until a setter or property assignment fills them, and GetStringValue returns null
			// for them until then.
			Updated = "";
			lUpdated = 0;
			Editted = 0;
			IsDeleted = 0;
			LoaderID = "";
			ProgramId = "";

			// Each name here must match the literal tested in the overrides letter for letter,
			// including the capital ID in LoaderID and DriverID against the Id in ProgramId.
			AddField( "Editted", "int" );
			AddField( "lUpdated", "long" );
			AddField( "IsDeleted", "int" );
			AddField( "LoaderID", "string" );
			AddField( "LoaderAccessToken", "string" );
			AddField( "DriverID", "string" );
			AddField( "ProgramId", "string" );
			AddField( "Name", "string" );
			AddField( "Updated", "string" );
		}

		public override void SetDoubleValue(string sName, double dbValue)
		{
		base.SetDoubleValue(sName, dbValue);
		}
		
		public override void SetInt32Value(string sName, int nValue)
		{
			// Both tests run on every call. Any other int name, or a null sName that throws at the
			// first CompareTo, never reaches a property here.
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
			// All seven tests run on every call. For example, SetStringValue("DriverID", "x") sets
			// only DriverID and still forwards the pair to the base.
			if ( sName.CompareTo("Identifier") == 0 ) Identifier = sValue;
			if ( sName.CompareTo("Name") == 0 ) Name = sValue;
			if ( sName.CompareTo("LoaderAccessToken") == 0 ) LoaderAccessToken = sValue;
			if ( sName.CompareTo("Updated") == 0 ) Updated = sValue;
			if ( sName.CompareTo("DriverID") == 0 ) DriverID = sValue;
			if ( sName.CompareTo("LoaderID") == 0 ) LoaderID = sValue;
			if ( sName.CompareTo("ProgramId") == 0 ) ProgramId = sValue;

			base.SetStringValue(sName, sValue);
		}

		public override string GetStringValue(string sName)
		{
			// Returns at the first matching name; only unlisted names are passed to the base.
			if ( sName.CompareTo("Identifier") == 0 ) return Identifier;
			if ( sName.CompareTo("Name") == 0 ) return Name;
			if ( sName.CompareTo("LoaderAccessToken") == 0 ) return LoaderAccessToken;
			if ( sName.CompareTo("Updated") == 0 ) return Updated;
			if ( sName.CompareTo("DriverID") == 0 ) return DriverID;
			if ( sName.CompareTo("LoaderID") == 0 ) return LoaderID;
			if ( sName.CompareTo("ProgramId") == 0 ) return ProgramId;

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
			// Recomputes lUpdated from Updated. Setting Updated on its own leaves lUpdated as it
			// was.
			lUpdated = LQDate.GetInt64TicksFromDateTime( Updated );
		}

		public string UpdatedCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}


		
		

public int Editted { get; set; }
public string Name { get; set; }
public string Identifier { get; set; }
public string Updated { get; set; }
public long lUpdated { get; set; }
public int IsDeleted { get; set; }
public string LoaderID { get; set; }
public string DriverID { get; set; }
public string ProgramId { get; set; }
public string LoaderAccessToken { get; set; }
}




public class LoaderDriverMapServer
	{
		public LoaderDriverMapServer()
		{
			// Every member starts empty or zero, unlike in LoaderDriverMap, so none is null before
			// it is filled.
			Id = "";
			Identifier = "";
			Name = "";
			LoaderID = "";
			DriverID = "";
			ProgramId = "";
			LoaderAccessToken = "";
			Updated = "";
			IsDeleted = 0;
		}
		
		
public string Id { get; set; }public string Name { get; set; }
public string Identifier { get; set; }
public string Updated { get; set; }
public int IsDeleted { get; set; }
public string LoaderID { get; set; }
public string DriverID { get; set; }
public string ProgramId { get; set; }
public string LoaderAccessToken { get; set; }
}

}
