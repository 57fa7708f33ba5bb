using System;
using SQLite;

namespace GalreNix
{
    public class GenericItem : GenericItemBase
    {
        /* Generic item - 
         * 
         * id - database id field
         * 
         * To override -
         * 
         * Create derived type, in constructor set table names, field names, and field types
         * 
         * Create a GenericDB subclass
         * 
         * to override the GetItem method with the class type and item type.
         * Create a SaveItem method
         * 
         */

        public GenericItem()
        {
            // Id starts empty so SaveItem treats a fresh item as new and assigns a generated id.
            Id = "";
            AddField("Id", "string");
            m_sPrimaryKeyFieldName = "Id";
            m_sPrimaryKeyFieldType = "string";
        }

        // access fields
        public virtual void SetStringValue(string sName, string sValue)
        {
            // Id is set here and the name is still passed on, so derived types can also react to
            // it.
            if (sName.CompareTo("Id") == 0) Id = sValue;
            base.SetStringValueInh(sName, sValue);
        }

        /// <summary>
        /// Lookups are exact and case-sensitive; an unknown name falls through to the base and
        /// yields an empty string.
        /// </summary>
        public virtual string GetStringValue(string sName)
        {
            if (sName.CompareTo("Id") == 0) return Id;
            return base.GetStringValueInh(sName);
        }
       

        // member variables
        [PrimaryKey]
        public string Id { get; set; }


    }
}
