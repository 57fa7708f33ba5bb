/*
 * Represents an account's shipping schedule record: seven independent bool flags, effective and
 * expiry dates, a renewal code and bookkeeping columns, in GenericItem's named-field form. The
 * constructor gives every property a starting value, then registers each column with a type tag.
 * The typed Set and Get overrides, including a bool pair that only this class overrides here,
 * route names to properties and forward to the base. Each date is kept both as text and as ticks.
 * ConvertDates fills all three tick fields from their strings, and the three Calc methods format
 * ticks back to text.
 */
using System;
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;


namespace GalreNix
{
	public class ShippingDays : GenericItem
	{
		public ShippingDays()
		{
			m_sTableName = "ShippingDays";
			m_sAPITableName = "ShippingDays";
			// Unlike the table names, the human-readable names contain a space.
			m_sHumanReadableName = "Shipping Days";
			m_sHumanReadablePluralName = "Shipping Days";

			// Every property gets a value before the fields are registered, so a fresh record
			// holds empty strings, false flags and zero ticks rather than nulls.
			AccountId = "";
			Sn = false;
			Mn = false;
			Ts = false;
			Wd = false;
			Th = false;
			Fr = false;
			St = false;
			Effective = "";
			lEffective = 0;
			Expires = "";
			lExpires = 0;
			RenewalCode = "";
			Identifier = "";
			Editted = 0;
			Updated = "";
			lUpdated = 0;
			IsDeleted = 0;

			// There are eighteen AddField calls, one per property. Only the seven flags use the
			// "bool" tag, and they are the only columns that SetBoolValue and GetBoolValue serve.
			AddField("AccountId", "string");
			AddField("Sn", "bool");
			AddField("Mn", "bool");
			AddField("Ts", "bool");
			AddField("Wd", "bool");
			AddField("Th", "bool");
			AddField("Fr", "bool");
			AddField("St", "bool");
			AddField("Effective", "string");
			AddField("lEffective", "long");
			AddField("Expires", "string");
			AddField("lExpires", "long");
			AddField("RenewalCode", "string");
			AddField("Identifier", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");
		}

		public string AccountId { get; set; }
		/// <summary>
		/// Sn through St are stored independently; this class allows any combination, including all
		/// false.
		/// </summary>
		public bool Sn { get; set; }
		public bool Mn { get; set; }
		public bool Ts { get; set; }
		public bool Wd { get; set; }
		public bool Th { get; set; }
		public bool Fr { get; set; }
		public bool St { get; set; }
		public string Effective { get; set; }
		public long lEffective { get; set; }
		public string Expires { get; set; }
		public long lExpires { get; set; }
		public string RenewalCode { get; set; }
		public string Identifier { get; set; }
		public int Editted { get; set; }
		public string Updated { get; set; }
		public long lUpdated { get; set; }
		public int IsDeleted { get; set; }


		//---------------------------------------------------------------------------
		public override void SetBoolValue(string sName, bool bValue)
		{

			// For example, SetBoolValue("Wd", true) sets only Wd and then passes ("Wd", true) to
			// the base. An unknown name such as "Xx" changes no flag and is only forwarded.
			if (sName.CompareTo("Sn") == 0) { Sn = bValue; }
			if (sName.CompareTo("Mn") == 0) { Mn = bValue; }
			if (sName.CompareTo("Ts") == 0) { Ts = bValue; }
			if (sName.CompareTo("Wd") == 0) { Wd = bValue; }
			if (sName.CompareTo("Th") == 0) { Th = bValue; }
			if (sName.CompareTo("Fr") == 0) { Fr = bValue; }
			if (sName.CompareTo("St") == 0) { St = bValue; }
			base.SetBoolValue(sName, bValue);
		}
		//---------------------------------------------------------------------------
		public override void SetDoubleValue(string sName, double dbValue)
		{
			// No double columns exist here, so the call only reaches the base.
			base.SetDoubleValue(sName, dbValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt32Value(string sName, int nValue)
		{
			if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
			if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }

			base.SetInt32Value(sName, nValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt64Value(string sName, long lValue)
		{
			// These three long columns hold the tick forms of Effective, Expires and Updated.
			// Setting them directly does not change the matching strings.
			if (sName.CompareTo("lEffective") == 0) { lEffective = lValue; }
			if (sName.CompareTo("lExpires") == 0) { lExpires = lValue; }
			if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }

			base.SetInt64Value(sName, lValue);
		}
		//---------------------------------------------------------------------------
		public override void SetStringValue(string sName, string sValue)
		{


			// A null sName throws at the first CompareTo; a null sValue is stored as-is for a
			// matched name.
			if (sName.CompareTo("AccountId") == 0) { AccountId = sValue; }
			if (sName.CompareTo("Effective") == 0) { Effective = sValue; }
			if (sName.CompareTo("Expires") == 0) { Expires = sValue; }
			if (sName.CompareTo("RenewalCode") == 0) { RenewalCode = sValue; }
			if (sName.CompareTo("Identifier") == 0) { Identifier = sValue; }
			if (sName.CompareTo("Updated") == 0) { Updated = sValue; }

			base.SetStringValue(sName, sValue);
		}
		//---------------------------------------------------------------------------
		public override string GetStringValue(string sName)
		{

			if (sName.CompareTo("AccountId") == 0) { return AccountId; }
			if (sName.CompareTo("Effective") == 0) { return Effective; }
			if (sName.CompareTo("Expires") == 0) { return Expires; }
			if (sName.CompareTo("RenewalCode") == 0) { return RenewalCode; }
			if (sName.CompareTo("Identifier") == 0) { return Identifier; }
			if (sName.CompareTo("Updated") == 0) { return Updated; }

			return base.GetStringValue(sName);
		}
		//---------------------------------------------------------------------------
		public override bool GetBoolValue(string sName)
		{

			// Each check returns on its first match. Only a name outside Sn through St reaches the
			// base.
			if (sName.CompareTo("Sn") == 0) { return Sn; }
			if (sName.CompareTo("Mn") == 0) { return Mn; }
			if (sName.CompareTo("Ts") == 0) { return Ts; }
			if (sName.CompareTo("Wd") == 0) { return Wd; }
			if (sName.CompareTo("Th") == 0) { return Th; }
			if (sName.CompareTo("Fr") == 0) { return Fr; }
			if (sName.CompareTo("St") == 0) { return St; }
			return base.GetBoolValue(sName);
		}
		//---------------------------------------------------------------------------
		public override double GetDoubleValue(string sName)
		{
			return base.GetDoubleValue(sName);
		}
		//---------------------------------------------------------------------------
		public override int GetInt32Value(string sName)
		{

			if (sName.CompareTo("Editted") == 0) { return Editted; }
			if (sName.CompareTo("IsDeleted") == 0) { return IsDeleted; }


			return base.GetInt32Value(sName);
		}
		//---------------------------------------------------------------------------
		public override long GetInt64Value(string sName)
		{
			// Each tick field is returned as stored. A fresh record returns 0 until ConvertDates
			// or SetInt64Value sets it.
			if (sName.CompareTo("lEffective") == 0) { return lEffective; }
			if (sName.CompareTo("lExpires") == 0) { return lExpires; }
			if (sName.CompareTo("lUpdated") == 0) { return lUpdated; }
			return base.GetInt64Value(sName);
		}
		//---------------------------------------------------------------------------
		public override void ConvertDates()
		{
			// All three tick fields are overwritten together from their strings. On a fresh
			// record, this passes empty strings to LQDate.
			lEffective = LQDate.GetInt64TicksFromDateTime(Effective);
			lExpires = LQDate.GetInt64TicksFromDateTime(Expires);
			lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}
		//---------------------------------------------------------------------------
		public string EffectiveCalc()
		{
			// Formats lEffective, so the result can differ from Effective after a direct tick
			// assignment.
			return LQDate.GetStringFromInt64DateTicks(lEffective);
		}
		//---------------------------------------------------------------------------
		public string ExpiresCalc()
		{
			// Derived from lExpires rather than copied from Expires.
			return LQDate.GetStringFromInt64DateTicks(lExpires);
		}
		//---------------------------------------------------------------------------
		public string UpdatedCalc()
		{
			// Derived from lUpdated rather than copied from Updated.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}
	}
}
