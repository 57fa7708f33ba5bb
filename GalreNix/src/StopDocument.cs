/*
 * Maps a stop document record onto a local table and an API table through GenericItem. The
 * constructor sets the table names and non-null defaults, then registers each field with a type
 * tag. The typed Set*Value and Get*Value overrides match a field name against each property in
 * turn. Setters copy the value into the matching property and then always pass it to base. Getters
 * return the property or fall through to base. ConvertDates turns the Updated string into ticks in
 * lUpdated, and UpdatedCalc turns ticks back into text. StopDocumentServer is a plain shape with
 * an Id and without Editted or lUpdated.
 */
using System;

namespace GalreNix
{
	public class StopDocument : GenericItem
	{
		public StopDocument()
		{
			m_sTableName = "StopDocument";
			m_sAPITableName = "StopDocuments";
			m_sHumanReadableName = "Stop Document";
			m_sHumanReadablePluralName = "Stop Documents";

			StopId = "";			
			DocumentNumber = "";	
			DocumentType = "";		
			Document = "";			
			Identifier = "";
			Editted = 0;
			Updated = "";
			lUpdated = 0;
			IsDeleted = 0;

			// Each tag matches the override pair that handles the name: "int" for Editted and
			// IsDeleted in the Int32 pair, "long" for lUpdated in the Int64 pair, and "string" for
			// the rest.
			AddField("StopId", "string");
			AddField("DocumentNumber", "string");
			AddField("DocumentType", "string");
			AddField("Document", "string");
			AddField("Identifier", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");
		}



		public string StopId { get; set; }
		public string DocumentNumber { get; set; }
		public string DocumentType { get; set; }
		public string Document { get; set; }
		public string Identifier { get; set; }
		public int Editted { get; set; }
		public int IsDeleted { get; set; }

		public string Updated { get; set; }
		public long lUpdated { get; set; }

        /// <summary>
        /// No double fields exist, so this only forwards to base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // CompareTo returning 0 means the names are equal; a null sName throws
            // NullReferenceException here.
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

			if (sName.CompareTo("IsDeleted") == 0)
			{
				IsDeleted = nValue;
			}
            // Base runs even after a match, so it sees every value as well.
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
			// Independent ifs rather than else-if: every name is tested, and at most one matches
			// because the names differ.
			if (sName.CompareTo("StopId") == 0)
			{
				StopId = sValue;
			}

			if (sName.CompareTo("DocumentNumber") == 0)
			{
				DocumentNumber = sValue;
			}

			if (sName.CompareTo("DocumentType") == 0)
			{
				DocumentType = sValue;
			}
			
			if (sName.CompareTo("Document") == 0)
			{
				Document = sValue;
			}
			
			if (sName.CompareTo("Identifier") == 0)
			{
				Identifier = sValue;
			}

			if (sName.CompareTo("Updated") == 0)
			{
				Updated = sValue;
			}

			base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
			if (sName.CompareTo("StopId") == 0)
			{
				return StopId;
			}

			if (sName.CompareTo("DocumentNumber") == 0)
			{
				return DocumentNumber;
			}

			if (sName.CompareTo("DocumentType") == 0)
			{
				return DocumentType;
			}
			
			if (sName.CompareTo("Document") == 0)
			{
				return Document;
			}
			
			if (sName.CompareTo("Identifier") == 0)
			{
				return Identifier;
			}

			if (sName.CompareTo("Updated") == 0)
			{
				return Updated;
			}

			// Names not listed above fall through to base.
			return base.GetStringValue(sName);            
        }


        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
			
			if (sName.CompareTo("IsDeleted") == 0)
			{
				return IsDeleted;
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
		/// Setting Updated through SetStringValue does not refresh lUpdated, so this must run
		/// afterwards to bring the ticks into line.
		/// </summary>
		public override void ConvertDates()
		{
			lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}


		/// <summary>
		/// Works in the reverse direction from lUpdated and returns the text without writing it to
		/// Updated.
		/// </summary>
		public string UpdatedCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}

	}


	/// <summary>
	/// Plain data shape with no AddField or accessor overrides; it adds Id and leaves out Editted
	/// and lUpdated.
	/// </summary>
	public class StopDocumentServer
	{
		public StopDocumentServer()
		{
			Id = "";
			StopId = "";
			DocumentNumber = "";
			DocumentType = "";
			Document = "";
			Identifier = "";
			Updated = "";
			IsDeleted = 0;
		}



		public string Id { get; set; }
		public string StopId { get; set; }
		public string DocumentNumber { get; set; }
		public string DocumentType { get; set; }
		public string Document { get; set; }
		public string Identifier { get; set; }
		public string Updated { get; set; }
		public int IsDeleted { get; set; }

	}
}
