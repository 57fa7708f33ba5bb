/*
 * Holds one MasterCustom record as typed properties reached by column name through GenericItem.
 * The constructor names its tables and registers nine columns, including a bool and an int
 * ordering value. Each Set override stores a matching value and then always forwards the pair to
 * the base, and each Get override returns the property or defers to the base. ConvertDates
 * refreshes the lUpdated ticks from the Updated text, and UpdatedCalc formats them back.
 */
using System;
using System.Xml.Schema;
using Newtonsoft.Json;
using System.Linq;


namespace GalreNix
{
	public class MasterCustom : GenericItem
	{
		public MasterCustom()
		{
			m_sTableName = "MasterCustom";
			m_sAPITableName = "MasterCustom";
			m_sHumanReadableName = "MasterCustom";
			m_sHumanReadablePluralName = "MasterCustom";

// No defaults are assigned, so ViewName, ViewText, AppType and Updated start null, and
// IsViewVisible starts false until set.
AddField( "ViewName", "string" );
			AddField( "IsViewVisible", "bool" );
			AddField( "ViewText", "string" );
			AddField( "AppType", "string" );
			AddField( "MenuOrder", "int" );
			AddField( "Updated", "string" );
			AddField( "lUpdated", "long" );
			AddField( "IsDeleted", "int" );
			AddField( "Editted", "int" );
		}

		public override void SetInt32Value(string sName, int nValue)
		{
			// Example: SetInt32Value("MenuOrder", 4) stores 4 in MenuOrder, and the base still
			// receives ("MenuOrder", 4). A null sName throws at the first CompareTo.
			if ( sName.CompareTo("MenuOrder") == 0 ) MenuOrder = nValue;
			if ( sName.CompareTo("IsDeleted") == 0 ) IsDeleted = nValue;
			if ( sName.CompareTo("Editted") == 0 ) Editted = nValue;

			base.SetInt32Value(sName, nValue);
		}
		
		public override void SetInt64Value(string sName, long lValue)
		{
			if ( sName.CompareTo("lUpdated") == 0 ) lUpdated = lValue;

			base.SetInt64Value(sName, lValue);
		}
		
		public override void SetStringValue(string sName, string sValue)
		{
			if ( sName.CompareTo("ViewName") == 0 ) ViewName = sValue;
			if ( sName.CompareTo("Updated") == 0 ) Updated = sValue;
			if ( sName.CompareTo("ViewText") == 0 ) ViewText = sValue;
			if ( sName.CompareTo("AppType") == 0 ) AppType = sValue;

			base.SetStringValue(sName, sValue);
		}

		public override string GetStringValue(string sName)
		{
			// Returns at the first matching name; the base answers only for names not tested here.
			if ( sName.CompareTo("ViewName") == 0 ) return ViewName;
			if ( sName.CompareTo("ViewText") == 0 ) return ViewText;
			if ( sName.CompareTo("AppType") == 0 ) return AppType;
			if ( sName.CompareTo("Updated") == 0 ) return Updated;

			return base.GetStringValue(sName);
		}

		public override long GetInt64Value(string sName)
		{
			if ( sName.CompareTo("lUpdated") == 0 ) return lUpdated;

			return base.GetInt64Value(sName);
		}

		public override int GetInt32Value(string sName)
		{
			if ( sName.CompareTo("MenuOrder") == 0 ) return MenuOrder;
			if ( sName.CompareTo("IsDeleted") == 0 ) return IsDeleted;
			if ( sName.CompareTo("Editted") == 0 ) return Editted;

			return base.GetInt32Value(sName);
		}

		public override void SetBoolValue(string sName, bool bValue)
		{
			// IsViewVisible is the only bool column, so any other name reaches just the base.
			if ( sName.CompareTo("IsViewVisible") == 0 ) IsViewVisible = bValue;

			base.SetBoolValue(sName, bValue);
		}

		public override bool GetBoolValue(string sName)
		{
			if ( sName.CompareTo("IsViewVisible") == 0 ) return IsViewVisible;

			return base.GetBoolValue(sName);
		}

		// 
		// ConvertDates
		//
		// Call after getting updates from the server to update the int64 with the appropriate datetime
		//
		public override void ConvertDates()
		{
			// Setting Updated through SetStringValue does not change lUpdated, so call this after
			// loading text dates.
			lUpdated = LQDate.GetInt64TicksFromDateTime( Updated );
		}

		public string UpdatedCalc()
		{
			// Reads only lUpdated, so the text reflects the last ConvertDates or SetInt64Value
			// call, not later changes to Updated.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}


		
		

public string ViewName { get; set; }
public bool IsViewVisible { get; set; }
public string ViewText { get; set; }
public string AppType { get; set; }
public int MenuOrder { get; set; }
public string Updated { get; set; }
public long lUpdated { get; set; }
public int IsDeleted { get; set; }
public int Editted { get; set; }
}

}
