/*
 * Attribute for properties that holds a number format string in Format.
 */
using System;

namespace ReportGenerator.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NumberFormatAttribute : Attribute
    {
        public string Format { get; set; }
    }
}
