/*
 * Holds one registered field's name and type string, as AddField stores them.
 */
using SQLite;

namespace GalreNix
{
    public class GenericItemFields
    {

        public GenericItemFields()
        {
        }

        // member variables
        public string sFieldName { get; set; }
        public string sFieldType { get; set; }

    }
}
