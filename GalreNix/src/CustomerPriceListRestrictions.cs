using System;

using System.Collections.Generic;
using SQLite;
namespace GalreNix
{
	/// <summary>
	/// Limits a customer to a price list. customerId is the primary key, so there is at most one
	/// row per customer, and a second row for the same customer replaces the first rather than
	/// adding another.
	/// </summary>
	public class CustomerPriceListRestrictions :  NonIdItem
	{
		//SQLite data fields
		[PrimaryKey]
		public string customerId { get; set; }
		public string priceListId { get; set; }
		public string Identifier { get; set; }
		public string updated { get; set; }
		public long lUpdated{ get; set; }

		public int IsDeleted { get; set; }

		public int Editted { get; set; }

		public CustomerPriceListRestrictions()
		{
			m_sTableName= "CustomerPriceListRestrictions" ;
			m_sAPITableName="CustomerPriceListRestrictions";
			m_sHumanReadableName= "Customer Price List Restriction" ;
			m_sHumanReadablePluralName= "Customer Price List Restrictions" ;
			// Tells the base class which field is the key and what type it has. This must stay in
			// step with the [PrimaryKey] attribute above.
			m_sPrimaryKeyFieldName="customerId";
			m_sPrimaryKeyFieldType="string";
			m_sRadiusSyncTableName = m_sTableName;
			customerId= "";
			priceListId= "";
			Identifier= "";
			updated= "";
			lUpdated= 0;

			IsDeleted = 0;

			Editted = 0;

			AddField("customerId","string");
			AddField("priceListId","string");
			AddField("Identifier","string");
			// The field is named "updated" in lower case here, so lookups by "Updated" fall
			// through to the base class.
			AddField("updated","string");
			AddField("lUpdated","long");
			AddField("IsDeleted","int");
			AddField("Editted","int");
			

		} // end of public CustomerPriceListRestrictions()
			/// <summary>
			/// There are no double fields here, so every call goes straight to the base class.
			/// </summary>
			public override void SetDoubleValue(string sName, double dbValue)
			{
				base.SetDoubleValue(sName, dbValue);
				return ;

			} // end of override public void SetDoubleValue(string sName, double dbValue)

			public override void SetInt32Value(string sName, int nValue)
			{
				if ( sName.CompareTo("IsDeleted")==0)
				{
					IsDeleted = nValue;
				}; 
				if ( sName.CompareTo("Editted")==0)
				{
					Editted = nValue;
				}; 
				base.SetInt32Value(sName, nValue);
				return ;

			} // end of override public void SetInt32Value(string sName, int nValue)

			public override void SetInt64Value(string sName, long lValue)
			{
				if ( sName.CompareTo("lUpdated")==0)
				{
					lUpdated = lValue;
				}; 
				base.SetInt64Value(sName, lValue);
				return ;

			} // end of override public void SetInt64Value(string sName, long lValue)

		public override void SetStringValue(string sName, string sValue)
			{
				if ( sName.CompareTo("customerId")==0)
				{
					customerId = sValue;
				}; 
				if ( sName.CompareTo("priceListId")==0)
				{
					priceListId = sValue;
				}; 
				if ( sName.CompareTo("Identifier")==0)
				{
					Identifier = sValue;
				}; 
				if ( sName.CompareTo("updated")==0)
				{
					updated = sValue;
				}; 
			base.SetStringValue(sName, sValue);
			return ;

			} // end of override public void SetStringValue(string sName, string sValue)

			public override string GetStringValue(string sName)
			{
				if ( sName.CompareTo("customerId")==0)
				{
					return customerId;
				}; 
				if ( sName.CompareTo("priceListId")==0)
				{
					return priceListId;
				}; 
				if ( sName.CompareTo("Identifier")==0)
				{
					return Identifier;
				}; 
				if ( sName.CompareTo("updated")==0)
				{
					return updated;
				}; 
				return base.GetStringValue(sName);


			} // end of override public string GetStringValue(string sName)

			/// <summary>
			/// Every double lookup is answered by the base class, since this record has no double
			/// fields.
			/// </summary>
			public override double GetDoubleValue(string sName)
			{
				return base.GetDoubleValue(sName);


			} // end of override public double GetDoubleValue(string sName)
			public override  int GetInt32Value(string sName)
			{
				if ( sName.CompareTo("IsDeleted")==0)
				{
					return IsDeleted ;
				}; 
				if ( sName.CompareTo("Editted")==0)
				{
					return Editted ;
				}; 
				return base.GetInt32Value(sName);


			} // end of override public  int GetInt32Value(string sName)
			public override  long GetInt64Value(string sName)
			{
				if ( sName.CompareTo("lUpdated")==0)
				{
					return lUpdated ;
				}; 
				return base.GetInt64Value(sName);


			} // end of override public  long GetInt64Value(string sName)
			/// <summary>
			/// Reads the lower-case updated field, unlike the other records, which use Updated.
			/// </summary>
			public override void ConvertDates()
			{
				lUpdated = LQDate.GetInt64TicksFromDateTime(updated );
				return;
			} // end of override public void ConvertDates()

			public string UpdatedCalc()
			{
				return LQDate.GetStringFromInt64DateTicks(lUpdated);
			} // end of public string UpdatedCalc()



	} // end of public class CustomerPriceListRestrictions

} // end of namespace GalreNix
