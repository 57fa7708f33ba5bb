/*
 * Holds one customer's mapping row: a customer id and identifier, fifteen numbered custom-info id
 * slots, an Updated text stamp with its numeric twin lUpdated, and the IsDeleted and Editted
 * flags. The constructor names the table for the GenericItem base and registers each field with a
 * type tag through AddField. The typed Get/Set overrides let callers read and write those
 * properties by field name, and pass any other name to the base. ConvertDates fills lUpdated from
 * the Updated text and UpdatedCalc formats lUpdated back as text, so the two agree only after
 * ConvertDates has run on the current Updated.
 */
using System;


namespace GalreNix
{
	public class CustomerCustomMap :  GenericItem
	{
		//SQLite data fields
		public string CustomerId { get; set; }
		public string CustomerIdentifier { get; set; }
        /// <summary>
        /// Each numbered slot is a separate property with its own branch in SetStringValue, its own
        /// branch in GetStringValue, its own AddField call and its own default, so adding or
        /// renaming a slot means touching all four places.
        /// </summary>
        public string CustomerCustom1InfoId { get; set; }
		public string CustomerCustom2InfoId { get; set; }
		public string CustomerCustom3InfoId { get; set; }
		public string CustomerCustom4InfoId { get; set; }
		public string CustomerCustom5InfoId { get; set; }
		public string CustomerCustom6InfoId { get; set; }
		public string CustomerCustom7InfoId { get; set; }
		public string CustomerCustom8InfoId { get; set; }
		public string CustomerCustom9InfoId { get; set; }
		public string CustomerCustom10InfoId { get; set; }
		public string CustomerCustom11InfoId { get; set; }
		public string CustomerCustom12InfoId { get; set; }
		public string CustomerCustom13InfoId { get; set; }
		public string CustomerCustom14InfoId { get; set; }
		public string CustomerCustom15InfoId { get; set; }
		/// <summary>
		/// Updated keeps the stamp as text, and only ConvertDates copies it into lUpdated, so
		/// setting Updated alone leaves lUpdated at its old value, which is 0 on a fresh object.
		/// </summary>
		public string Updated { get; set; }
		public long lUpdated{ get; set; }
		public int IsDeleted { get; set; }
		public int Editted { get; set; }


		/// <summary>
		/// Every property starts at an empty string or zero rather than null, so a field that never
		/// receives a value reads back through the getters as "" or 0.
		/// </summary>
		public CustomerCustomMap()
		{
			m_sTableName = "CustomerCustomMap";
			m_sAPITableName = "CustomerCustomMap";
			m_sHumanReadableName = "Customer Custom Map";
			m_sHumanReadablePluralName = "Customer Custom Maps";
			m_sRadiusSyncTableName = m_sTableName;
			CustomerId = string.Empty;
			CustomerIdentifier = string.Empty;
			CustomerCustom1InfoId = string.Empty;
			CustomerCustom2InfoId = string.Empty;
			CustomerCustom3InfoId = string.Empty;
			CustomerCustom4InfoId = string.Empty;
			CustomerCustom5InfoId = string.Empty;
			CustomerCustom6InfoId = string.Empty;
			CustomerCustom7InfoId = string.Empty;
			CustomerCustom8InfoId = string.Empty;
			CustomerCustom9InfoId = string.Empty;
			CustomerCustom10InfoId = string.Empty;
			CustomerCustom11InfoId = string.Empty;
			CustomerCustom12InfoId = string.Empty;
			CustomerCustom13InfoId = string.Empty;
			CustomerCustom14InfoId = string.Empty;
			CustomerCustom15InfoId = string.Empty;
			Updated = string.Empty;
			lUpdated = 0;
			IsDeleted = 0;
			Editted = 0;
			// Each AddField name is spelled exactly like its property and like the string the
			// accessors compare against, and its type tag lines up with the override that serves
			// it: "string" with Get/SetStringValue, "long" with the Int64 pair, "int" with the
			// Int32 pair.
			AddField("CustomerId","string");
			AddField("CustomerIdentifier","string");
			AddField("CustomerCustom1InfoId","string");
			AddField("CustomerCustom2InfoId","string");
			AddField("CustomerCustom3InfoId","string");
			AddField("CustomerCustom4InfoId","string");
			AddField("CustomerCustom5InfoId","string");
			AddField("CustomerCustom6InfoId","string");
			AddField("CustomerCustom7InfoId","string");
			AddField("CustomerCustom8InfoId","string");
			AddField("CustomerCustom9InfoId","string");
			AddField("CustomerCustom10InfoId","string");
			AddField("CustomerCustom11InfoId","string");
			AddField("CustomerCustom12InfoId","string");
			AddField("CustomerCustom13InfoId","string");
			AddField("CustomerCustom14InfoId","string");
			AddField("CustomerCustom15InfoId","string");
			AddField("Updated","string");
			AddField("lUpdated","long");
			AddField("IsDeleted","int");
			AddField("Editted","int");
		}
			
			/// <summary>
			/// The name tests are not chained with else, and base.SetInt32Value runs whatever
			/// matched, so the base sees every int write, including names this class does not own.
			/// sName must not be null, because CompareTo is called on it.
			/// </summary>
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

			/// <summary>
			/// Returns on the first name that matches; any other name, such as "lUpdated" asked for
			/// as an int, is answered by base.GetInt32Value.
			/// </summary>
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
			/// <summary>
			/// Writing lUpdated here leaves the Updated text untouched, so the two can disagree
			/// until ConvertDates next overwrites lUpdated from Updated.
			/// </summary>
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
		/// Tests all eighteen string names in turn, so at most one assignment happens, and then
		/// passes the same pair to the base in every case; for example, ("CustomerCustom7InfoId",
		/// "x") sets only that slot before the base receives it.
		/// </summary>
		public override void SetStringValue(string sName, string sValue)
			{
				if ( sName.CompareTo("CustomerId")==0)
				{
					CustomerId = sValue;
				}; 
				if ( sName.CompareTo("CustomerIdentifier")==0)
				{
					CustomerIdentifier = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom1InfoId")==0)
				{
					CustomerCustom1InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom2InfoId")==0)
				{
					CustomerCustom2InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom3InfoId")==0)
				{
					CustomerCustom3InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom4InfoId")==0)
				{
					CustomerCustom4InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom5InfoId")==0)
				{
					CustomerCustom5InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom6InfoId")==0)
				{
					CustomerCustom6InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom7InfoId")==0)
				{
					CustomerCustom7InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom8InfoId")==0)
				{
					CustomerCustom8InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom9InfoId")==0)
				{
					CustomerCustom9InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom10InfoId")==0)
				{
					CustomerCustom10InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom11InfoId")==0)
				{
					CustomerCustom11InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom12InfoId")==0)
				{
					CustomerCustom12InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom13InfoId")==0)
				{
					CustomerCustom13InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom14InfoId")==0)
				{
					CustomerCustom14InfoId = sValue;
				}; 
				if ( sName.CompareTo("CustomerCustom15InfoId")==0)
				{
					CustomerCustom15InfoId = sValue;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					Updated = sValue;
				}; 
			base.SetStringValue(sName, sValue);
			return ;

			} // end of override public void SetStringValue(string sName, string sValue)

			/// <summary>
			/// A name outside the eighteen string fields, such as "IsDeleted", falls through to
			/// base.GetStringValue.
			/// </summary>
			public override string GetStringValue(string sName)
			{
				if ( sName.CompareTo("CustomerId")==0)
				{
					return CustomerId;
				}; 
				if ( sName.CompareTo("CustomerIdentifier")==0)
				{
					return CustomerIdentifier;
				}; 
				if ( sName.CompareTo("CustomerCustom1InfoId")==0)
				{
					return CustomerCustom1InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom2InfoId")==0)
				{
					return CustomerCustom2InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom3InfoId")==0)
				{
					return CustomerCustom3InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom4InfoId")==0)
				{
					return CustomerCustom4InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom5InfoId")==0)
				{
					return CustomerCustom5InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom6InfoId")==0)
				{
					return CustomerCustom6InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom7InfoId")==0)
				{
					return CustomerCustom7InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom8InfoId")==0)
				{
					return CustomerCustom8InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom9InfoId")==0)
				{
					return CustomerCustom9InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom10InfoId")==0)
				{
					return CustomerCustom10InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom11InfoId")==0)
				{
					return CustomerCustom11InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom12InfoId")==0)
				{
					return CustomerCustom12InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom13InfoId")==0)
				{
					return CustomerCustom13InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom14InfoId")==0)
				{
					return CustomerCustom14InfoId;
				}; 
				if ( sName.CompareTo("CustomerCustom15InfoId")==0)
				{
					return CustomerCustom15InfoId;
				}; 
				if ( sName.CompareTo("Updated")==0)
				{
					return Updated;
				}; 
				return base.GetStringValue(sName);



			} // end of override public string GetStringValue(string sName)
			public override  long GetInt64Value(string sName)
			{
				if ( sName.CompareTo("lUpdated")==0)
				{
					return lUpdated ;
				}; 
				return base.GetInt64Value(sName);


			} // end of override public  long GetInt64Value(string sName)
			/// <summary>
			/// Overwrites lUpdated with LQDate's tick value for the Updated text. LQDate decides
			/// what an empty Updated produces.
			/// </summary>
			public override void ConvertDates()
			{
				lUpdated = LQDate.GetInt64TicksFromDateTime(Updated );
				return;
			} // end of override public void ConvertDates()

			/// <summary>
			/// Formats lUpdated without storing the result, so Updated itself stays as it was.
			/// </summary>
			public string UpdatedCalc()
			{
				return LQDate.GetStringFromInt64DateTicks(lUpdated);
			} // end of public string UpdatedCalc()




	} // end of public class CustomerCustomMap

} // end of namespace GalreNix
