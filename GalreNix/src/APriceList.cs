/*
 * Holds a named price with a precedence value, compares two entries with a one-cent price
 * tolerance, and formats one for display. Both methods log exceptions through
 * BaseViewModel.AppErrorLogs and return a default instead. CollectionType adds selection flags and
 * a command to CollectionTypes.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;
using System.Runtime.InteropServices.ComTypes;
using System.Data.Common;

namespace GalreNix
{
    public class APriceList
    {
        public String sName;
        public double dbPrice;
        public int nPrecedence;

        public APriceList()
        {

        }
        /// <summary>
        /// True only when the names compare equal, the precedences match and the prices differ by
        /// at most 0.01. For example, 5.00 and 5.009 match, but 5.00 and 5.02 do not. A null
        /// argument gives false, and a null name on this instance throws, which is logged and also
        /// gives false.
        /// </summary>
        public bool CompareTo(APriceList apl)
        {
            try
            {
                if (apl != null)
                {
                    bool bCompared = false;
                    if (this.sName.CompareTo(apl.sName) == 0)
                        bCompared = true;
                    if(bCompared)
                    {
                        if (this.nPrecedence != apl.nPrecedence)
                            bCompared = false;
                    }
                    if (bCompared)
                    {
                        double dbVal = (this.dbPrice - apl.dbPrice);
                        if (dbVal > 0.01)
                            return false;
                        if (dbVal < -0.01)
                            return false;
                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAPriceList, ErrorViews.mCompareTo, "");
            }
            return false;
        }

        public string GetSelectedPriceFormatted()
        {
            try
            {
                // The "F2" format always shows two decimals, so a price of 3.5 named "Tea" gives "
                // Tea: $3.50".
                if (this.sName != null)
                    return "  " + this.sName.Trim() + ": $" + this.dbPrice.ToString("F2");
            }
            catch(Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAPriceList, ErrorViews.mGetSelectedPriceFormatted, "");
            }
            // Returned when sName is null or formatting throws.
            return "  O: $0.00";
        }

    }

    public class CollectionType : CollectionTypes
    {
        public bool IsSelected
        {
            get;
            set;
        }
        public bool IsNotSelected
        {
            get;
            set;
        }
        public ICommand SelectCommand
        {
            get;
            set;
        }
    }
}
