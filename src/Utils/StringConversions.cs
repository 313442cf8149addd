using System;

namespace ReportGenerator.Utils {
    internal static class StringConversions {
        /// <summary>
        /// "F2" formats to fixed point with two decimals, for example 3.14159 becomes "3.14".
        /// </summary>
        private const string StandardNumberFormatInUi = "F2";

        public static string ToStringInUi(this decimal type, string format = StandardNumberFormatInUi) {
            // Uses the current culture, so the decimal separator follows the thread's locale.
            return type.ToString(format);
        }

        public static string ToStringInUi(this float type, string format = StandardNumberFormatInUi) {
            return type.ToString(format);
        }

        public static string ToStringInUi(this double type, string format = StandardNumberFormatInUi) {
            return type.ToString(format);
        }

        /// <summary>
        /// Dispatches boxed values by type: null becomes "", numbers use the format, enums use
        /// their Display name, and any other type ignores the format.
        /// </summary>
        public static string ToStringInUi(this object type, string format = StandardNumberFormatInUi) {
            if (type == null) {
                return String.Empty;
            }
            if (type is double) {
                return ((double)type).ToStringInUi(format);
            }
            if (type is float) {
                return ((float)type).ToStringInUi(format);
            }
            if (type is decimal) {
                return ((decimal)type).ToStringInUi(format);
            }
            var val = type as Enum;
            if (val != null) {
                return ReflectionUtils.ToDisplayString(val);
            }
            return type.ToString();
        }
    }
}
