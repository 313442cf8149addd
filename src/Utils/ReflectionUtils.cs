/*
 * Reflection helpers that read attributes from members and enum values. They build display names
 * from DisplayAttribute, format values using NumberFormatAttribute, and list an object's
 * properties sorted by Display order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ReportGenerator.Attributes;

namespace ReportGenerator.Utils {
    internal static class ReflectionUtils {
        /// <summary>
        /// Returns the first match, or default(T), which is null for attribute classes, when the
        /// member has none.
        /// </summary>
        public static T GetAtribute<T>(this MemberInfo member) {
            return GetAtributes<T>(member).FirstOrDefault();
        }

        public static T GetAtribute<T>(this Enum enumValue) {
            return GetAtributes<T>(enumValue).FirstOrDefault();
        }

        public static IEnumerable<T> GetAtributes<T>(this MemberInfo member) {
            if (member == null) return new T[0];
            // inherit: true also includes attributes declared on base members.
            return member.GetCustomAttributes(typeof(T), true).Cast<T>();
        }

        public static IEnumerable<T> GetAtributes<T>(this Enum enumValue) {
            if (enumValue == null) return new T[0];
            var type = enumValue.GetType(); 
            // The enum field is looked up by the value's name. An undefined value such as
            // (MyEnum)5 has the name "5", so no field is found, and the null member yields an
            // empty sequence.
            var field = type.GetTypeInfo().GetDeclaredField(enumValue.ToString());
            return GetAtributes<T>(field);
        }

        public static string ToDisplayString(this MemberInfo member) {
            return ToString<System.ComponentModel.DataAnnotations.DisplayAttribute>(member, a => {
                // GetName returns null when Display has no Name, so the member name is used
                // instead.
                return a.GetName() ?? member.Name;
            });
        }

        public static string ToDisplayString(this Enum enumValue) {
            return ToString<System.ComponentModel.DataAnnotations.DisplayAttribute>(enumValue, a => {
                return a.GetName() ?? enumValue.ToString();
            });
        }

        /// <summary>
        /// Uses the attribute's Format when present; otherwise the default "F2" applies. For
        /// example, 3.14159 becomes "3.14".
        /// </summary>
        public static string ToFormattedString(this MemberInfo member, object value) {
            var attr = GetAtribute<NumberFormatAttribute>(member);
            if (attr != null) {
                return StringConversions.ToStringInUi(value, attr.Format);
            }
            return StringConversions.ToStringInUi(value);
        }

        private static string ToString<T>(this MemberInfo member, Func<T, string> getStr) where T : Attribute {
            var attr = GetAtribute<T>(member);
            if (attr != null) {
                return getStr(attr);
            }
            var info = member as PropertyInfo;
            if (info != null) {
                return info.Name;
            }
            // A null member gives an empty string instead of throwing.
            return member != null ? member.Name : string.Empty;
        }

        private static string ToString<T>(this Enum enumValue, Func<T, string> getStr) where T : Attribute {
            var attr = GetAtribute<T>(enumValue);
            if (attr != null) {
                return getStr(attr);
            }
            return enumValue.ToString();
        }

        /// <summary>
        /// Only properties declared on the runtime type itself are listed, not inherited ones.
        /// Sorting uses Display Order, and null keys sort first. For example, A (no Order), B
        /// (Order 2) and C (Order 1) come out as A, C, B. OrderBy is stable, so equal keys keep the
        /// order reflection returned.
        /// </summary>
        public static IReadOnlyList<PropertyInfo> GetPropertyInfoList(this object obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }

            Type objType = obj.GetType();
            IEnumerable<PropertyInfo> properties = objType.GetTypeInfo().DeclaredProperties;
                
            return properties.OrderBy(info => {
                var displayAttribute = GetAtribute<System.ComponentModel.DataAnnotations.DisplayAttribute>(info);
                return displayAttribute == null ? (int?)null : displayAttribute.GetOrder();
            }).ToList();
        }
    }
}
