/*
 * Maps a territory record onto local, API and sync table names through GenericItem. The
 * constructor sets those names and defaults, then registers each field with a type tag. Besides
 * the common Identifier, Name, Description and date fields, it carries InvoicePrefix,
 * InvoiceSerialNumber, PriceOveride and IsShow. The typed Set/Get overrides match the field name,
 * copy to or read from the property, and defer to base. ConvertDates and UpdatedCalc convert
 * between Updated and lUpdated. TerritoryServer mirrors the data with an Id and a nullable
 * PriceOveride.
 */
using System;

namespace GalreNix
{
	public class Territory : GenericItem
	{
		public Territory()
		{
			m_sTableName = "Territory";
			m_sAPITableName = "Territory";
			m_sHumanReadableName = "Territory";
			m_sHumanReadablePluralName = "Territories";
			// Assigned after m_sTableName, so it copies "Territory"; moving this line above would
			// copy whatever value the field held before.
			m_sRadiusSyncTableName = m_sTableName;
			

			Identifier = "";
			Name = "";
			Description = "";
			InvoicePrefix = "";
			InvoiceSerialNumber = 0;
			Editted = 0;
			Updated = "";
			lUpdated = 0;
			PriceOveride = 0;
        IsDeleted = 0;
            IsShow = 0;


			// Registration order differs from property order (PriceOveride sits between Editted
			// and Updated). Each name still matches a branch in the override for its tag.
			AddField("Identifier", "string");
			AddField("Name", "string");
			AddField("Description", "string");
			AddField("InvoicePrefix", "string");
			AddField("InvoiceSerialNumber", "int");
			AddField("Editted", "int");
			AddField("PriceOveride", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");
            AddField("IsShow", "int");


		}



	public string Identifier { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
	public string InvoicePrefix { get; set; }
	public int InvoiceSerialNumber { get; set; }
	public int Editted { get; set; }
	public int PriceOveride { get; set; }

	public string Updated { get; set; }
	public long lUpdated { get; set; }
	public int IsDeleted { get; set; }

	public int IsShow { get; set; }



	public override void SetDoubleValue(string sName, double dbValue)
	{
        base.SetDoubleValue(sName, dbValue);
    }

	public override void SetInt32Value(string sName, int nValue)
	{
		// Five int names are tested with independent ifs. A name outside them only reaches base.
		if (sName.CompareTo("InvoiceSerialNumber") == 0)
		{
			InvoiceSerialNumber = nValue;
		}

		if (sName.CompareTo("Editted") == 0)
		{
			Editted = nValue;
		}

		if (sName.CompareTo("IsDeleted") == 0)
		{
			IsDeleted = nValue;
		}

		if (sName.CompareTo("IsShow") == 0)
		{
			IsShow = nValue;
		}

		if (sName.CompareTo("PriceOveride") == 0)
		{
			PriceOveride = nValue;
		}

		// Base is called even after a match, so it also receives every int value.
		base.SetInt32Value(sName, nValue);
	}

    public override void SetInt64Value(string sName, long lValue)
    {
        if (sName.CompareTo("lUpdated") == 0)
        {
            lUpdated = lValue;
        }

        base.SetInt64Value(sName, lValue);
    }

    public override void SetStringValue(string sName, string sValue)
	{
		// A null sName throws NullReferenceException at the first CompareTo.
		if (sName.CompareTo("Identifier") == 0)
		{
			Identifier = sValue;
		}
		
		if (sName.CompareTo("Name") == 0)
		{
			Name = sValue;
		}
		
		if (sName.CompareTo("Description") == 0)
		{
			Description = sValue;
		}
		
		if (sName.CompareTo("InvoicePrefix") == 0)
		{
			InvoicePrefix = sValue;
		}

		// Storing Updated here leaves lUpdated stale until ConvertDates runs.
		if (sName.CompareTo("Updated") == 0)
		{
			Updated = sValue;
		}

		base.SetStringValue(sName, sValue);
	}
	
	public override string GetStringValue(string sName)
	{
		if (sName.CompareTo("Identifier") == 0)
		{
			return Identifier;
		}
		
		if (sName.CompareTo("Name") == 0)
		{
			return Name;
		}
		
		if (sName.CompareTo("Description") == 0)
		{
			return Description;
		}
		
		if (sName.CompareTo("InvoicePrefix") == 0)
		{
			return InvoicePrefix;
		}

		if (sName.CompareTo("Updated") == 0)
		{
			return Updated;
		}

		// Unmatched names, including fields registered by base, are answered by base.
		return base.GetStringValue(sName);
	}

	public override double GetDoubleValue(string sName)
	{
        return base.GetDoubleValue(sName);
    }

	public override int GetInt32Value(string sName)
	{
		if (sName.CompareTo("InvoiceSerialNumber") == 0)
		{
			return InvoiceSerialNumber;
		}

		if (sName.CompareTo("Editted") == 0)
		{
			return Editted;
		}

		if (sName.CompareTo("IsDeleted") == 0)
		{
			return IsDeleted;
		}

		if (sName.CompareTo("IsShow") == 0)
		{
			return IsShow;
		}

		if (sName.CompareTo("PriceOveride") == 0)
		{
			return PriceOveride;
		}

		return base.GetInt32Value(sName);
	}

	public override long GetInt64Value(string sName)
	{
		if (sName.CompareTo("lUpdated") == 0)
		{
			return lUpdated;
		}

		return base.GetInt64Value(sName);
	}


	/// <summary>
	/// Rebuilds lUpdated from the Updated string; call it after loading Updated.
	/// </summary>
	public override void ConvertDates()
	{
		lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
	}


	/// <summary>
	/// Reads lUpdated only and returns the text without changing Updated.
	/// </summary>
	public string UpdatedCalc()
	{
		return LQDate.GetStringFromInt64DateTicks(lUpdated);
	}

		
		
	}

	/// <summary>
	/// Plain data shape with no AddField or overrides. It adds Id and lacks Editted and lUpdated.
	/// </summary>
	public class TerritoryServer
	{
		public TerritoryServer()
		{
			Id = "";
			Identifier = "";
			Name = "";
			Description = "";
			InvoicePrefix = "";
			InvoiceSerialNumber = 0;
			PriceOveride = 0;
			Updated = "";
			IsDeleted = 0;
			IsShow = 0;
		}



	public string Id { get; set; }
	public string Identifier { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
	public string InvoicePrefix { get; set; }
	public int InvoiceSerialNumber { get; set; }
	/// <summary>
	/// int? here against int on Territory: a null cannot be assigned directly to
	/// Territory.PriceOveride. GetValueOrDefault() yields 0, the same as the constructor default.
	/// </summary>
	public int? PriceOveride { get; set; }
	public string Updated { get; set; }
	public int IsDeleted { get; set; }
	public int IsShow { get; set; }

		
	}
}
