using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// The step of the quantity steppers' minus and plus buttons.
        /// </summary>
        public static double QtyIncrement = 1;

        /// <summary>
        /// The kinds of rows of the synced ClientOption table, named by its OptionEnum column: the
        /// client's switches and the notes the driver picks from.
        /// </summary>
        public enum ClientOptionEnum
        {
            ALLOW_IS_MULTI_WARE_HOUSE,
            IS_HIDE_CATALOG_PRICE,
            INVENTORYQTYATERT,
            DELIVERY_QUANTITY_NOTE,
            DELIVERY_PRICE_NOTE,
        }

        /// <summary>
        /// True when the client's option of that name is on (Status 1).
        /// </summary>
        public static bool IsAllow(ClientOptionEnum eOption)
        {
            return MainDefinitions.ClientOptionDB.GetItems().Any(x => x.OptionEnum == eOption.ToString() && x.Status == 1);
        }

        /// <summary>
        /// The text a quantity or price entry keeps after a change: the new text when it is empty
        /// or a number that is not below zero, else the text it had before. The spaces around a
        /// number are allowed, as the steppers' " {0:F2}" format puts one before it.
        /// </summary>
        public static string ValidateNumber(TextChangedEventArgs e)
        {
            string sNew = e.NewTextValue ?? "";
            if (sNew.Length == 0 || (double.TryParse(sNew, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out double dValue) && dValue >= 0))
            {
                return sNew;
            }
            return e.OldTextValue ?? "";
        }

        /// <summary>
        /// As ValidateNumber, for entries that take whole numbers only.
        /// </summary>
        public static string ValidateIntNumber(TextChangedEventArgs e)
        {
            string sNew = e.NewTextValue ?? "";
            return sNew.All(char.IsDigit) ? sNew : e.OldTextValue ?? "";
        }
    }
}
