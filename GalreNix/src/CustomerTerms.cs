using System;


namespace GalreNix
{
	//describes the customer terms, like payment terms
	public class CustomerTerms : GenericItem
	{

		/// <summary>
		/// Identifier and Name are registered as strings. IosTermsCode is an int and goes through
		/// the Int32 overrides.
		/// </summary>
		public string Identifier { get; set; }
		public string Name { get; set; }
		public int IosTermsCode { get; set; }
		public string Updated { get; set; }
		public long lUpdated{ get; set; }

		public int IsDeleted { get; set; }

		public int Editted { get; set; }

		public CustomerTerms()
		{
			m_sTableName= "CustomerTerms" ;
			m_sAPITableName="CustomerTerms";
			m_sHumanReadableName= "Customer Term" ;
			m_sHumanReadablePluralName= "Customer Terms" ;
			m_sRadiusSyncTableName = m_sTableName;
			Name= "";
			Identifier= "";
			IosTermsCode= 0;
			Updated= "";
			lUpdated= 0;

			IsDeleted = 0;

			Editted = 0;

			// Here Identifier is registered before Name. The order matters only if the base class
			// uses the order in which fields are registered.
			AddField("Identifier","string");
			AddField("Name","string");
			AddField("IosTermsCode","int");
			AddField("Updated","string");
			AddField("lUpdated","long");
			AddField("IsDeleted","int");
			AddField("Editted","int");
			
		} // end of public CustomerTerms()
			/// <summary>
			/// This record has no double fields, so the base class handles every call.
			/// </summary>
			public override void SetDoubleValue(string sName, double dbValue)
			{
				base.SetDoubleValue(sName, dbValue);
				return ;

			} // end of override public void SetDoubleValue(string sName, double dbValue)

			/// <summary>
			/// IosTermsCode, IsDeleted and Editted are the int fields. Any other name is left to
			/// the base class.
			/// </summary>
			public override void SetInt32Value(string sName, int nValue)
			{
				if ( sName.CompareTo("IosTermsCode")==0)
				{
					IosTermsCode = nValue;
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
		/// Sets Identifier, Name or Updated by exact name, then always calls the base class.
		/// </summary>
		public override void SetStringValue(string sName, string sValue)
			{
				if ( sName.CompareTo("Identifier")==0)
				{
					Identifier = sValue;
				}; 
				if ( sName.CompareTo("Name")==0)
				{
					Name = sValue;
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
				if ( sName.CompareTo("Identifier")==0)
				{
					return Identifier;
				}; 
				if ( sName.CompareTo("Name")==0)
				{
					return Name;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					return Updated;
				}; 
				return base.GetStringValue(sName);


			} // end of override public string GetStringValue(string sName)

			public override double GetDoubleValue(string sName)
			{
				return base.GetDoubleValue(sName);


			} // end of override public double GetDoubleValue(string sName)
			public override  int GetInt32Value(string sName)
			{
				if ( sName.CompareTo("IosTermsCode")==0)
				{
					return IosTermsCode ;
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
			public override  long GetInt64Value(string sName)
			{
				if ( sName.CompareTo("lUpdated")==0)
				{
					return lUpdated ;
				}; 
				return base.GetInt64Value(sName);


			} // end of override public  long GetInt64Value(string sName)
			/// <summary>
			/// Keeps lUpdated in step with the Updated text. Without this call, lUpdated keeps its
			/// last value, which is 0 for a new record.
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




	} // end of public class CustomerTerms

} // end of namespace GalreNix
