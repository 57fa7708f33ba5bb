/*
 * Describes a sales order document record for the generic item layer. The constructor sets the
 * table and API names, gives every field a non-null default and registers each field with a type
 * name. The Get/Set overrides then map those same field names onto properties, passing any other
 * name to the base class. `ConvertDates` and `UpdatedCalc` convert between the `Updated` string
 * and its tick form in `lUpdated`.
 */
namespace GalreNix
{
  public class SalesOrderDocument : GenericItem
  {
    public SalesOrderDocument()
    {
      m_sTableName = "SalesOrderDocument";
      m_sAPITableName = "SalesOrderDocuments";
      m_sHumanReadableName = "SalesOrderDocument";
      m_sHumanReadablePluralName = "SalesOrderDocuments";

      //Default values
      SalesOrderId = string.Empty;
      // Strings default to empty rather than null, so readers of these properties get "" for unset
      // fields.
      CustomerId = string.Empty;
      SignatureBase64 = string.Empty;
      Name = string.Empty;
      Identifier = string.Empty;
      Updated = string.Empty;
      Editted = 0;
      lUpdated = 0;
      IsDeleted = 0;

      // Each name registered here must match the string tested in the accessors below, and its
      // type must match the accessor that handles it: "string" with the String pair, "long" with
      // Int64 and "int" with Int32.
      AddField("SalesOrderId", "string");
      AddField("CustomerId", "string");
      AddField("SignatureBase64", "string");
      AddField("Name", "string");
      AddField("Identifier", "string");
      AddField("Updated", "string");
      AddField("lUpdated", "long");
      AddField("Editted", "int");
      AddField("IsDeleted", "int");
    }

    public override int GetInt32Value(string sName)
    {
      // `CompareTo` is a culture-sensitive, case-sensitive comparison, so "editted" does not
      // match; a null `sName` throws before any match.
      if (sName.CompareTo("Editted") is 0)
      {
        return Editted;
      }
      if (sName.CompareTo("IsDeleted") is 0)
      {
        return IsDeleted;
      }

      // Names not handled here fall through to the base implementation.
      return base.GetInt32Value(sName);
    }

    public override long GetInt64Value(string sName)
    {
      if (sName.CompareTo("lUpdated") is 0)
      {
        return lUpdated;
      }

      return base.GetInt64Value(sName);
    }

    public override string GetStringValue(string sName)
    {
      if (sName.CompareTo("SalesOrderId") is 0)
      {
        return SalesOrderId;
      }
      if (sName.CompareTo("Identifier") is 0)
      {
        return Identifier;
      }
      if (sName.CompareTo("CustomerId") is 0)
      {
        return CustomerId;
      }
      if (sName.CompareTo("SignatureBase64") is 0)
      {
        return SignatureBase64;
      }
      if (sName.CompareTo("Name") is 0)
      {
        return Name;
      }
      if (sName.CompareTo("Updated") is 0)
      {
        return Updated;
      }

      return base.GetStringValue(sName);
    }

    /// <summary>
    /// Every `if` is checked and none returns early, so at most one property changes for a given
    /// name.
    /// </summary>
    public override void SetStringValue(string sName, string sValue)
    {
      if (sName.CompareTo("SalesOrderId") is 0)
      {
        SalesOrderId = sValue;
      }
      if (sName.CompareTo("Identifier") is 0)
      {
        Identifier = sValue;
      }
      if (sName.CompareTo("CustomerId") is 0)
      {
        CustomerId = sValue;
      }
      if (sName.CompareTo("SignatureBase64") is 0)
      {
        SignatureBase64 = sValue;
      }
      if (sName.CompareTo("Name") is 0)
      {
        Name = sValue;
      }
      if (sName.CompareTo("Updated") is 0)
      {
        Updated = sValue;
      }

      // The base setter runs for every name, matched or not, so the base class also sees each
      // write.
      base.SetStringValue(sName, sValue);
    }

    public override void SetInt64Value(string sName, long lValue)
    {
      if (sName.CompareTo("lUpdated") is 0)
      {
        lUpdated = lValue;
      }

      base.SetInt64Value(sName, lValue);
    }

    public override void SetInt32Value(string sName, int nValue)
    {
      if (sName.CompareTo("Editted") is 0)
      {
        Editted = nValue;
      }
      if (sName.CompareTo("IsDeleted") is 0)
      {
        IsDeleted = nValue;
      }

      base.SetInt32Value(sName, nValue);
    }

    public override void ConvertDates()
    {
      // This parses `Updated` into ticks. Setting `Updated` through `SetStringValue` does not
      // refresh `lUpdated`, so call this afterwards to keep the two in step.
      lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
    }

    public string UpdatedCalc()
    {
      // This is the reverse of `ConvertDates`: it rebuilds a date string from `lUpdated`, not from
      // `Updated`.
      return LQDate.GetStringFromInt64DateTicks(lUpdated);
    }

    //Default Fields
    public string SalesOrderId { get; set; }
    public string CustomerId { get; set; }
    public string Name { get; set; }
    public string SignatureBase64 { get; set; }
    public string Identifier { get; set; }
    public int Editted { get; set; }
    public int IsDeleted { get; set; }
    public string Updated { get; set; }
    /// <summary>
    /// Holds the tick form of `Updated`, which is filled by `ConvertDates` or by
    /// `SetInt64Value("lUpdated", ...)`.
    /// </summary>
    public long lUpdated { get; set; }
  }
}
