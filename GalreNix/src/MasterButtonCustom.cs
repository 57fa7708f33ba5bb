/*
 * Holds one MasterButtonCustom record, mapping named values to typed properties for GenericItem.
 * The constructor sets the table names and registers nine columns. The Set overrides write a
 * matching property and then always forward to the base, and the Get overrides return the property
 * or defer to the base. Besides int, long and string values, it handles a bool column through
 * SetBoolValue and GetBoolValue. ConvertDates derives lUpdated from the Updated text.
 */
using System;
using System.Xml.Schema;
using Newtonsoft.Json;
using System.Linq;


namespace GalreNix
{
	public class MasterButtonCustom : GenericItem
	{
		public MasterButtonCustom()
		{
			m_sTableName = "MasterButtonCustom";
			m_sAPITableName = "MasterButtonCustom";
			m_sHumanReadableName = "MasterButtonCustom";
			m_sHumanReadablePluralName = "MasterButtonCustom";

// No defaults are assigned here, so the strings start null, PropertyIsVisible starts false and the
// numbers start at zero. The literal "PropetyName" matches the property name and the override
// tests exactly; renaming one without the others breaks the lookup.
AddField( "ViewName", "string" );
			AddField( "PropetyName", "string" );
			AddField( "DefaultText", "string" );
			AddField( "DynamicText", "string" );
			AddField( "PropertyIsVisible", "bool" );
			AddField( "IsDeleted", "int" );
			AddField( "Editted", "int" );
			AddField( "Updated", "string" );
			AddField( "lUpdated", "long" );
		}

		public override void SetInt32Value(string sName, int nValue)
		{
			// Both tests run on every call, and the base always receives the pair, whether or not
			// one matched.
			if ( sName.CompareTo("IsDeleted") == 0 ) IsDeleted = nValue;
			if ( sName.CompareTo("Editted") == 0 ) Editted = nValue;

			base.SetInt32Value(sName, nValue);
		}
		
		public override void SetInt64Value(string sName, long lValue)
		{
			if ( sName.CompareTo("lUpdated") == 0 ) lUpdated = lValue;

			base.SetInt64Value(sName, lValue);
		}
		
		public override void SetBoolValue(string sName, bool bValue)
		{
			// Example: SetBoolValue("PropertyIsVisible", true) sets the property and forwards the
			// pair to the base; any other name reaches only the base.
			if ( sName.CompareTo("PropertyIsVisible") == 0 ) PropertyIsVisible = bValue;

			base.SetBoolValue(sName, bValue);
		}
		
		public override void SetStringValue(string sName, string sValue)
		{
			if ( sName.CompareTo("ViewName") == 0 ) ViewName = sValue;
			if ( sName.CompareTo("PropetyName") == 0 ) PropetyName = sValue;
			if ( sName.CompareTo("DefaultText") == 0 ) DefaultText = sValue;
			if ( sName.CompareTo("DynamicText") == 0 ) DynamicText = sValue;
			if ( sName.CompareTo("Updated") == 0 ) Updated = sValue;

			base.SetStringValue(sName, sValue);
		}

		public override string GetStringValue(string sName)
		{
			// Returns at the first match; a registered text column read before any set returns
			// null here, not an empty string.
			if ( sName.CompareTo("ViewName") == 0 ) return ViewName;
			if ( sName.CompareTo("PropetyName") == 0 ) return PropetyName;
			if ( sName.CompareTo("DefaultText") == 0 ) return DefaultText;
			if ( sName.CompareTo("DynamicText") == 0 ) return DynamicText;
			if ( sName.CompareTo("Updated") == 0 ) return Updated;

			return base.GetStringValue(sName);
		}

		/// <summary>
		/// This class has no double override, so double lookups are handled by the base alone.
		/// </summary>
		public override long GetInt64Value(string sName)
		{
			if ( sName.CompareTo("lUpdated") == 0 ) return lUpdated;

			return base.GetInt64Value(sName);
		}

		public override bool GetBoolValue(string sName)
		{
			if ( sName.CompareTo("PropertyIsVisible") == 0 ) return PropertyIsVisible;

			return base.GetBoolValue(sName);
		}

		public override int GetInt32Value(string sName)
		{
			if ( sName.CompareTo("IsDeleted") == 0 ) return IsDeleted;
			if ( sName.CompareTo("Editted") == 0 ) return Editted;

			return base.GetInt32Value(sName);
		}

		// 
		// ConvertDates
		//
		// Call after getting updates from the server to update the int64 with the appropriate datetime
		//
		public override void ConvertDates()
		{
			// Overwrites lUpdated from Updated; setting Updated alone leaves lUpdated unchanged.
			lUpdated = LQDate.GetInt64TicksFromDateTime( Updated );
		}

		public string UpdatedCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}


		
		

public string ViewName { get; set; }
public string PropetyName { get; set; }
public string DefaultText { get; set; }
public string DynamicText { get; set; }
public bool PropertyIsVisible { get; set; }
public string Updated { get; set; }
public long lUpdated { get; set; }
public int IsDeleted { get; set; }
public int Editted { get; set; }
}

}
