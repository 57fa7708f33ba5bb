/*
 * Stores a status entry that pairs a status string with a display purpose, given as both an int id
 * and text, using GenericItem's named-field model. The constructor fixes the table names and
 * registers typed columns. The Set and Get overrides dispatch on column name to the backing
 * properties, and setters also forward every call to the base. ConvertDates fills lUpdated from
 * the Updated string, and UpdatedCalc renders lUpdated back to text.
 */
using System;
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;


namespace GalreNix
{
	public class SOPickingStatusMsg : GenericItem
	{
		public SOPickingStatusMsg()
		{
			m_sTableName = "SOPickingStatusMsg";
			m_sAPITableName = "SOPickingStatusMsg";
			m_sHumanReadableName = "SOPickingStatusMsg";
			m_sHumanReadablePluralName = "SOPickingStatusMsg";
			// This copies m_sTableName, so the two assignments must keep this order.
			m_sRadiusSyncTableName = m_sTableName;


			// DisplayPurposeId is registered as "int", so it travels through the Int32 pair below,
			// while DisplayPurpose uses the string pair.
			AddField("DisplayPurposeId", "int");
			AddField("DisplayPurpose", "string");
			AddField("Status", "string");
			AddField("Updated", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");



		}
		public int Editted { get; set; }
		public string Updated { get; set; }
		public long lUpdated { get; set; }
		public int IsDeleted { get; set; }
		public string Status { get; set; }
		public string DisplayPurpose { get; set; }
		public int DisplayPurposeId { get; set; }

		//---------------------------------------------------------------------------
		public override void SetDoubleValue(string sName, double dbValue)
		{
			base.SetDoubleValue(sName, dbValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt32Value(string sName, int nValue)
		{
			if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
			if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }
			// For example, SetInt32Value("DisplayPurposeId", 3) fails the first two checks, sets
			// DisplayPurposeId to 3, and then forwards ("DisplayPurposeId", 3) to the base as
			// well.
			if (sName.CompareTo("DisplayPurposeId") == 0) { DisplayPurposeId = nValue; }

			base.SetInt32Value(sName, nValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt64Value(string sName, long lValue)
		{

			// lUpdated is the only long column; other names reach only the base.
			if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }
			base.SetInt64Value(sName, lValue);
		}
		//---------------------------------------------------------------------------
		public override void SetStringValue(string sName, string sValue)
		{


			// Only three string columns are matched here: Status, DisplayPurpose and Updated.
			if (sName.CompareTo("Status") == 0) { Status = sValue; }
			if (sName.CompareTo("DisplayPurpose") == 0) { DisplayPurpose = sValue; }

			if (sName.CompareTo("Updated") == 0) { Updated = sValue; }

			base.SetStringValue(sName, sValue);
		}
		//---------------------------------------------------------------------------
		public override string GetStringValue(string sName)
		{

			// A name such as "DisplayPurposeId" fails these string checks and is answered by the
			// base, not by the int property.
			if (sName.CompareTo("Status") == 0) { return Status; }
			if (sName.CompareTo("DisplayPurpose") == 0) { return DisplayPurpose; }

			if (sName.CompareTo("Updated") == 0) { return Updated; }
			return base.GetStringValue(sName);
		}
		//---------------------------------------------------------------------------
		public override double GetDoubleValue(string sName)
		{
			return base.GetDoubleValue(sName);
		}
		//---------------------------------------------------------------------------
		public override long GetInt64Value(string sName)
		{
			if (sName.CompareTo("lUpdated") == 0) { return lUpdated; }
			return base.GetInt64Value(sName);
		}
		//---------------------------------------------------------------------------
		public override int GetInt32Value(string sName)
		{

			if (sName.CompareTo("Editted") == 0) { return Editted; }
			if (sName.CompareTo("IsDeleted") == 0) { return IsDeleted; }
			// This must mirror the DisplayPurposeId check in SetInt32Value; if one side is
			// dropped, a stored value can no longer be read back, or a read value no longer
			// updates.
			if (sName.CompareTo("DisplayPurposeId") == 0) { return DisplayPurposeId; }

			return base.GetInt32Value(sName);
		}
		//---------------------------------------------------------------------------
		public override void ConvertDates()
		{
			// Run this after Updated is loaded; otherwise lUpdated keeps 0 or the last
			// SetInt64Value value.
			lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}
		//---------------------------------------------------------------------------
		public string UpdatedCalc()
		{
			// This formats the tick value, so it can differ from Updated when lUpdated was set on
			// its own.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}
	}
}
