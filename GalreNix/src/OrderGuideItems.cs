/*
 * A row of the OrderGuideItems table with its field list and typed access by field name, plus
 * OrderGuideItemsServer, which holds the same values without a field list. The constructor names
 * the table for local storage, the API and sync, and registers twelve fields with AddField, each
 * with a type name. The Get and Set overrides then reach each field through the method of its
 * registered type. ConvertDates keeps lUpdated, the ticks form of Updated, in step with Updated.
 */
using System;
using SQLite;

namespace GalreNix
{
    public class OrderGuideItems : GenericItem
    {
		public OrderGuideItems()
			: base()
		{
			m_sTableName = "OrderGuideItems";
			m_sAPITableName = "OrderGuideItems";

			m_sHumanReadableName = "Order Guide Item";
			m_sHumanReadablePluralName = "Order Guide Items";

			m_sRadiusSyncTableName = m_sTableName;

			SalesCallId = "";
			ProductId = "";
			PackageId = "";
			Inventory = 0;
			ReorderLevel = 0;
			ReorderQuantity = 0;
			ClientData = "";
			Identifier = "";
			Editted = 0;
			Updated = "";
			IsDeleted = 0;
			lUpdated = 0;

			// The type names here must match the overrides below: Inventory is registered as int
			// and read by GetInt32Value, and lUpdated as long and read by GetInt64Value. A field
			// that is read through another type's getter falls through to the base.
			AddField("SalesCallId", "string");
			AddField("ProductId", "string");
			AddField("PackageId", "string");
			AddField("Inventory", "int");
			AddField("ReorderLevel", "int");
			AddField("ReorderQuantity", "int");
			AddField("ClientData", "string");
			AddField("Identifier", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");
		}

		/// <summary>
		/// No field here is double, so both double methods only pass on to the base.
		/// </summary>
		public override void SetDoubleValue(string sName, double dbValue)
		{
			base.SetDoubleValue(sName, dbValue);
		}

		/// <summary>
		/// Sets the matching property and then passes the same name and value to the base as well,
		/// so the base setter runs for every name; the string and long setters do the same.
		/// </summary>
		public override void SetInt32Value(string sName, int nValue)
		{
			if (sName.CompareTo("Inventory") == 0)
				Inventory = nValue;

			if (sName.CompareTo("ReorderLevel") == 0)
				ReorderLevel = nValue;

			if (sName.CompareTo("ReorderQuantity") == 0)
				ReorderQuantity = nValue;

			if (sName.CompareTo("Editted") == 0)
				Editted = nValue;

			if (sName.CompareTo("IsDeleted") == 0)
				IsDeleted = nValue;

			base.SetInt32Value(sName, nValue);
		}

		public override void SetInt64Value(string sName, long lValue)
		{
			if (sName.CompareTo("lUpdated") == 0)
				lUpdated = lValue;

			base.SetInt64Value(sName, lValue);
		}

		public override void SetStringValue(string sName, string sValue)
		{
			if (sName.CompareTo("SalesCallId") == 0)
				SalesCallId = sValue;
			
			if (sName.CompareTo("ProductId") == 0)
				ProductId = sValue;
			
			if (sName.CompareTo("PackageId") == 0)
				PackageId = sValue;

			if (sName.CompareTo("ClientData") == 0)
				ClientData = sValue;
			
			if (sName.CompareTo("Identifier") == 0)
				Identifier = sValue;

			if (sName.CompareTo("Updated") == 0)
				Updated = sValue;

			base.SetStringValue(sName, sValue);
		}

		/// <summary>
		/// Returns the matching property; names not listed here are answered by the base.
		/// </summary>
		public override string GetStringValue(string sName)
		{
			if (sName.CompareTo("SalesCallId") == 0)
				return SalesCallId;

			if (sName.CompareTo("ProductId") == 0)
				return ProductId;
			
			if (sName.CompareTo("PackageId") == 0)
				return PackageId;
			
			if (sName.CompareTo("ClientData") == 0)
				return ClientData;
			
			if (sName.CompareTo("Identifier") == 0)
				return Identifier;

			if (sName.CompareTo("Updated") == 0)
				return Updated;

			return base.GetStringValue(sName);
		}

		public override double GetDoubleValue(string sName)
		{
			return base.GetDoubleValue(sName);
		}

		public override int GetInt32Value(string sName)
		{
			if (sName.CompareTo("Inventory") == 0)
				return Inventory;

			if (sName.CompareTo("ReorderLevel") == 0)
				return ReorderLevel;
			
			if (sName.CompareTo("ReorderQuantity") == 0)
				return ReorderQuantity;

			if (sName.CompareTo("Editted") == 0)
				return Editted;

			if (sName.CompareTo("IsDeleted") == 0)
				return IsDeleted;

			return base.GetInt32Value(sName);
		}

		public override Int64 GetInt64Value(string sName)
		{
			if (sName.CompareTo("lUpdated") == 0)
				return lUpdated;

			return base.GetInt64Value(sName);
		}

		/// <summary>
		/// Derives lUpdated from Updated through LQDate. Call it after changing Updated, or
		/// lUpdated keeps the old ticks; UpdatedCalc turns the ticks back into a string.
		/// </summary>
		public override void ConvertDates()
		{
		  lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}

		public string UpdatedCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}

		public string SalesCallId { get; set; }

		public string ProductId { get; set; }

		public string PackageId { get; set; }

		public int Inventory { get; set; }

		public int ReorderLevel { get; set; }

		public int ReorderQuantity { get; set; }

		public string ClientData { get; set; }
		
		public string Identifier { get; set; }
		
		public int Editted { get; set; }
		
		public string Updated { get; set; }

		public int IsDeleted { get; set; }

		public Int64 lUpdated { get; set; }
    }

    /// <summary>
    /// The same values as OrderGuideItems plus an Id, but without Editted and lUpdated, and with no
    /// field list or by-name access. Strings start empty and numbers at zero.
    /// </summary>
    public class OrderGuideItemsServer
    {
		public OrderGuideItemsServer()
		{
			Id = "";
			SalesCallId = "";
			ProductId = "";
			PackageId = "";

			Inventory = 0;
			ReorderLevel = 0;
			ReorderQuantity = 0;

			ClientData = "";
			Identifier = "";

			Updated = "";

			IsDeleted = 0;
		}

		public string Id { get; set; }

		public string SalesCallId { get; set; }

		public string ProductId { get; set; }

		public string PackageId { get; set; }

		public int Inventory { get; set; }

		public int ReorderLevel { get; set; }

		public int ReorderQuantity { get; set; }

		public string ClientData { get; set; }
		
		public string Identifier { get; set; }

		public string Updated { get; set; }

		public int IsDeleted { get; set; }
    }
}
