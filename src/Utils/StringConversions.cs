/*
 * Formats values for display. Double, float and decimal use "F2" or the given format in the
 * current culture. Enums give their display names, null gives an empty string, and anything else
 * uses ToString.
 */
using System;

namespace ReportGenerator.Utils {
    internal static class StringConversions {
        private const string StandardNumberFormatInUi = "F2";

        public static string ToStringInUi(this decimal value, string format = StandardNumberFormatInUi) {
            return value.ToString(format);
        }

        public static string ToStringInUi(this float value, string format = StandardNumberFormatInUi) {
            return value.ToString(format);
        }

        public static string ToStringInUi(this double value, string format = StandardNumberFormatInUi) {
            return value.ToString(format);
        }

        /// <summary>
        /// The boxed type is checked in order: double, float, decimal, then Enum. Other types
        /// ignore the format. For example, boxed 2.5 gives "2.50", but boxed int 7 gives "7".
        /// </summary>
        public static string ToStringInUi(this object value, string format = StandardNumberFormatInUi) {
            if (value == null) {
                return String.Empty;
            }
            if (value is double) {
                return ((double)value).ToStringInUi(format);
            }
            if (value is float) {
                return ((float)value).ToStringInUi(format);
            }
            if (value is decimal) {
                return ((decimal)value).ToStringInUi(format);
            }
            var val = value as Enum;
            if (val != null) {
                return ReflectionUtils.ToDisplayString(val);
            }
            return value.ToString();
        }
    }
}
