/*
 * Decides whether a bound value is zero, meaning a string that trims to "0" or an int 0, and turns
 * that into a bool or a text for the binding. The target type picks the output form, and the
 * parameter picks the sense or the text. An unsupported target or parameter passes the value
 * through unchanged. Works one way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
    public class IsZeroConverter : IValueConverter
    {
        public object Convert(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            bool isZero = false;

            if (targetType == typeof(bool))
            {
                // For a non-string value, value as string gives null, so the int test below still
                // runs. " 0 " counts as zero, but "00" and "" do not.
                if (!string.IsNullOrEmpty(value as string))
                {
                    if ((value as string).Trim().Equals("0"))
                    {
                        isZero = true;
                    }
                }
                else if (value is int n)
                {
                    if (n == 0)
                    {
                        isZero = true;
                    }
                }
            }
            else if (targetType == typeof(string))
            {
                if (!string.IsNullOrEmpty(value as string))
                {
                    if ((value as string).Trim().Equals("0"))
                    {
                        isZero = true;
                    }
                }
                else if (value is int n)
                {
                    if (n == 0)
                    {
                        isZero = true;
                    }
                }
            }
            else
            {
                // Targets other than bool and string get the value back unchanged.
                return value;
            }

            if (targetType == typeof(bool))
            {
                // [parameter] true to show when value is zero

                if (parameter is bool)
                {
                    bool b = (bool)parameter;

                    // Returns whether isZero equals the parameter. Value 0 with true gives true,
                    // value 5 with false gives true, and value 0 with false gives false.
                    if (isZero == true && b == true)
                    {
                        return true;
                    }
                    else if (isZero == true && b == false)
                    {
                        return false;
                    }
                    else if (isZero == false && b == true)
                    {
                        return false;
                    }
                    else if (isZero == false && b == false)
                    {
                        return true;
                    }
                }
                else
                {
                    // Without a bool parameter, the raw value goes back to the bool target.
                    return value;
                }
            }
            else
            {
                // [parameter] is string containinig the true text to show

                if (parameter is string)
                {
                    // For value "0" and parameter "None" the target gets "None". Any non-zero
                    // value gets "".
                    string b = (string)parameter;

                    if (isZero == true)
                    {
                        return b;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return value;
                }
            }

            return false;
        }

        public object ConvertBack(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
