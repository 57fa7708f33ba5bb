/*
 * Keeps a per-instance list of field names and type strings, plus table and display names, which
 * derived item classes fill in from their constructors. AddField appends to the list and
 * GetFieldType looks an entry up by name. The typed Get and Set methods here are virtual stubs
 * that return 0, "" or false, or ignore the value. Each derived item overrides them to map a field
 * name to its property, and calls down to these stubs when the name is not its own.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace GalreNix
{
    public class GenericItemBase
    {

        public string m_sAPITableName;
        public static  int mg_nCloseDelay = 10;

        public GenericItemBase()
        {
        }

        /// <summary>
        /// Appends with no duplicate check and creates the list on the first call. A name added
        /// twice keeps both entries.
        /// </summary>
        public void AddField(string sFieldName, string sFieldType)
        {
            GenericItemFields dItem = new GenericItemFields();
            if (m_vsFields == null)
                m_vsFields = new List<GenericItemFields>();
            if (m_vsFields != null)
            {
                dItem.sFieldName = sFieldName;
                dItem.sFieldType = sFieldType;
                m_vsFields.Add(dItem);
            }
        }

        /// <summary>
        /// Scans the list in order and returns the type of the first entry with exactly this name,
        /// or "" when none matches. The list must already exist, so at least one AddField call has
        /// to come first.
        /// </summary>
        public string GetFieldType(string sName)
        {
            int nIndex = 0;
            int n = m_vsFields.Count;
            for (nIndex = 0; nIndex < n; nIndex++)
            {
                if (m_vsFields[nIndex].sFieldName.CompareTo(sName) == 0)
                {
                    return m_vsFields[nIndex].sFieldType;
                }
            }
            return "";
        }

        // access fields
        public virtual void SetDoubleValue(string sName, double dbValue)
        {

        }

        public virtual void SetInt32Value(string sName, int nValue)
        {
        }

        public virtual void SetInt64Value(string sName, long lValue)
        {

        }

        public virtual void SetStringValueInh(string sName, string sValue)
        {

        }

        public virtual void SetBoolValue(string sName, bool bValue)
        {

        }

        public virtual long GetInt64Value(string sName)
        {
            return 0;
        }

        public virtual double GetDoubleValue(string sName)
        {
            return 0;
        }

        public virtual int GetInt32Value(string sName)
        {
            return 0;
        }

        public virtual string GetStringValueInh(string sName)
        {
            return "";
        }

        public virtual bool GetBoolValue(string sName)
        {
            return false;
        }

        public virtual void ConvertDates()
        {

        }

        public string m_sTableName;
        public string m_sHumanReadableName;
        public string m_sHumanReadablePluralName;
        public string m_sPrimaryKeyFieldName;
        public string m_sPrimaryKeyFieldType;
        public List<GenericItemFields> m_vsFields;
        public string m_sRadiusSyncTableName;

      }
}
