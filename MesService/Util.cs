/*
 * Conversion helpers that turn text or objects into numbers and formatted date strings. The
 * numeric methods map null, blank text and a lone "." to zero, and otherwise hand the text to
 * Convert, which throws on text it cannot parse. The object overloads go through ToString and
 * reuse the string versions. The date methods return an empty string for null and cast anything
 * else to DateTime.
 */
using System;
using System.Windows.Forms;

namespace MesService
{
    class Util
    {
        /// <summary>
        /// 把字符串变成int
        /// </summary>
        public int ConvertToInt(string Str)
        {
            // Blank means empty after trimming, so "   " gives 0.
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToInt32("0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToInt32("0");
            }
            else
            {
                // Trims and parses a whole number: " 42 " gives 42, while "4.2" throws
                // FormatException and a value beyond the int range throws OverflowException.
                return Convert.ToInt32(Str.Trim());
            }
        }

        /// <summary>
        /// 把object类型变成int
        /// </summary>
        public int ConvertToInt(object Str)
        {
            if (null == Str)
            {
                return Convert.ToInt32("0");
            }
            else
            {
                // DBNull.Value prints as an empty string and so gives 0. A double 5.0 prints as 5
                // and converts, but 5.5 throws.
                return ConvertToInt(Str.ToString().Trim());
            }
        }

        /// <summary>
        /// 把字符串变成Long
        /// </summary>
        public long ConvertToLong(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToInt64("0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToInt64("0");
            }
            else
            {
                // Parsing follows Convert.ToInt64, so a decimal point throws and a value beyond
                // the long range overflows.
                return Convert.ToInt64(Str);
            }
        }

        /// <summary>
        /// 把字符串变成Long
        /// </summary>
        public long ConvertToLong_Hnx(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToInt64("0", 10);
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToInt64("0", 10);
            }
            else
            {
                // Uses the radix overload of Convert.ToInt64 with base 10.
                return Convert.ToInt64(Str, 10);
            }
        }

        /// <summary>
        /// 把字符串变成decimal
        /// </summary>
        public decimal ConvertToDecimal(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToDecimal("0.0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToDecimal("0.0");
            }
            else
            {
                // Parsing follows the current culture, so the decimal separator depends on the
                // machine's settings.
                return Convert.ToDecimal(Str);
            }
        }

        /// <summary>
        /// 把字符串变成double
        /// </summary>
        public double ConvertToDouble(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToDouble("0.0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToDouble("0.0");
            }
            else
            {
                // Same culture rule as ConvertToDecimal: "1.5" can fail or be read differently
                // where the comma is the decimal separator.
                return Convert.ToDouble(Str);
            }
        }

        /// <summary>
        /// 把object类型变成double
        /// </summary>
        public double ConvertToDouble(object Str)
        {
            if (null == Str)
            {
                return Convert.ToDouble("0.0");
            }
            else
            {
                // DBNull.Value prints as an empty string and so gives 0.0.
                return ConvertToDouble(Str.ToString());
            }
        }

        /// <summary>
        /// 把object变成字符串
        /// </summary>
        public string ConvertToString(object Str)
        {
            // DBNull.Value is not null, so it reaches ToString and yields an empty string.
            if (null == Str)
            {
                return "";
            }
            else
            {
                return Str.ToString();
            }
        }


        /// <summary>
        /// 把object变成时期格式的字符串
        /// </summary>
        public string ConvertToDate(object Str)
        {
            if (null == Str)
            {
                return "";
            }
            else
            {
                // Any non-null value must be a boxed DateTime; DBNull.Value or a date held as text
                // throws InvalidCastException.
                return ((DateTime)Str).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 把object变成年月格式的字符串
        /// </summary>
        public string ConvertToTime(object Str)
        {
            if (null == Str)
            {
                return "";
            }
            else
            {
                // Returns hour and minute in 24-hour form, using the same cast.
                return ((DateTime)Str).ToString("HH:mm");
            }
        }

        /// <summary>
        /// 把object变为时间格式的字符串
        /// </summary>
        public string ConvertToDateTime(object Str)
        {
            if (null == Str)
            {
                return "";
            }
            else
            {
                // Full date and time to the second, with the same cast rule.
                return ((DateTime)Str).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }


        /// <summary>
        /// 如果输入的日期为空值，则返回当前系统日期，不为空，则返回原日期。
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public string ConvertToCurrentDateStr(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                // A blank value is replaced by today's local date in yyyy-MM-dd. Any other value,
                // a valid date or not, is returned as given and untrimmed.
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
            else
            {
                return Str;
            }
        }
    }
}
