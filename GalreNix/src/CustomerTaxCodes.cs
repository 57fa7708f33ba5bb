using System;


namespace GalreNix
{
	/// <summary>
	/// Tax code with a rate and an int status, synced field by field by name.
	/// </summary>
	public class CustomerTaxCodes : GenericItem
	{

		public string Name { get; set; }
		public string Identifier { get; set; }
		/// <summary>
		/// Rate is a double set through SetDoubleValue. It starts at 0.0 until a value is synced.
		/// </summary>
		public double Rate { get; set; }
		/// <summary>
		/// TaxStatus is an int and is handled in the Int32 overrides together with the IsDeleted
		/// and Editted flags.
		/// </summary>
		public int TaxStatus { get; set; }
		public string Updated { get; set; }
		public long lUpdated{ get; set; }

		public int IsDeleted { get; set; }

		public int Editted { get; set; }

		public CustomerTaxCodes()
		{
			m_sTableName= "CustomerTaxCodes" ;
			m_sAPITableName="CustomerTaxCodes";
			m_sHumanReadableName= "Customer Tax Code" ;
			m_sHumanReadablePluralName= "Customer Tax Codes" ;
			m_sRadiusSyncTableName = m_sTableName;
			Name= "";
			Identifier= "";
			Rate= 0.0;
			TaxStatus= 0;
			Updated= "";
			lUpdated= 0;

			IsDeleted = 0;

			Editted = 0;

			AddField("Name","string");
			AddField("Identifier","string");
			AddField("Rate","double");
			AddField("TaxStatus","int");
			AddField("Updated","string");
			AddField("lUpdated","long");
			AddField("IsDeleted","int");
			AddField("Editted","int");
			
		} // end of public CustomerTaxCodes()

			/// <summary>
			/// Each matching name sets its field, and the value is then always passed to the base
			/// class.
			/// </summary>
			public override void SetInt32Value(string sName, int nValue)
			{
				if ( sName.CompareTo("TaxStatus")==0)
				{
					TaxStatus = nValue;
				}; 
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

			public override void SetDoubleValue(string sName, double dbValue)
			{
				if ( sName.CompareTo("Rate")==0)
				{
					Rate = dbValue;
				}; 
				base.SetDoubleValue(sName, dbValue);
				return ;

			} // end of override public void SetDoubleValue(string sName, double dbValue)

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
				if ( sName.CompareTo("Name")==0)
				{
					Name = sValue;
				}; 
				if ( sName.CompareTo("Identifier")==0)
				{
					Identifier = sValue;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					Updated = sValue;
				}; 
			base.SetStringValue(sName, sValue);
			return ;

			} // end of override public void SetStringValue(string sName, string sValue)

			public override string GetStringValue(string sName)
			{
				if ( sName.CompareTo("Name")==0)
				{
					return Name;
				}; 
				if ( sName.CompareTo("Identifier")==0)
				{
					return Identifier;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					return Updated;
				}; 
				return base.GetStringValue(sName);


			} // end of override public string GetStringValue(string sName)

			public override double GetDoubleValue(string sName)
			{
				if ( sName.CompareTo("Rate")==0)
				{
					return Rate ;
				}; 
				return base.GetDoubleValue(sName);


			} // end of override public double GetDoubleValue(string sName)
			public override  long GetInt64Value(string sName)
			{
				if ( sName.CompareTo("lUpdated")==0)
				{
					return lUpdated ;
				}; 
				return base.GetInt64Value(sName);


			} // end of override public  long GetInt64Value(string sName)
			public override  int GetInt32Value(string sName)
			{
				if ( sName.CompareTo("TaxStatus")==0)
				{
					return TaxStatus ;
				}; 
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
			/// <summary>
			/// Recomputes lUpdated from the Updated text. Run it after each sync of Updated.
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




	} // end of public class CustomerTaxCodes

} // end of namespace GalreNix
