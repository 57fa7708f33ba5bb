/*
 * Holds one price entry tying a customer, territory, product, price list and package to a double
 * Price, together with an Identifier, an Updated text stamp with its numeric twin lUpdated, and
 * the Editted and IsDeleted flags. The constructor names the tables for the GenericItem base and
 * registers each field with a type tag. The typed Get/Set overrides map those names onto the
 * properties and pass any other name to the base. ConvertDates fills lUpdated from Updated and
 * UpdatedCalc formats it back.
 */
using System;


namespace GalreNix
{
	public class CustomerPriceList : GenericItem
	{
		//SQLite data fields
		public string CustomerId { get; set; }
		public string TerritoryId { get; set; }
		public string ProductId { get; set; }
		public string PriceListId { get; set; }
		public string PackageId { get; set; }
		/// <summary>
		/// Price is the only double field, so only Price has branches in SetDoubleValue and
		/// GetDoubleValue.
		/// </summary>
		public double Price { get; set; }
		public string Identifier { get; set; }
		public string Updated { get; set; }
		public long lUpdated{ get; set; }
		public int Editted { get; set; }
		public int IsDeleted { get; set; }

		public CustomerPriceList()
		{
			
			m_sTableName = "CustomerPriceList";
			m_sAPITableName = "CustomerPriceLists";
			m_sHumanReadableName = "CustomerPriceList";
			m_sHumanReadablePluralName = "CustomerPriceLists";
			// Here the sync table name copies the API name "CustomerPriceLists" rather than the
			// table name "CustomerPriceList", so the two differ by the trailing s.
			m_sRadiusSyncTableName = m_sAPITableName;
			CustomerId = string.Empty;
			TerritoryId = string.Empty;
			ProductId = string.Empty;
			PriceListId = string.Empty;
			Identifier = string.Empty;
			PackageId = string.Empty;
			Updated = string.Empty;
			lUpdated = 0;
			IsDeleted = 0 ;
			Editted = 0 ;
			Price = 0.0 ;
			
			// The AddField order, with Identifier before PackageId and Price last, differs from
			// the property order. Each registered name must still match its accessor string
			// exactly.
			AddField("CustomerId","string");
			AddField("TerritoryId","string");
			AddField("ProductId","string");
			AddField("PriceListId","string");
			AddField("Identifier","string");
			AddField("PackageId","string");
			AddField("Updated","string");
			AddField("lUpdated","long");
			AddField("IsDeleted","int");
			AddField("Editted","int");
			AddField("Price","double");
			
		} // end of CustomerPriceList()

			/// <summary>
			/// Assigns Price when the name matches and always forwards to base.SetDoubleValue, so
			/// the base sees every double write.
			/// </summary>
			public override void SetDoubleValue(string sName, double dbValue)
			{
				if ( sName.CompareTo("Price")==0)
				{
					Price = dbValue;
				}; 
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

		/// <summary>
		/// Tests the seven string names independently, assigns at most one of them, then forwards
		/// the pair to the base; for example, ("ProductId", "p1") sets only ProductId. A write to
		/// Updated leaves lUpdated unchanged until ConvertDates runs.
		/// </summary>
		public override void SetStringValue(string sName, string sValue)
			{
				if ( sName.CompareTo("CustomerId")==0)
				{
					CustomerId = sValue;
				}; 
				if ( sName.CompareTo("TerritoryId")==0)
				{
					TerritoryId = sValue;
				}; 
				if ( sName.CompareTo("PriceListId")==0)
				{
					PriceListId = sValue;
				}; 
				if ( sName.CompareTo("ProductId")==0)
				{
					ProductId = sValue;
				}; 
				if ( sName.CompareTo("PackageId")==0)
				{
					PackageId = sValue;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					Updated = sValue;
				}; 
				if ( sName.CompareTo("Identifier")==0)
				{
					Identifier = sValue;
				}; 
			base.SetStringValue(sName, sValue);
			return ;

			} // end of override public void SetStringValue(string sName, string sValue)

			public override string GetStringValue(string sName)
			{
				if ( sName.CompareTo("CustomerId")==0)
				{
					return CustomerId;
				}; 
				if ( sName.CompareTo("TerritoryId")==0)
				{
					return TerritoryId;
				}; 
				if ( sName.CompareTo("PriceListId")==0)
				{
					return PriceListId;
				}; 
				if ( sName.CompareTo("ProductId")==0)
				{
					return ProductId;
				}; 
				if ( sName.CompareTo("PackageId")==0)
				{
					return PackageId;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					return Updated;
				}; 
				if ( sName.CompareTo("Identifier")==0)
				{
					return Identifier;
				}; 
				return base.GetStringValue(sName);


			} // end of override public string GetStringValue(string sName)

			public override double GetDoubleValue(string sName)
			{
				if ( sName.CompareTo("Price")==0)
				{
					return Price ;
				}; 
				return base.GetDoubleValue(sName);


			} // end of override public double GetDoubleValue(string sName)
			public override  int GetInt32Value(string sName)
			{
				if ( sName.CompareTo("Editted")==0)
				{
					return Editted ;
				}; 
				if ( sName.CompareTo("IsDeleted")==0)
				{
					return IsDeleted ;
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
			/// This has to run after Updated is set if lUpdated is to reflect it. LQDate decides
			/// how empty text converts.
			/// </summary>
			public override void ConvertDates()
			{
					lUpdated = LQDate.GetInt64TicksFromDateTime(Updated );
				return;
			} // end of override public void ConvertDates()

			public string UpdatedCalc()
			{
				return LQDate.GetStringFromInt64DateTicks(lUpdated);
			} // end of public string UpdatedCalc()




	} // end of public class CustomerPriceList

} // end of namespace GalreNix
