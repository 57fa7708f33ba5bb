/*
 * String access by field name; both methods pass on to GenericItemBase's inherited versions and
 * can be overridden.
 */
using SQLite;

namespace GalreNix
{
    public class NonIdItem : GenericItemBase
    {
		public NonIdItem()
        {
        }

		public virtual void SetStringValue(string sName, string sValue)
		{
		  SetStringValueInh(sName, sValue);
		}

		public virtual string GetStringValue(string sName)
		{
		  return GetStringValueInh(sName);
		}
	}
}
